/*
 * Builds by hand the objects of a scene before its first frame, with the names, tags, components
 * and links that the scripts and the host look up. Build chooses by scene name: "Leaderboard", any
 * name starting with "Maze_", or nothing at all for other names. A maze gets cameras, canvases
 * with labels, images and buttons, video objects, confetti, sound holders, the UI handler, the
 * Blocks counter, the hero with four skins, and one stage object. Only the saved stage's route in
 * that stage object holds hazards. Small helpers each add a fixed set of components, so each
 * object's shape follows from the helper that made it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Builds the objects of a scene, as the engine would load them: a maze scene (Maze_5x5 ..
/// Maze_12x12) or the Leaderboard. Title's scripts are not in this code, so it stays empty.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Sequences is indexed by StageData.SequenceLoader and Routes by BlockLoader, both 0 to 7. For
	/// example, 2 and 5 give a stage object PastaVarieties whose route Fruits holds the hazards. An
	/// index above 7 throws.
	/// </summary>
	static readonly string[] Sequences = { "CheeseNuts", "PanCake", "PastaVarieties", "FireWorks", "Telegram", "Forest", "Internet", "Clockwise" };
	static readonly string[] Routes = { "Cheese", "Cake", "Nuts", "Badam", "Pan", "Fruits", "Jerry", "Raspberry" };

	public static void Build(string scene)
	{
		if (scene == "Leaderboard")
		{
			BuildLeaderboard();
		}
		else if (scene.StartsWith("Maze_"))
		{
			BuildMaze(scene);
		}
	}

	static void BuildMaze(string scene)
	{
		// The camera name comes from the scene suffix, so Maze_8x8 gives Camera_8x8.
		GameObject camera = Make("Camera_" + scene.Substring(5), null);
		camera.AddComponent<Camera>();
		camera.AddComponent<KeyboardOrbit>();
		Make("UI_Cam", null).AddComponent<Camera>();
		Make("Blur_BG", null).AddComponent<Image>().enabled = false;

		// The HUD canvas is named Canvas_5x5 in every maze size.
		GameObject hud = Screen("Canvas_5x5");
		foreach (string name in new[] { "TimePlayed", "Card", "Life", "Card_Display", "Life_Display", "LoadHinter", "Achieve_Player", "Achieve_Star" })
		{
			Label(name, hud, "");
		}
		foreach (string name in new[] { "HintImager", "Achieve_Banner", "Achieve_Achieve", "Achieve_StarImg" })
		{
			Make(name, hud.transform).AddComponent<Image>();
		}
		Press("Pause", hud);
		Press("Hint", hud);
		// This Text is kept to be handed to MakeCount.T2 further down.
		Text answer = Label("Answer", hud, "");

		GameObject pause = Screen("Canvas_Pause");
		Press("BG_Music", pause);
		Press("Game_Music", pause);

		GameObject next = Screen("Canvas_NextStage");
		Make("WinStar_01", next.transform).AddComponent<Image>();
		Make("WinStar_02", next.transform).AddComponent<Image>();
		Make("WinStar_03", next.transform).AddComponent<Image>();
		Label("TotalScore", next, "");

		GameObject lost = Screen("Canvas_Out");
		Label("Descip2", lost, "");
		Label("Retry With Life", lost, "Retry With Life");
		Label("Free Retry", lost, "Free Retry");
		Label("X", lost, "X");
		Label("Life_Display_Out", lost, "");
		Make("Life_Image_Display_Out", lost.transform).AddComponent<Image>();
		Make("RetryImage1", lost.transform).AddComponent<Image>();
		Make("RetryImage2", lost.transform).AddComponent<Image>();
		Press("Retry_Paid", lost);
		Press("Surrender_Lose", lost);

		GameObject story = Screen("Canvas_Story");
		// The Hints tag lets scripts reach this label through FindGameObjectWithTag.
		Label("Hint_Text", story, "").gameObject.tag = "Hints";
		Press("Hint_1", story);
		Press("Hint_2", story);
		Press("Hint_3", story);

		GameObject sure = Screen("Canvas_Sure");
		Label("Reminder", sure, "");
		Press("Spend", sure);

		Screen("Canvas_Anim");
		GameObject desc = Screen("Canvas_Desc");
		Label("Back8", desc, "");
		Press("Skip_Tuts_9", desc);
		Screen("Canvas_Villain");
		Press("Purchase_1", Screen("Canvas_Buy"));
		GameObject timer = Screen("Timer");
		// The Timer canvas starts disabled, so Show leaves it out until a script enables it.
		timer.GetComponent<Canvas>().enabled = false;
		Label("Timer_Value", timer, "");

		// Each of these objects has a MeshRenderer and a VideoPlayer. "videoend Video_1" calls
		// ReachEnd on its player.
		foreach (string name in new[] { "Video_1", "Video_2", "Video_3", "Seq_Story_1", "Seq_Story_2", "Seq_Story_3" })
		{
			GameObject video = Make(name, null);
			video.AddComponent<MeshRenderer>();
			video.AddComponent<VideoPlayer>();
		}
		// Only Maze_12x12 gets the end canvas. There, Video_4 has only a renderer and End_Video
		// has only a player.
		if (scene == "Maze_12x12")
		{
			Screen("Canvas_End");
			Make("Video_4", null).AddComponent<MeshRenderer>();
			Make("End_Video", null).AddComponent<VideoPlayer>();
		}

		// Conf_2_Solid and Conf_3_Solid both use confload_2.
		Confetti<confload_1>("Conf_1_Solid");
		Confetti<confload_2>("Conf_2_Solid");
		Confetti<confload_2>("Conf_3_Solid");
		Confetti<confload_3>("Conf_4_Solid");
		Confetti<confload_4>("Conf_5_Solid");
		Confetti<confload_6>("Conf_Life");

		GameObject tunes = Make("WinLoseLifeCoin", null);
		SmallAudio small = tunes.AddComponent<SmallAudio>();
		// The clip names set here are what Show prints for a one-shot.
		small.LifeAud = Sound(Make("Life_Tune", tunes.transform), "Life");
		small.LostAud = Sound(Make("Lost_Tune", tunes.transform), "Lost");
		small.WinAud = Sound(Make("Win_Tune", tunes.transform), "Win");
		small.FinalAud = Sound(Make("Final_Tune", tunes.transform), "Final");

		GameObject music = Make("Title_Controller_5x5", null);
		Sound(music, "Maze_Music");
		music.AddComponent<Maze_Audio>();

		GameObject handler = Make("UI_Handler", null);
		Sound(handler, "Click");
		UI_Game ui = handler.AddComponent<UI_Game>();
		ui.CS1 = Sound(Make("Win_Sound", handler.transform), "Cheer");
		ui.CS2 = Sound(Make("Coin_Sound", handler.transform), "Coin");
		ui.CS3 = Sound(Make("Achieve_Sound", handler.transform), "Achieve");
		// These names are what ShowUnder prints in brackets when a script sets one of these
		// sprites as an Image's overrideSprite.
		ui.Sprt1 = new Sprite { name = "BG_On" };
		ui.Sprt2 = new Sprite { name = "BG_Off" };
		ui.Sprt3 = new Sprite { name = "Game_Off" };
		ui.Sprt4 = new Sprite { name = "Game_On" };

		GameObject blocks = Make("Blocks", null);
		blocks.tag = "Blocks";
		// Show looks up this object by the "Blocks" tag to read GameOver.
		blocks.AddComponent<MakeCount>().T2 = answer;

		// Host.Touch and Show both find the hero by the name ThePlayer. Touch passes its
		// BoxCollider as the argument of the trigger call.
		GameObject hero = Make("ThePlayer", null);
		hero.tag = "Player";
		hero.AddComponent<Animator>();
		hero.AddComponent<BoxCollider>();
		hero.AddComponent<Primary>();
		foreach (string name in new[] { "Dress", "Hair", "Eyes", "Body" })
		{
			GameObject skin = Make(name, hero.transform);
			skin.tag = "Skins";
			SkinnedMeshRenderer look = skin.AddComponent<SkinnedMeshRenderer>();
			// Eyes and Body get two materials; Dress and Hair keep the single default material a
			// Renderer starts with.
			if (name == "Eyes" || name == "Body")
			{
				look.materials = new[] { new Material(), new Material() };
			}
		}

		// The played stage's route holds one of each hazard; the others are empty.
		TempSave.TLoad();
		// TLoad must run before the loaders are read, so the stage built matches the saved
		// position.
		GameObject stage = Make(Sequences[StageData.SequenceLoader], null);
		foreach (string route in Routes)
		{
			Make(route, stage.transform);
		}
		// All routes are still active here, so Find succeeds. It returns the first active object
		// of that name in creation order.
		Transform played = GameObject.Find(Routes[StageData.BlockLoader]).transform;

		// The Hammer sits inside a group tagged HammerGRP, not directly under the route.
		GameObject group = Make("Hammer_Group", played);
		group.tag = "HammerGRP";
		GameObject hammer = Hazard("Hammer", group.transform, 0, 50);
		hammer.AddComponent<Hammer>();
		Sound(hammer, "Swing");
		hammer.AddComponent<Animator>();
		Hazard("Hammer_2", played, 20, 0).AddComponent<Hammer_2>();
		GameObject freeze = Hazard("Freeze", played, 0, -30);
		freeze.AddComponent<Freeze>();
		Sound(freeze, "Ice");
		GameObject insect = Hazard("Insect", played, -20, 0);
		insect.AddComponent<Insect>();
		insect.AddComponent<Animator>();
		// Both beams stand at z 30, at x 30 and x -30, and carry the tags Light_1 and Light_2.
		Beam("Lighting_1", "Light_1", played, 30);
		Beam("Lighting_2", "Light_2", played, -30);
		Hazard("Life_Pickup", played, 10, 10).AddComponent<Life>();
	}

	static void BuildLeaderboard()
	{
		// The board holds one Panel_Score row, tagged DestroyScore, with Rank, Name and Score
		// labels under Content_Scroll.
		GameObject board = Screen("Canvas_Leaderboard");
		GameObject content = Make("Content_Scroll", board.transform);
		GameObject row = Make("Panel_Score", content.transform);
		row.tag = "DestroyScore";
		Label("Rank", row, "");
		Label("Name", row, "");
		Label("Score", row, "");

		GameObject script = Make("Leaderboard", null);
		LeaderboardScript leaderboard = script.AddComponent<LeaderboardScript>();
		leaderboard.S1 = Sound(Make("Leaderboard_Music", script.transform), "Menu_Music");
		leaderboard.S2 = Sound(Make("Leaderboard_Click", script.transform), "Click");
	}

	/// <summary>
	/// The GameObject constructor registers the object in the scene list, so Find sees it as soon
	/// as it is made. A null parent makes it a top-level object.
	/// </summary>
	static GameObject Make(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	static GameObject Screen(string name)
	{
		GameObject go = Make(name, null);
		go.AddComponent<Canvas>();
		return go;
	}

	static Text Label(string name, GameObject parent, string text)
	{
		Text label = Make(name, parent.transform).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static void Press(string name, GameObject parent)
	{
		GameObject go = Make(name, parent.transform);
		go.AddComponent<Image>();
		go.AddComponent<Button>();
	}

	static void Confetti<T>(string name) where T : Component, new()
	{
		GameObject go = Make(name, null);
		go.AddComponent<ParticleSystem>();
		go.AddComponent<T>();
	}

	static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		// The clip is a blank named AudioClip. The source starts at volume 1 and is not playing.
		source.clip = new AudioClip { name = clip };
		return source;
	}

	/// <summary>
	/// The position is set directly, so it is the object's world position. The BoxCollider is
	/// enabled, which lets the Touch command reach the object.
	/// </summary>
	static GameObject Hazard(string name, Transform parent, float x, float z)
	{
		GameObject go = Make(name, parent);
		go.transform.position = new Vector3(x, 0, z);
		go.AddComponent<BoxCollider>();
		return go;
	}

	static void Beam(string name, string tag, Transform parent, float x)
	{
		GameObject beam = Hazard(name, parent, x, 30);
		beam.tag = tag;
		beam.AddComponent<Lighting>();
		beam.AddComponent<MeshRenderer>();
		Sound(beam, "Zap");
	}
}
