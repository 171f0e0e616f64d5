using UnityEngine;

/// <summary>
/// Saves the player's profile, achievements and stars in PlayerPrefs. A save also sets the
/// PlayerProfile fields, so later code in the same frame reads what was saved.
/// </summary>
public static class Score
{
	public static void Player_Load()
	{
		PlayerProfile.Sequence_Data = PlayerPrefs.GetInt("Sequence_Data", 0);
		PlayerProfile.Block_Data = PlayerPrefs.GetInt("Block_Data", 0);
		PlayerProfile.Life_Data = PlayerPrefs.GetInt("Life_Data", 0);
		PlayerProfile.Cards_Data = PlayerPrefs.GetInt("Cards_Data", 0);
	}

	public static void Player_Save(int sequence, int block, int life, int cards)
	{
		PlayerPrefs.SetInt("Sequence_Data", sequence);
		PlayerPrefs.SetInt("Block_Data", block);
		PlayerPrefs.SetInt("Life_Data", life);
		PlayerPrefs.SetInt("Cards_Data", cards);
		Player_Load();
	}

	public static void Ach_Load()
	{
		PlayerProfile.ach1 = PlayerPrefs.GetInt("ach1", 0);
		PlayerProfile.ach2 = PlayerPrefs.GetInt("ach2", 0);
		PlayerProfile.ach3 = PlayerPrefs.GetInt("ach3", 0);
		PlayerProfile.ach4 = PlayerPrefs.GetInt("ach4", 0);
		PlayerProfile.ach5 = PlayerPrefs.GetInt("ach5", 0);
		PlayerProfile.ach6 = PlayerPrefs.GetInt("ach6", 0);
		PlayerProfile.ach7 = PlayerPrefs.GetInt("ach7", 0);
		PlayerProfile.ach8 = PlayerPrefs.GetInt("ach8", 0);
		PlayerProfile.ach9 = PlayerPrefs.GetInt("ach9", 0);
		PlayerProfile.ach10 = PlayerPrefs.GetInt("ach10", 0);
	}

	public static void Ach_Save(int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, int a10)
	{
		PlayerPrefs.SetInt("ach1", a1);
		PlayerPrefs.SetInt("ach2", a2);
		PlayerPrefs.SetInt("ach3", a3);
		PlayerPrefs.SetInt("ach4", a4);
		PlayerPrefs.SetInt("ach5", a5);
		PlayerPrefs.SetInt("ach6", a6);
		PlayerPrefs.SetInt("ach7", a7);
		PlayerPrefs.SetInt("ach8", a8);
		PlayerPrefs.SetInt("ach9", a9);
		PlayerPrefs.SetInt("ach10", a10);
		Ach_Load();
	}

	/// <summary>
	/// 3 stars for a stage won in 60 s or less, 2 in 120 s or less, else 1. A stage keeps its best.
	/// </summary>
	public static void SaveStar(int sequence, int block, int seconds)
	{
		int stars = 1;
		if (seconds <= 60)
		{
			stars = 3;
		}
		else if (seconds <= 120)
		{
			stars = 2;
		}
		if (stars > LoadStar(sequence, block))
		{
			PlayerPrefs.SetInt("Star_" + sequence + "_" + block, stars);
		}
	}

	/// <summary>
	/// The stage's stars, 0 if it was never won.
	/// </summary>
	public static int LoadStar(int sequence, int block)
	{
		return PlayerPrefs.GetInt("Star_" + sequence + "_" + block, 0);
	}

	/// <summary>
	/// The sum of the stars of all 64 stages.
	/// </summary>
	public static int TotalStar()
	{
		int total = 0;
		for (int sequence = 0; sequence < 8; sequence++)
		{
			for (int block = 0; block < 8; block++)
			{
				total += LoadStar(sequence, block);
			}
		}
		return total;
	}

	/// <summary>
	/// Remembers the stage just ended as the last stage played.
	/// </summary>
	public static void SaveQ(int sequence, int block)
	{
		PlayerPrefs.SetInt("LastSequence", sequence);
		PlayerPrefs.SetInt("LastBlock", block);
	}
}
