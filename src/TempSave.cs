using UnityEngine;

/// <summary>
/// Saves the stage position and the settings in PlayerPrefs. A save also sets the StageData
/// fields, so a caller may compare them right after it.
/// </summary>
public static class TempSave
{
	public static void TLoad()
	{
		StageData.SequenceLoader = PlayerPrefs.GetInt("SequenceLoader", 0);
		StageData.BlockLoader = PlayerPrefs.GetInt("BlockLoader", 0);
	}

	public static void TSave(int sequence, int block)
	{
		PlayerPrefs.SetInt("SequenceLoader", sequence);
		PlayerPrefs.SetInt("BlockLoader", block);
		TLoad();
	}

	/// <summary>
	/// Settings never saved have the "on" values the game itself writes: 0.6, 0.7 and 0.8.
	/// </summary>
	public static void SLoad()
	{
		StageData.Graphics = PlayerPrefs.GetInt("Graphics", 0);
		StageData.Slider1 = PlayerPrefs.GetFloat("Slider1", 0.6f);
		StageData.Slider2 = PlayerPrefs.GetFloat("Slider2", 0.7f);
		StageData.Slider3 = PlayerPrefs.GetFloat("Slider3", 0.8f);
	}

	public static void SSave(int graphics, float slider1, float slider2, float slider3)
	{
		PlayerPrefs.SetInt("Graphics", graphics);
		PlayerPrefs.SetFloat("Slider1", slider1);
		PlayerPrefs.SetFloat("Slider2", slider2);
		PlayerPrefs.SetFloat("Slider3", slider3);
		SLoad();
	}
}
