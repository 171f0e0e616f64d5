/*
 * Each test loads a scene through Play.Start with a saved sequence and block. It then drives the
 * scene with host script lines (axis, press, key, touch, click, frames and more) passed through
 * Play.Do, and checks scene objects it looks up by name. Play.Start clears saved preferences,
 * input, time scale, the quit flag and achievements first, so every test begins from the same
 * state. Many tests call Ready to get past the hint screen that opens by itself. Score.Player_Save
 * takes sequence, block, lives and coins in that order, as the HUD test shows.
 */
using EasySteamLeaderboard;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

/// <summary>
/// One test for each thing the game does, played through the example's scene.
/// </summary>
public class GameplayTests
{
	[Fact]
	public void HeroWalksAndTurnsByAxisUntilTheRoundIsOver()
	{
		Host host = Play.Start("Maze_5x5", 0, 1).Do("axis KV -1", "frames 31");
		Transform hero = Play.Hero.transform;
		Assert.Equal(10, hero.position.z, 1);
		Assert.Equal(1, Play.Get<Animator>("ThePlayer").GetInteger("IsWalk"));
		// KV must be set back to 0 here, because axis values stay held across Do calls. Holding KH
		// -1 turns the hero to yaw 270 and walks it 10 units along -x.
		host.Do("axis KV 0", "axis KH -1", "frames 31");
		Assert.Equal("Left", Play.Hero.Direction);
		Assert.Equal(270, hero.eulerAngles.y);
		Assert.Equal(-10, hero.position.x, 1);
		// With both axes held the hero reports Right, and walking 10 units back from x -10 brings
		// it to 0.
		host.Do("axis KV -1", "axis KH 1", "frames 31");
		Assert.Equal("Right", Play.Hero.Direction);
		Assert.Equal(0, hero.position.x, 1);
		// Once the insect ends the round, the hero stays at x 0 even though KH 1 is still held for
		// 30 frames.
		host.Do("touch Insect enter", "frames 30");
		Assert.Equal(0, hero.position.x, 1);
	}

	[Fact]
	public void SavedPositionSetsUpTheStageRouteAndHint()
	{
		// At sequence 2, block 3 of the 7x7 maze, 190 frames are enough for the hint screen to
		// open by itself. Only the Badam child under the PastaVarieties parent is active.
		Play.Start("Maze_7x7", 2, 3).Do("frames 190");
		Assert.Equal("PastaVarieties", Play.Hero.thinkGet);
		foreach (Transform route in GameObject.Find("PastaVarieties").transform)
		{
			Assert.Equal(route.gameObject.name == "Badam", route.gameObject.activeSelf);
		}
		Assert.True(Play.On("Canvas_Story"));
		Assert.Equal("Korean stories depict a balanced amount of emotions.", Play.Text("Hint_Text"));
	}

	[Fact]
	public void HammerSwingsEveryThreeSecondsAndContactLoses()
	{
		// At 170 frames the hammer still faces yaw 0. By frame 190 it has turned to 90 and its
		// IsHamming flag is set.
		Host host = Play.Start("Maze_5x5", 0, 1).Do("frames 170");
		Transform hammer = GameObject.Find("Hammer").transform;
		Assert.Equal(0, hammer.eulerAngles.y);
		host.Do("frames 20");
		Assert.Equal(90, hammer.eulerAngles.y);
		Assert.Equal(1, Play.Get<Animator>("Hammer").GetInteger("IsHamming"));
		// 50 units from the hero: game music 0.7 x 0.25 x 0.3.
		Assert.Equal(0.0525, Play.Get<AudioSource>("Hammer").volume, 4);
		// Frame 190 is also when the hint screen opens, so B closes it, as in Ready. 61 frames
		// later the swing flag is back to 0.
		host.Do("press BButton", "frames 61");
		Assert.Equal(0, Play.Get<Animator>("Hammer").GetInteger("IsHamming"));
		// The loss shows without any extra frames: the lost canvas, GameOver -1 and GameComplete 1
		// are all in place right after the touch.
		host.Do("touch Hammer enter");
		Assert.True(Play.On("Canvas_Out"));
		Assert.Equal(-1, Play.Get<MakeCount>("Blocks").GameOver);
		Assert.Equal(1, Play.Hero.GameComplete);
	}

