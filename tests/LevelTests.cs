/*
 * These tests cover the level scene: the starting HUD and saved theme, tap steering, the camera,
 * the countdown and its warning sound, pausing, the pause panel's buttons, and the debug objects.
 * Each test loads a level with the spawner off.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class LevelTests : Play
	{
		static Rigidbody2D Body { get { return Ball.GetComponent<Rigidbody2D>(); } }

		[Fact]
		public void LevelStartShowsNameScoreTimeLivesNeedAndBalloonAndSavesTheTheme()
		{
			// A carried score of 90 and colour index 7 should show in the HUD and on the balloon
			// sprite.
			MSuperClass.gameScore = 90;
			MSuperClass.ColorIndex = 7;
			Load("Level_02");
			Assert.Equal("Level_02", Text("Leveltex"));
			Assert.Equal("Score : 90", Text("Score"));
			Assert.Equal("Time : 60", Text("timeText"));
			// 170 is the Level_02 threshold that ProgressTests also uses.
			Assert.Equal("score needed : 170", Text("needScore"));
			Assert.Equal(2, LivesShown());
			Assert.Same(Resources.LoadAll<Sprite>("uiBalloon")[7], Ball.GetComponent<SpriteRenderer>().sprite);
			// Coming from Level_01, Level_02 advances the theme to 2, and that value is saved.
			Assert.Equal(2, PlayerPrefs.GetInt("currentTheme"));
		}

		[Fact]
		public void TapPushesAwayFromTheFingerOncePerFifthOfASecondAndTheCameraFollows()
		{
			Load("Level_01");
			// The wait lets the tap cooldown pass, so the first tap pushes.
			Wait(0.3f);
			Do("tap 240 100");
			float up = Body.velocity.y;
			Assert.True(up > 10);
			// A second tap within a fifth of a second gives no push, so gravity alone lowers the
			// speed.
			Do("tap 240 100");
			Assert.True(Body.velocity.y < up);
			Wait(0.3f);
			// A tap left of the balloon pushes it right, away from the finger.
			Do("tap 100 100");
			Assert.True(Body.velocity.x > 0);
			Wait(0.3f);
			float falling = Body.velocity.y;
			// This tap is fed straight to the host for one frame before a step, so the push is
			// measured while the balloon is falling.
			EngineHost.Tap(240, 100);
			EngineHost.Frame(false);
			Player.Step();
			Assert.True(Body.velocity.y > falling + 10);
			Wait(3);
			Vector3 camera = Find("Main Camera").transform.position;
			Assert.Equal(0, camera.x);
			// The camera keeps x at 0 and stays between 1 and 3.5 units above the balloon.
			Assert.InRange(camera.y - Ball.transform.position.y, 1, 3.5f);
		}

		[Fact]
		public void CountdownTicksAndRunningOutBurstsTheBalloonIntoGameOver()
		{
			Load("Level_01");
			Wait(1.1f);
			Assert.Equal("Time : 59", Text("timeText"));
			// One second left plus a 1.1-second wait runs the clock out.
			Gm.RealtimeValue = 1;
			Wait(1.1f);
			Assert.True(Gm.ballref == null);
			Assert.Contains(EngineHost.Objects, go => go.name == "burst(Clone)");
			// The pause panel appears only after the burst, roughly three seconds later.
			Assert.False(Find("Panel").activeSelf);
			Wait(3);
			Assert.True(Find("Gameover").activeSelf);
			Assert.True(Find("Panel").activeSelf);
			Assert.False(Gm.ContinueButton.interactable);
		}

		[Fact]
		public void WarningLoopsUnderTenAndEndsAboveTenButNotAtTen()
		{
			Load("Level_01");
			Gm.RealtimeValue = 9;
			Player.Step();
			Assert.Same(Gm.timeOut, Gm.maudio.clip);
			Assert.True(Gm.maudio.loop && Gm.maudio.isPlaying);
			// At exactly 10 the warning clip is left in place; only the time pickup, which lifts
			// the clock above 10, switches to the pop sound and stops the loop.
			Gm.RealtimeValue = 10;
			Player.Step();
			Assert.Same(Gm.timeOut, Gm.maudio.clip);
			Touch("time");
			Assert.Same(Gm.popsound, Gm.maudio.clip);
			Assert.False(Gm.maudio.loop);
		}

		[Fact]
		public void EscapeCloseButtonAndAnAppPauseStopTimeUntilContinue()
		{
			Load("Level_01");
			// Escape, the close button and an app pause must each freeze time and music in the
			// same way.
			foreach (string pause in new[] { "escape", "click CloseButton", "pause" })
			{
				Do(pause);
				Assert.Equal(0, Time.timeScale);
				Assert.True(Find("Panel").activeSelf);
				Assert.True(Find("ScreenDim").activeSelf);
				Assert.False(Gm.bgMusic.isPlaying);
				// The clock and the balloon's height must not move during a two-second wait while
				// paused.
				float time = Gm.RealtimeValue, height = Ball.transform.position.y;
				Wait(2);
				Assert.Equal(time, Gm.RealtimeValue);
				Assert.Equal(height, Ball.transform.position.y);
				Do("click ContinueButtonClick");
				Assert.Equal(1, Time.timeScale);
				Assert.False(Find("Panel").activeSelf);
				Assert.True(Gm.bgMusic.isPlaying);
			}
		}

		[Fact]
		public void PausePanelRestartsGoesToTheMenuAndExits()
		{
			Load("Level_04");
			GmScript first = Gm;
			Do("escape");
			Do("click Restart");
			Assert.Equal("Level_04", Application.loadedLevelName);
			// Restart reloads the scene, which destroys the old controller instance.
			Assert.True(first == null);
			Assert.Equal(1, Time.timeScale);
			Do("escape");
			Do("click MainMenu");
			Assert.Equal("Level_menu", Application.loadedLevelName);
			Load("Level_04");
			Do("escape");
			Do("click ExitGame");
			Assert.True(EngineHost.quit);
		}

		[Fact]
		public void DebugScriptsLogTheShaderAndSlideRight()
		{
			// The shader name is printed to the console while the level loads.
			Assert.Contains("Sprites/Default (UnityEngine.Shader)", Output(() => Load("Level_01")));
			float x = Find("debug").transform.position.x;
			Wait(1);
			// The debug object moves 20 units per second; the comparison is to one decimal place.
			Assert.Equal(x + 20, Find("debug").transform.position.x, 1);
		}
	}
}
