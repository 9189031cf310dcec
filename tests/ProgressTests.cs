/*
 * These tests cover pickups, the finish line, the last level's final panel and the score needed to
 * unlock the next level. Touch moves the balloon onto a named object for one command's frames, so
 * each pickup and finish is triggered directly.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class ProgressTests : Play
	{
		[Fact]
		public void PickupsAddScoreTimeAndALife()
		{
			Load("Level_01");
			// A coin adds 10 to a score that starts at 0.
			Touch("coin");
			Assert.Equal("Score : 10", Text("Score"));
			float time = Gm.RealtimeValue;
			// The time pickup adds 10 seconds, but the frames in Touch tick the clock, so the
			// check allows down to 9.
			Touch("time");
			Assert.InRange(Gm.RealtimeValue, time + 9, time + 10);
			// The life pickup takes two lives to three, and three icons show.
			Touch("life");
			Assert.Equal(3, Gm.Lives);
			Assert.Equal(3, LivesShown());
		}

		[Fact]
		public void ALifeAboveThreeTurnsIntoTwentyPoints()
		{
			Load("Level_01");
			// At the cap of three, a life pickup adds 20 points instead.
			Gm.Lives = 3;
			Touch("life");
			Assert.Equal(3, Gm.Lives);
			Assert.Equal("Score : 20", Text("Score"));
		}

		[Fact]
		public void FinishStopsTheBalloonShowsTheWinAndCarriesTheScore()
		{
			// A carried score of 30 plus a 10-point coin gives the saved 40.
			MSuperClass.gameScore = 30;
			Load("Level_01");
			Touch("coin");
			Touch("EndLine");
			// The finish turns off the balloon's velocity script and its gravity, so it stays
			// still.
			Assert.False(Ball.GetComponent<BallVelocity>().enabled);
			Assert.Equal(0, Ball.GetComponent<Rigidbody2D>().gravityScale);
			Assert.Equal("You Won!", Text("Gameover"));
			Assert.Equal(40, MSuperClass.gameScore);
			Assert.False(Find("Panel").activeSelf);
			// The end panel opens four seconds after the finish.
			Wait(4);
			Assert.True(Find("Panel").activeSelf);
			Assert.True(Gm.nextLevel.gameObject.activeInHierarchy);
			Assert.False(Gm.ContinueButton.gameObject.activeSelf);
		}

		[Fact]
		public void FinishingLevelNineFadesTheFinalPanelToBlackAndItsButtonsWork()
		{
			// Level_09 shows the final panel instead of the Gameover panel, and it fades to black
			// over the next two seconds.
			Load("Level_09");
			Touch("EndLine");
			Wait(4);
			Assert.True(Find("finalPanel").activeSelf);
			Assert.False(Find("Gameover").activeSelf);
			Wait(2);
			Assert.Equal(Color.black, Find("finalPanel").GetComponent<UnityEngine.UI.Image>().color);
			Assert.True(Find("finalText").activeSelf);
			Do("click Restart");
			Assert.Equal("Level_09", Application.loadedLevelName);
			Assert.False(Find("finalPanel").activeSelf);
			Touch("EndLine");
			Wait(6);
			Do("click MainMenu");
			Assert.Equal("Level_menu", Application.loadedLevelName);
			Load("Level_09");
			Touch("EndLine");
			Wait(6);
			Do("click ExitGame");
			Assert.True(EngineHost.quit);
		}

		[Theory]
		[InlineData("Level_01", 80, 2)]
		[InlineData("Level_02", 170, 3)]
		[InlineData("Level_03", 290, 4)]
		[InlineData("Level_04", 390, 5)]
		[InlineData("Level_05", 500, 6)]
		[InlineData("Level_06", 610, 7)]
		[InlineData("Level_07", 730, 8)]
		[InlineData("Level_08", 850, 9)]
		public void NextLevelNeedsMoreThanTheThreshold(string level, int threshold, int next)
		{
			// A score equal to the threshold is not enough. For Level_01, 80 keeps the player on
			// the level, while 90 opens Level_02 and saves Levels 2 and a score of 90.
			MSuperClass.gameScore = threshold;
			Load(level);
			Touch("EndLine");
			Wait(4);
			Do("click nextLevels");
			Assert.Equal(level, Application.loadedLevelName);
			Assert.True(Find("needMore").activeSelf);
			Assert.Equal("nextLevels can't be pressed now", Do("click nextLevels"));
			Relaunch();
			MSuperClass.gameScore = threshold + 10;
			Load(level);
			Touch("EndLine");
			Wait(4);
			Do("click nextLevels");
			// The level number is padded to two digits, so 2 gives "Level_02".
			Assert.Equal("Level_" + next.ToString("00"), Application.loadedLevelName);
			Assert.Equal(next, PlayerPrefs.GetInt("Levels"));
			Assert.Equal(threshold + 10, PlayerPrefs.GetInt("gameScore"));
		}
	}
}