	[Fact]
	public void HammerTwoContactLoses()
	{
		// Unlike the Insect case, touching Hammer_2 shows the lost canvas and sets the time scale
		// to 0 at once.
		Play.Start("Maze_5x5", 0, 1).Do("touch Hammer_2 enter");
		Assert.True(Play.On("Canvas_Out"));
		Assert.Equal(-1, Play.Get<MakeCount>("Blocks").GameOver);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void FreezeCountsDownBlinksAndLosesAfterTwoSeconds()
	{
		// Enter, then 18 frames, then a stay report starts the countdown at 2. Each later wait is
		// also followed by a stay report.
		Host host = Play.Start("Maze_5x5", 0, 1).Ready().Do("touch Freeze enter", "frames 18", "touch Freeze stay");
		Assert.True(Play.On("Timer"));
		Assert.Equal("2", Play.Text("Timer_Value"));
		Assert.True(Play.Get<SkinnedMeshRenderer>("Body").enabled);
		// After 66 frames of contact the body is hidden mid-blink but the round is not lost yet.
		// After 126 frames it is lost.
		host.Do("frames 48", "touch Freeze stay");
		Assert.False(Play.Get<SkinnedMeshRenderer>("Body").enabled);
		Assert.False(Play.On("Canvas_Out"));
		host.Do("frames 60", "touch Freeze stay");
		Assert.True(Play.On("Canvas_Out"));
		// Leaving the freeze area hides the timer and turns the body back on, even after the loss.
		host.Do("touch Freeze exit");
		Assert.False(Play.On("Timer"));
		Assert.True(Play.Get<SkinnedMeshRenderer>("Body").enabled);
	}

	[Fact]
	public void InsectContactLosesShowsTheAnswerAndTintsTheHero()
	{
		// One frame after the touch, the answer text, IsWalk 5, GameComplete 1 and the green tint
		// on the second eye material are set, while the lost canvas stays hidden.
		Play.Start("Maze_5x5", 0, 1).Do("touch Insect enter", "frames 1");
		Assert.Equal("Answer : You Lose", Play.Text("Answer"));
		Assert.Equal(5, Play.Get<Animator>("ThePlayer").GetInteger("IsWalk"));
		Assert.Equal(1, Play.Hero.GameComplete);
		Assert.Equal(191 / 255f, Play.Get<SkinnedMeshRenderer>("Eyes").materials[1].color.g);
		Assert.False(Play.On("Canvas_Out"));
		Assert.Equal("Insect_Controller", Play.Get<Animator>("Insect").runtimeAnimatorController.name);
	}

	[Fact]
	public void LightBeamsTakeTurnsAndALitBeamLoses()
	{
		// After Ready, beam 1 is lit and beam 2 is not, so touching beam 2 does nothing. 360
		// frames later the beams have swapped, and the same touch loses.
		Host host = Play.Start("Maze_5x5", 0, 1).Ready();
		Assert.True(Play.Get<MeshRenderer>("Lighting_1").enabled);
		Assert.False(Play.Get<MeshRenderer>("Lighting_2").enabled);
		host.Do("touch Lighting_2 enter");
		Assert.False(Play.On("Canvas_Out"));
		host.Do("frames 360");
		Assert.False(Play.Get<MeshRenderer>("Lighting_1").enabled);
		Assert.True(Play.Get<MeshRenderer>("Lighting_2").enabled);
		host.Do("touch Lighting_2 enter");
		Assert.True(Play.On("Canvas_Out"));
	}

	[Fact]
	public void LifePickupSavesOneMoreLifeWithSoundAndConfetti()
	{
		// One frame after the pickup the life count reads 1, the tune plays at 0.7 and confetti
		// plays. The pickup object is gone, so Find returns null.
		Play.Start("Maze_5x5", 0, 1).Do("touch Life_Pickup enter", "frames 1");
		Assert.Equal("1", Play.Text("Life"));
		AudioSource tune = Play.Get<AudioSource>("Life_Tune");
		Assert.True(tune.isPlaying);
		Assert.Equal(0.7f, tune.volume);
		Assert.True(Play.Get<ParticleSystem>("Conf_Life").isPlaying);
		Assert.Null(GameObject.Find("Life_Pickup"));
	}

	[Fact]
	public void CameraMovesWithWasd()
	{
		// Holding W raises the camera to y 50 and holding A moves it to x -50 over 60 frames. The
		// position is read 10 frames after both keys are released.
		Play.Start("Maze_5x5", 0, 1).Do("hold W", "hold A", "frames 60", "release W", "release A", "frames 10");
		Vector3 at = GameObject.Find("Camera_5x5").transform.position;
		Assert.Equal(50, at.y, 1);
		Assert.Equal(-50, at.x, 1);
	}

	[Fact]
	public void StoryVideosPlayInTurnOnTheFirstBlock()
	{
		// Block 0 of sequence 0 opens the story path instead of the stage: the anim canvas is on,
		// the stage canvas is off and the first video is playing.
		Host host = Play.Start("Maze_5x5", 0, 0);
		Assert.True(Play.On("Canvas_Anim"));
		Assert.False(Play.On("Canvas_5x5"));
		Assert.True(Play.Get<VideoPlayer>("Seq_Story_1").isPlaying);
		host.Do("videoend Seq_Story_1");
		Assert.True(Play.On("Canvas_Desc"));
		// The first B press on the description canvas only shows Play and leaves the second video
		// stopped. The second press starts it, and ending it opens the villain canvas with the
		// third video.
		host.Do("press BButton", "frames 1");
		Assert.Equal("Play", Play.Text("Back8"));
		Assert.False(Play.Get<VideoPlayer>("Seq_Story_2").isPlaying);
		host.Do("press BButton", "frames 1", "videoend Seq_Story_2");
		Assert.True(Play.On("Canvas_Villain"));
		Assert.True(Play.Get<VideoPlayer>("Seq_Story_3").isPlaying);
		// Y on the villain canvas leaves the story for the 5x5 stage canvas and its camera.
		host.Do("press YButton", "frames 1");
		Assert.False(Play.On("Canvas_Villain"));
		Assert.True(Play.On("Canvas_5x5"));
		Assert.True(Play.Get<Camera>("Camera_5x5").enabled);
		// Reloading the temporary save shows Slider2 stored as 0.7.
		TempSave.SLoad();
		Assert.Equal(0.7f, StageData.Slider2);
	}

	[Fact]
	public void HintCountsDownThenShowsTabsAndAsksForACoin()
	{
		// After 30 frames the countdown reads 2 seconds and the hint button is still locked. At
		// 190 frames the hint screen opens on HintString[0, 1, 0].
		Host host = Play.Start("Maze_5x5", 0, 1).Do("frames 30");
		Assert.Equal("LOADING HINT IN 2 Seconds", Play.Text("LoadHinter"));
		Assert.False(Play.Get<Button>("Hint").interactable);
		host.Do("frames 160");
		Assert.True(Play.On("Canvas_Story"));
		Assert.Equal(Primary.HintString[0, 1, 0], Play.Text("Hint_Text"));
		// NavRight steps through the hint tabs. Stepping past the second tab opens the confirm
		// canvas, and with 0 coins the Spend button is disabled.
		host.Do("press NavRight", "frames 1");
		Assert.Equal(Primary.HintString[0, 1, 1], Play.Text("Hint_Text"));
		Assert.Equal("hint_2_on", Play.Sprite("Hint_2"));
		host.Do("press NavRight", "frames 1");
		Assert.True(Play.On("Canvas_Sure"));
		Assert.Equal("Sure to Spend 1 Coin from 0 ?", Play.Text("Reminder"));
		Assert.False(Play.Get<Button>("Spend").interactable);
	}

	[Fact]
	public void PauseScreenTogglesMusicResumesRetriesAndGoesToTitle()
	{
		// After Ready, B opens the pause canvas and stops time, while game music keeps playing at
		// 0.6.
		Host host = Play.Start("Maze_5x5", 0, 1).Ready().Do("press BButton", "frames 1");
		Assert.True(Play.On("Canvas_Pause"));
		Assert.Equal(0, Time.timeScale);
		AudioSource music = Play.Get<Maze_Audio>("Title_Controller_5x5").Maze_Src;
		Assert.True(music.isPlaying);
		Assert.Equal(0.6f, music.volume);
		// This nav sequence switches game music off, which sets its volume to 0 and swaps its
		// sprite.
		host.Do("press NavLeft", "frames 1", "press NavRight", "frames 1");
		Assert.Equal(0, music.volume);
		Assert.Equal("Game_Off", Play.Sprite("Game_Music"));
		host.Do("key Escape", "frames 1");
		Assert.False(Play.On("Canvas_Pause"));
		Assert.Equal(1, Time.timeScale);
		UI_Game before = Play.Get<UI_Game>("UI_Handler");
		// B then X retries. The scene is rebuilt, so Find returns a new UI_Game instance.
		host.Do("press BButton", "frames 1", "press XButton", "frames 1");
		Assert.NotSame(before, Play.Get<UI_Game>("UI_Handler"));
		Assert.Equal("BG_Off", Play.Sprite("BG_Music"));
		// SceneChange is not reset by Play.Start, so the test reads it first and checks that going
		// to the title adds exactly 1.
		int returns = UI_Intro.SceneChange;
		host.Ready().Do("press BButton", "frames 1", "press YButton", "frames 1");
		Assert.Equal("Title", SceneManager.GetActiveScene().name);
		Assert.Equal(returns + 1, UI_Intro.SceneChange);
	}

	[Fact]
	public void LostScreenRetryCostsALife()
	{
		Host host = Play.Start("Maze_5x5", 0, 1);
		// Saving 2 lives after the scene loads makes the lost screen offer the paid retry.
		// Pressing A spends one life and closes it.
		Score.Player_Save(0, 1, 2, 0);
		host.Do("touch Hammer_2 enter", "frames 1");
		Assert.Equal("Retry_Paid_btn", Play.Sprite("Retry_Paid"));
		Assert.True(Play.Get<Text>("Retry With Life").enabled);
		host.Do("press AButton", "frames 1");
		Assert.False(Play.On("Canvas_Out"));
		Assert.Equal("1", Play.Text("Life"));
	}

	[Fact]
	public void WinScreenShowsStarsTotalConfettiAndUploadsTheScore()
	{
		// Winning after 30 frames earns 3 stars, shown as a full third star and a total of 003.
		Play.Start("Maze_5x5", 0, 1).Do("frames 30", "click UI_Handler ToWin");
		Assert.True(Play.On("Canvas_NextStage"));
		Assert.Equal("full_star", Play.Sprite("WinStar_03"));
		Assert.Equal("Total Score : 003", Play.Text("TotalScore"));
		Assert.True(Play.Get<ParticleSystem>("Conf_5_Solid").isPlaying);
		int uploaded = -1;
		// The assert relies on the callback having run by the time GetLeaderboard returns, and
		// checks that the same 3 was posted to Stars.
		EasySteamLeaderboards.Instance.GetLeaderboard("Stars", result => uploaded = result.SteamUserEntry.Score, 1, 10);
		Assert.Equal(3, uploaded);
	}

	[Fact]
	public void NextStageMovesAcrossBlocksAndSequences()
	{
		// Winning block 0 and pressing A saves block 1 and moves the hero to its Cake route. Block
		// 7 is the last block of a sequence, so winning it loads Maze_6x6 at sequence 1, block 0.
		Host host = Play.Start("Maze_5x5", 0, 0).Do("click UI_Handler ToWin", "press AButton", "frames 1");
		Assert.Equal(3, Score.TotalStar());
		Assert.Equal("Cake", Play.Hero.routeGet);
		Score.Player_Load();
		Assert.Equal(1, PlayerProfile.Block_Data);
		TempSave.TSave(0, 7);
		host.Do("click UI_Handler WinMove");
		Assert.Equal("Maze_6x6", SceneManager.GetActiveScene().name);
		Assert.Equal("PanCake", Play.Hero.thinkGet);
		Assert.Equal("Cheese", Play.Hero.routeGet);
		Score.Player_Load();
		Assert.Equal(1, PlayerProfile.Sequence_Data);
		Assert.Equal(0, PlayerProfile.Block_Data);
	}

	[Fact]
	public void LastStageEarnsTheLastAchievementShowsCreditsAndQuits()
	{
		// Sequence 7, block 7 is the final stage. Winning it unlocks ACH10, and A leads to the end
		// canvas and credits instead of another stage.
		Host host = Play.Start("Maze_12x12", 7, 7);
		Score.Player_Save(7, 7, 0, 0);
		host.Do("click UI_Handler ToWin");
		Assert.True(Play.Achieved("ACH10"));
		host.Do("press AButton", "frames 2");
		Assert.True(Play.On("Canvas_End"));
		Assert.True(Play.Get<VideoPlayer>("End_Video").isPlaying);
		Assert.True(Play.Get<AudioSource>("Final_Tune").isPlaying);
		Assert.Null(GameObject.Find("Clockwise"));
		host.Do("press YButton", "frames 1");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void AchievementsShowABannerUnlockOnSteamAndReset()
	{
		Host host = Play.Start("Maze_5x5", 0, 1).Ready();
		// Seven stages at 30 each give 3 stars apiece, and one frame later ACH1 and ACH2 are both
		// unlocked with the banner shown.
		for (int block = 0; block < 7; block++)
		{
			Score.SaveStar(0, block, 30);
		}
		host.Do("frames 1");
		Assert.True(Play.Achieved("ACH1"));
		Assert.True(Play.Achieved("ACH2"));
		Assert.Equal("Amber", Play.Text("Achieve_Player"));
		Assert.True(Play.Get<Image>("Achieve_Banner").enabled);
		// The banner hides after 361 more frames, and resetAchievement clears both achievements.
		host.Do("frames 361");
		Assert.False(Play.Get<Image>("Achieve_Banner").enabled);
		host.Do("click UI_Handler resetAchievement");
		Assert.False(Play.Achieved("ACH1"));
		Assert.False(Play.Achieved("ACH2"));
	}

	[Fact]
	public void ShopOpensAndClosesWithB()
	{
		// Opening the shop stops time and selects Purchase_1 for controller input. B closes it and
		// restores time scale 1.
		Host host = Play.Start("Maze_5x5", 0, 1).Do("click UI_Handler purchaseshow");
		Assert.True(Play.On("Canvas_Buy"));
		Assert.Equal(0, Time.timeScale);
		Assert.Same(GameObject.Find("Purchase_1"), EventSystem.current.currentSelectedGameObject);
		host.Do("press BButton", "frames 1");
		Assert.False(Play.On("Canvas_Buy"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HudCountsTimeCoinsAndLives()
	{
		Host host = Play.Start("Maze_5x5", 0, 1);
		Score.Player_Save(0, 1, 2, 5);
		// After 60 frames the HUD shows 1 for time played, 5 coins and 2 lives.
		host.Do("frames 60");
		Assert.Equal("1", Play.Text("TimePlayed"));
		Assert.Equal("5", Play.Text("Card"));
		Assert.Equal("2", Play.Text("Life_Display"));
	}

	[Fact]
	public void LeaderboardShowsOwnFriendsAndGlobalRowsRefetchesAndLeaves()
	{
		Host host = Play.Start("Leaderboard", 0, 0);
		// Two stages at 3 stars each make the own score 6, padded to 0006.
		Score.SaveStar(0, 0, 30);
		Score.SaveStar(0, 1, 30);
		LeaderboardScript.AddScore();
		// Rows joins, with |, every Text under Content_Scroll after the first three, so blank
		// cells show as single spaces. The friends list holds only Alice, and the global list is
		// ordered by score: Bob 120, Alice 50, then the player's 6.
		host.Do("rival Alice 50 friend", "rival Bob 120", "press XButton", "frames 1");
		Assert.Equal(" |YOUR SCORE| |1|Player|0006| | | | |YOUR FRIEND'S SCORE| |1|Alice|0050| | | | |GLOBAL SCORE| |1|Bob|0120|2|Alice|0050|3|Player|0006", Play.Rows());
		host.Do("key Escape", "frames 1");
		Assert.Equal("Title", SceneManager.GetActiveScene().name);
	}
}
