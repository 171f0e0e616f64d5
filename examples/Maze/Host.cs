/*
 * Drives the game scripts from text commands. Main builds a Host on the console, loads the scene
 * named by the first argument, then passes each input line to Run until input ends or the game
 * quits. Load clears every object, builds the scene's objects and runs one frame, so the scripts
 * of active objects have had Awake and, when enabled, Start. Run parses one command, then sets
 * input, sends a touch, calls a script method or ends a video. It then loads any scene a script
 * asked for. Show prints the scene's state as text lines.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using EasySteamLeaderboard;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Plays the engine's part: builds the scenes, runs frames of 1/60 s, feeds input and touches, and
/// prints the screen. All game behaviour stays in the scripts.
/// </summary>
public class Host
{
	/// <summary>
	/// Each frame's length in seconds. Engine.Frame multiplies it by Time.timeScale, so when a
	/// script sets timeScale to 0, Time.time stops advancing.
	/// </summary>
	const float FrameTime = 1f / 60;
	readonly TextWriter output;

	public Host(TextWriter output)
	{
		this.output = output;
	}

	/// <summary>
	/// Builds the scene and runs its first frame, so that it is on screen.
	/// </summary>
	public void Load(string scene)
	{
		// Activate must come before Build. It removes the old scene's objects and clears the
		// pending load, so the new objects survive and LoadAsked does not build the same scene
		// again.
		SceneManager.Activate(scene);
		Scenes.Build(scene);
		output.WriteLine("scene " + scene);
		// This first frame runs Awake and Start before the next command arrives, so a "show"
		// straight after a load sees the state those methods set up.
		Engine.Frame(FrameTime);
	}

	/// <summary>
	/// Runs one command line; false once the game has quit.
	/// </summary>
	public bool Run(string line)
	{
		// Words are split on spaces, so "click UI_Handler Pause" gives command "click", name
		// "UI_Handler" and a method name in words[2]. A blank line does nothing and keeps the loop
		// going.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return true;
		}
		string command = words[0];
		string name = words.Length > 1 ? words[1] : "";
		bool onObject = command == "click" || command == "touch" || command == "videoend";
		// GameObject.Find only returns active objects. A hidden target therefore prints "no active
		// object" and the command does nothing.
		GameObject target = onObject ? GameObject.Find(name) : null;
		if (onObject && target == null)
		{
			output.WriteLine("no active object " + name);
			return true;
		}
		switch (command)
		{
			case "frames":
				// "frames 30" runs up to 30 frames and stops early once a script calls
				// Application.Quit. A load asked for during frame 10 is built before frame 11. A
				// missing or non-numeric count makes int.Parse throw.
				for (int i = int.Parse(name); i > 0 && !Application.quitRequested; i--)
				{
					Engine.Frame(FrameTime);
					LoadAsked();
				}
				break;
			case "axis":
				// The value is parsed with the invariant culture, so "0.5" reads the same
				// everywhere. The axis keeps this value until it is set again or reset.
				Input.SetAxis(name, float.Parse(words[2], CultureInfo.InvariantCulture));
				break;
			// A pressed button or key lasts only until the end of the next frame, because
			// Engine.Frame finishes with Input.EndFrame. A held key stays down until "release".
			case "press":
				Input.PressButton(name);
				break;
			case "key":
				Input.PressKey(Enum.Parse<KeyCode>(name));
				break;
			case "hold":
			case "release":
				Input.HoldKey(Enum.Parse<KeyCode>(name), command == "hold");
				break;
			case "click":
				Click(target, words);
				break;
			case "touch":
				Touch(target, words[2]);
				break;
			case "videoend":
				target.GetComponent<VideoPlayer>().ReachEnd();
				break;
			case "rival":
				// "rival NAME 12 friend" puts an entry on the Stars board. PutEntry keeps only the
				// higher score when the same non-local name is put twice.
				EasySteamLeaderboards.Instance.PutEntry("Stars", name, int.Parse(words[2]), words.Length > 3 && words[3] == "friend");
				break;
			case "scene":
				SceneManager.LoadScene(name);
				break;
			case "show":
				Show();
				break;
			default:
				output.WriteLine("unknown command: " + line);
				break;
		}
		// A scene asked for by a click or other command is built here at once, and that load runs
		// its own first frame.
		LoadAsked();
		if (Application.quitRequested)
		{
			output.WriteLine("quit");
		}
		return !Application.quitRequested;
	}

	/// <summary>
	/// SceneManager.LoadScene only records the name. Load calls Activate, which resets pending to
	/// null, so each request loads exactly once.
	/// </summary>
	void LoadAsked()
	{
		if (SceneManager.pending != null)
		{
			Load(SceneManager.pending);
		}
	}

	/// <summary>
	/// Calls a public method of a script on the object, as a button wired in the scene does.
	/// </summary>
	void Click(GameObject target, string[] words)
	{
		// The scripts of the children are listed too, but only a script on the target itself with
		// a public method named words[2] is called, and only the first such script. The words
		// after the method name are converted to the parameter types in order. For example, an int
		// parameter takes words[3] through Convert.ChangeType. Too few words throw.
		foreach (MonoBehaviour script in target.GetComponentsInChildren<MonoBehaviour>())
		{
			MethodInfo method = script.GetType().GetMethod(words[2]);
			if (script.gameObject == target && method != null)
			{
				ParameterInfo[] parameters = method.GetParameters();
				object[] values = new object[parameters.Length];
				for (int i = 0; i < values.Length; i++)
				{
					values[i] = Convert.ChangeType(words[3 + i], parameters[i].ParameterType, CultureInfo.InvariantCulture);
				}
				// DoNotWrapExceptions lets a script's exception surface as itself rather than
				// wrapped in a TargetInvocationException.
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, values, null);
				return;
			}
		}
		output.WriteLine("no method " + words[2] + " on " + target.name);
	}

	/// <summary>
	/// The hero's collider touches the object; a collider that is off feels nothing.
	/// </summary>
	void Touch(GameObject target, string phase)
	{
		// An object with no Collider still receives the message; only a collider that is switched
		// off blocks it. Any phase word other than "enter" or "stay" sends OnTriggerExit.
		Collider collider = target.GetComponent<Collider>();
		if (collider != null && !collider.enabled)
		{
			output.WriteLine(target.name + " is not touchable now");
			return;
		}
		string message = phase == "enter" ? "OnTriggerEnter" : phase == "stay" ? "OnTriggerStay" : "OnTriggerExit";
		target.SendMessage(message, GameObject.Find("ThePlayer").GetComponent<Collider>());
	}

	/// <summary>
	/// Prints the screen: each enabled canvas with what it shows, the hero, camera, sounds, confetti,
	/// videos, the saved profile and the Steam achievements.
	/// </summary>
	public void Show()
	{
		// TLoad refreshes StageData from PlayerPrefs, so the printed stage is the saved one.
		TempSave.TLoad();
		output.WriteLine("scene " + SceneManager.GetActiveScene().name + ", stage " + StageData.SequenceLoader + "/" + StageData.BlockLoader + ", returns to title " + UI_Intro.SceneChange);
		// FindObjectsOfType only returns components on active objects, in the order the objects
		// were made.
		foreach (Canvas canvas in UnityEngine.Object.FindObjectsOfType<Canvas>())
		{
			if (canvas.enabled)
			{
				output.WriteLine("canvas " + canvas.gameObject.name);
				ShowUnder(canvas.transform, "  ");
			}
		}
		GameObject hero = GameObject.Find("ThePlayer");
		if (hero != null)
		{
			Vector3 at = hero.transform.position;
			Primary primary = hero.GetComponent<Primary>();
			// Primary.thinkGet names the stage object. Once DestroyFinale has removed it, Find
			// returns null and the line ends with "gone". Otherwise the line lists each route
			// child whose activeSelf is true.
			GameObject stage = GameObject.Find(primary.thinkGet);
			StringBuilder maze = new StringBuilder("maze " + primary.thinkGet + (stage == null ? " gone" : ", routes active:"));
			if (stage != null)
			{
				foreach (Transform route in stage.transform)
				{
					if (route.gameObject.activeSelf)
					{
						maze.Append(" " + route.gameObject.name);
					}
				}
			}
			output.WriteLine(maze);
			// Coordinates print with two decimals in the invariant culture, so a position of 1.5,
			// 0, -2 prints "1.50 0.00 -2.00". GameOver is read from the MakeCount on the object
			// tagged Blocks.
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "hero at {0:0.00} {1:0.00} {2:0.00} facing {3} IsWalk {4} GameComplete {5} GameOver {6}", at.x, at.y, at.z, primary.Direction, hero.GetComponent<Animator>().GetInteger("IsWalk"), primary.GameComplete, GameObject.FindGameObjectWithTag("Blocks").GetComponent<MakeCount>().GameOver));
		}
		foreach (KeyboardOrbit orbit in UnityEngine.Object.FindObjectsOfType<KeyboardOrbit>())
		{
			Vector3 at = orbit.transform.position;
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "camera {0} at {1:0.00} {2:0.00} {3:0.00}", orbit.gameObject.name, at.x, at.y, at.z));
		}
		StringBuilder sounds = new StringBuilder("sounds:");
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>())
		{
			// A source is listed while it plays at a volume above 0, and its last one-shot is
			// listed separately. A volume of 0.7 prints as "0.7". Nothing in the stub clears
			// lastOneShot, so a one-shot stays listed after it is played.
			if (source.isPlaying && source.volume > 0)
			{
				sounds.AppendFormat(CultureInfo.InvariantCulture, " {0} {1:0.###};", source.gameObject.name, source.volume);
			}
			if (source.lastOneShot != null)
			{
				sounds.AppendFormat(CultureInfo.InvariantCulture, " {0} one-shot {1} {2:0.###};", source.gameObject.name, source.lastOneShot.name, source.lastOneShotScale);
			}
		}
		output.WriteLine(sounds);
		StringBuilder effects = new StringBuilder("confetti:");
		foreach (ParticleSystem particles in UnityEngine.Object.FindObjectsOfType<ParticleSystem>())
		{
			if (particles.isPlaying)
			{
				effects.Append(" " + particles.gameObject.name);
			}
		}
		// Confetti and videos go out in a single WriteLine, split by this newline.
		effects.Append("\nvideos:");
		foreach (VideoPlayer video in UnityEngine.Object.FindObjectsOfType<VideoPlayer>())
		{
			if (video.isPlaying)
			{
				effects.Append(" " + video.gameObject.name + " " + video.clip.name);
			}
		}
		output.WriteLine(effects);
		// Player_Load refreshes PlayerProfile from PlayerPrefs first. TotalStar sums all 8 × 8
		// stages.
		Score.Player_Load();
		output.WriteLine("profile sequence " + PlayerProfile.Sequence_Data + " block " + PlayerProfile.Block_Data + " lives " + PlayerProfile.Life_Data + " coins " + PlayerProfile.Cards_Data + " stars " + Score.TotalStar());
		StringBuilder steam = new StringBuilder("steam achievements:");
		// Checks ACH1 to ACH10 in the in-memory achievement store. A name never set counts as not
		// achieved.
		for (int i = 1; i <= 10; i++)
		{
			bool achieved;
			Steamworks.SteamUserStats.GetAchievement("ACH" + i, out achieved);
			if (achieved)
			{
				steam.Append(" ACH" + i);
			}
		}
		output.WriteLine(steam);
	}

	/// <summary>
	/// Recurses through the canvas tree, adding two spaces of indent per level. An inactive object,
	/// or one whose Text or Image is disabled, is skipped together with all its children. A line
	/// such as "  Pause [BG_On] (off)" shows the override sprite in brackets and "(off)" for a
	/// button that is not interactable.
	/// </summary>
	void ShowUnder(Transform parent, string indent)
	{
		foreach (Transform child in parent)
		{
			GameObject go = child.gameObject;
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			Button button = go.GetComponent<Button>();
			if (!go.activeSelf || (text != null && !text.enabled) || (image != null && !image.enabled))
			{
				continue;
			}
			string line = indent + go.name;
			if (text != null)
			{
				line += ": " + text.text;
			}
			if (image != null && image.overrideSprite != null)
			{
				line += " [" + image.overrideSprite.name + "]";
			}
			if (button != null && !button.interactable)
			{
				line += " (off)";
			}
			output.WriteLine(line);
			ShowUnder(child, indent + "  ");
		}
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host(Console.Out);
		// Maze_5x5 is the scene used when no argument is given.
		host.Load(args.Length > 0 ? args[0] : "Maze_5x5");
		string line;
		// The loop ends when input runs out (ReadLine returns null) or when Run returns false
		// after a quit.
		while ((line = Console.ReadLine()) != null && host.Run(line))
		{
		}
	}
}
