using System.IO;
using System.Linq;
using EasySteamLeaderboard;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and the saved data are one program's state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a fresh program would, with a saved stage position, and builds the scene
/// through the example's host.
/// </summary>
static class Play
{
	public static Host Start(string scene, int sequence, int block)
	{
		PlayerPrefs.DeleteAll();
		Input.ResetInputAxes();
		Time.timeScale = 1;
		Application.quitRequested = false;
		UI_Game.Finished = 0;
		EasySteamLeaderboards.Instance = new EasySteamLeaderboards();
		for (int i = 1; i <= 10; i++)
		{
			Steamworks.SteamUserStats.ClearAchievement("ACH" + i);
		}
		TempSave.TSave(sequence, block);
		Host host = new Host(TextWriter.Null);
		host.Load(scene);
		return host;
	}

	/// <summary>
	/// Runs past the hint screen that opens by itself after 3 s, and closes it.
	/// </summary>
	public static Host Ready(this Host host)
	{
		return host.Do("frames 190", "press BButton", "frames 1");
	}

	public static Host Do(this Host host, params string[] lines)
	{
		foreach (string line in lines)
		{
			host.Run(line);
		}
		return host;
	}

	public static T Get<T>(string name) where T : class
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool On(string canvas)
	{
		return Get<Canvas>(canvas).enabled;
	}

	public static string Text(string name)
	{
		return Get<Text>(name).text;
	}

	public static string Sprite(string name)
	{
		return Get<Image>(name).overrideSprite.name;
	}

	public static bool Achieved(string name)
	{
		bool achieved;
		Steamworks.SteamUserStats.GetAchievement(name, out achieved);
		return achieved;
	}

	public static Primary Hero
	{
		get { return Get<Primary>("ThePlayer"); }
	}

	public static string Rows()
	{
		return string.Join("|", GameObject.Find("Content_Scroll").GetComponentsInChildren<Text>().Skip(3).Select(t => t.text));
	}
}
