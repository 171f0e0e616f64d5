using UnityEngine;

/// <summary>
/// The short tunes on WinLoseLifeCoin. The life, lost and win tunes play at the game-music volume
/// (Slider2); the final tune plays at the volume that UI_Game.Gameover sets on FinalAud.
/// </summary>
public class SmallAudio : MonoBehaviour {

	public AudioSource LifeAud;
	public AudioSource LostAud;
	public AudioSource WinAud;
	public AudioSource FinalAud;

	public void GameLifeMusic ()
	{
		LifeAud.volume = StageData.Slider2;
		LifeAud.Play();
	}

	public void GameLostMusic ()
	{
		LostAud.volume = StageData.Slider2;
		LostAud.Play();
	}

	public void GameWinMusic ()
	{
		WinAud.volume = StageData.Slider2;
		WinAud.Play();
	}

	public void FinalMusic ()
	{
		FinalAud.Play();
	}
}
