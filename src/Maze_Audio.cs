using UnityEngine;

/// <summary>
/// The maze music on Title_Controller_5x5, played at the saved background-music volume (Slider1).
/// UI_Game.turnofmusic sets Maze_Src's volume when the player toggles it.
/// </summary>
public class Maze_Audio : MonoBehaviour {

	public AudioSource Maze_Src;

	void Start ()
	{
		Maze_Src = GetComponent<AudioSource>();
		TempSave.SLoad();
		Maze_Src.volume = StageData.Slider1;
		Maze_Src.Play();
	}
}
