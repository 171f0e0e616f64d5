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
		PlayAtGameVolume(LifeAud);
	}

	public void GameLostMusic ()
	{
		PlayAtGameVolume(LostAud);
	}

	public void GameWinMusic ()
	{
		PlayAtGameVolume(WinAud);
	}

	void PlayAtGameVolume (AudioSource tune)
	{
		tune.volume = StageData.Slider2;
		tune.Play();
	}

	public void FinalMusic ()
	{
		FinalAud.Play();
	}
}
