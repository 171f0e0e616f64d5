using UnityEngine;

/// <summary>
/// The title screen's script; its screen is not part of this code. SceneChange counts the returns
/// to the title screen from a maze.
/// </summary>
public class UI_Intro : MonoBehaviour {

	public static int SceneChange;

	public static void SceneChangeAdd ()
	{
		SceneChange++;
	}
}
