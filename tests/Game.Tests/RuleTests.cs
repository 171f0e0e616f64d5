/*
 * Checks finer rules behind gameplay. These cover when movement starts and stops, and which
 * lost-screen buttons work depending on lives and on whether the played stage is behind the saved
 * profile. They also cover how times map to stars, how achievements advance one tier a frame, the
 * leaderboard with nothing fetched, the coin price of the third hint and the shorter story for a
 * player with stars. Every test resets through Play.Start, except the star test, which only clears
 * saved preferences.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches that gameplay rests on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void MovesStartTheFrameAfterAPressAndStopOnRelease()
	{
		// The first frame after the axis changes still reports North at x 0. Three frames later
		// the hero faces Right at about x 1.
		Host host = Play.Start("Maze_5x5", 0, 1).Do("axis KH 1", "frames 1");
		Assert.Equal("North", Play.Hero.Direction);
		Assert.Equal(0, Play.Hero.transform.position.x);
		host.Do("frames 3");
		Assert.Equal("Right", Play.Hero.Direction);
		Assert.Equal(1, Play.Hero.transform.position.x, 1);
		// Releasing the axis stops the walk animation and leaves the hero at x about 1.
		host.Do("axis KH 0", "frames 1");
		Assert.Equal(0, Play.Get<Animator>("ThePlayer").GetInteger("IsWalk"));
		Assert.Equal(1, Play.Hero.transform.position.x, 1);
	}

	[Fact]
	public void LostScreenWithoutLivesOnlySurrendersToTheFirstBlock()
	{
		// With no lives, the paid retry is grey and disabled, so A does nothing. X gives up and
		// sends the hero to block 0, the Cheese route, and saves block 0.
		Host host = Play.Start("Maze_5x5", 0, 3);
		Score.Player_Save(0, 3, 0, 0);
		host.Do("touch Hammer_2 enter", "frames 1");
		Assert.Equal("Retry_btn_grey", Play.Sprite("Retry_Paid"));
		Assert.False(Play.Get<Button>("Retry_Paid").interactable);
		host.Do("press AButton", "frames 1");
		Assert.True(Play.On("Canvas_Out"));
		host.Do("press XButton", "frames 1");
		Assert.False(Play.On("Canvas_Out"));
		Assert.Equal("Cheese", Play.Hero.routeGet);
		Score.Player_Load();
		Assert.Equal(0, PlayerProfile.Block_Data);
	}

	[Fact]
	public void LostScreenOnAnEarlierSequenceRetriesFreeAndCannotSurrender()
	{
		// The profile is at sequence 1, ahead of the stage being played, so the lost screen offers
		// a free retry. X is ignored, and A replays block 3 (Badam) without spending a life.
		Host host = Play.Start("Maze_5x5", 0, 3);
		Score.Player_Save(1, 0, 0, 0);
		host.Do("touch Hammer_2 enter", "frames 1");
		Assert.True(Play.Get<Text>("Free Retry").enabled);
		Assert.False(Play.Get<Text>("Retry With Life").enabled);
		host.Do("press XButton", "frames 1");
		Assert.True(Play.On("Canvas_Out"));
		host.Do("press AButton", "frames 1");
		Assert.False(Play.On("Canvas_Out"));
		Assert.Equal("Badam", Play.Hero.routeGet);
		Assert.Equal("0", Play.Text("Life"));
	}

	[Fact]
	public void WinningAStageBehindTheProfileMovesOnButLeavesTheProfile()
	{
		// From block 2 with the profile at block 5, WinMove goes to block 3 (Badam). From block 7
		// it loads Maze_6x6, and the profile stays at sequence 2, block 0.
		Host host = Play.Start("Maze_5x5", 0, 2);
		Score.Player_Save(0, 5, 0, 0);
		host.Do("click UI_Handler WinMove");
		Assert.Equal("Badam", Play.Hero.routeGet);
		TempSave.TSave(0, 7);
		Score.Player_Save(2, 0, 0, 0);
		host.Do("click UI_Handler WinMove");
		Assert.Equal("Maze_6x6", SceneManager.GetActiveScene().name);
		Score.Player_Load();
		Assert.Equal(2, PlayerProfile.Sequence_Data);
		Assert.Equal(0, PlayerProfile.Block_Data);
	}

	[Fact]
	public void StarsFollowTheTimeAndAStageKeepsItsBest()
	{
		PlayerPrefs.DeleteAll();
		// Times up to 60 give 3 stars, up to 120 give 2, and 121 gives 1, while an unsaved stage
		// gives 0. The later 200 on stage 0,0 does not replace its 3, and raising 7,7 to 3 makes
		// the total 3 + 2 + 2 + 3 = 10.
		Score.SaveStar(0, 0, 60);
		Score.SaveStar(0, 1, 61);
		Score.SaveStar(0, 2, 120);
		Score.SaveStar(7, 7, 121);
		Score.SaveStar(0, 0, 200);
		Assert.Equal(new[] { 3, 2, 2, 1, 0 }, new[] { Score.LoadStar(0, 0), Score.LoadStar(0, 1), Score.LoadStar(0, 2), Score.LoadStar(7, 7), Score.LoadStar(3, 3) });
		Score.SaveStar(7, 7, 10);
		Assert.Equal(10, Score.TotalStar());
	}

	[Fact]
	public void AchievementChainUnlocksOneTierAFrameAndKeepsTheFirst()
	{
		Host host = Play.Start("Maze_5x5", 0, 1);
		for (int block = 0; block < 15; block++)
		{
			// block / 8 and block % 8 cover blocks 0 to 7 of sequence 0 and blocks 0 to 6 of
			// sequence 1, giving 15 three-star stages.
			Score.SaveStar(block / 8, block % 8, 30);
		}
		host.Do("frames 1");
		Assert.True(Play.Achieved("ACH2"));
		Assert.False(Play.Achieved("ACH3"));
		host.Do("frames 1");
		Assert.True(Play.Achieved("ACH3"));
		Assert.False(Play.Achieved("ACH4"));
		// The saved flags show ach1 to ach3 set and ach4 still 0.
		Score.Ach_Load();
		Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { PlayerProfile.ach1, PlayerProfile.ach2, PlayerProfile.ach3, PlayerProfile.ach4 });
	}

	[Fact]
	public void FailedLeaderboardFetchStillShowsTheOwnRows()
	{
		Play.Start("Leaderboard", 0, 0);
		// With no rivals added the fetch returns nothing, yet the own score section is still
		// filled, with 0000.
		Assert.Equal(" |YOUR SCORE| |1|Player|0000| | | ", Play.Rows());
	}

	[Fact]
	public void ThirdHintCostsACoinAndNeedsOne()
	{
		// With 0 coins, Y on the third tab only opens the confirm canvas.
		Host host = Play.Start("Maze_5x5", 0, 1).Do("frames 190", "press NavRight", "frames 1", "press NavRight", "frames 1", "press YButton", "frames 1");
		Assert.True(Play.On("Canvas_Sure"));
		Score.Player_Save(0, 1, 0, 2);
		// After 2 coins are saved, leaving the tab, returning and pressing Y shows the third hint,
		// plays confetti and leaves 1 coin saved.
		host.Do("press NavLeft", "frames 1", "press NavRight", "frames 1", "press YButton", "frames 1");
		Assert.False(Play.On("Canvas_Sure"));
		Assert.Equal(Primary.HintString[0, 1, 2], Play.Text("Hint_Text"));
		Assert.True(Play.Get<ParticleSystem>("Conf_1_Solid").isPlaying);
		Score.Player_Load();
		Assert.Equal(1, PlayerProfile.Cards_Data);
	}

	[Fact]
	public void PlayerWithStarsSkipsTheSecondVideo()
	{
		Host host = Play.Start("Maze_5x5", 0, 0);
		// A star on block 0 makes Y go straight to the villain canvas, skipping the description
		// canvas.
		Score.SaveStar(0, 0, 30);
		host.Do("press YButton", "frames 1");
		Assert.True(Play.On("Canvas_Villain"));
		Assert.False(Play.On("Canvas_Desc"));
	}
}
