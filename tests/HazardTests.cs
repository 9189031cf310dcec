/*
 * These tests cover nails, hits, lives, respawn, the burst effect and muting. Nails come from the
 * level's spawner, and a hit is a nail clone dropped on the balloon by the base class. Each test
 * starts from a fresh launch with two lives. Several checks are timed against the Wait calls, so
 * the ordering of waits is part of each assertion.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class HazardTests : Play
	{
		/// <summary>
		/// Unity names each instantiated copy "nail(Clone)", so this counts only the spawned nails
		/// that are still alive.
		/// </summary>
		static int Nails() { return EngineHost.Objects.Count(go => go.name == "nail(Clone)"); }

		// Builds the level, then starts it with the camera and a weightless balloon at that height.
		static void LoadAtHeight(float y)
		{
			// Unlike Load, this keeps the spawner active, so nails fall during the wait.
			Application.LoadLevel("Level_01");
			EngineHost.Frame();
			Find("Main Camera").transform.position = new Vector3(0, y + 2, 0);
			Ball.transform.position = new Vector3(0, y, 0);
			// With no gravity the balloon stays at y for the whole wait, which keeps the height
			// being tested fixed.
			Ball.GetComponent<Rigidbody2D>().gravityScale = 0;
			EngineHost.Frame();
		}

		[Fact]
		public void NailsFallSpinAndGoAfterFiveSecondsWithTheThemesSprite()
		{
			// With the previous level set to Level_02, loading Level_03 counts as a new level and
			// moves the theme from 1 to 2, which is the steel set.
			MSuperClass.currentLevel = "Level_02";
			Load("Level_03", nails: true);
			GameObject nail = EngineHost.Objects.Single(go => go.name == "nail(Clone)");
			Assert.Equal("steelnail", nail.GetComponent<SpriteRenderer>().sprite.name);
			float y = nail.transform.position.y;
			Wait(1);
			// In one second the nail has dropped more than 9 units and turned more than 150
			// degrees.
			Assert.True(nail.transform.position.y < y - 9);
			Assert.True(nail.transform.eulerAngles.z > 150);
			Wait(4.1f);
			// Unity's == reports a destroyed object as null, so this checks that the nail is gone
			// after 5.1 seconds in total.
			Assert.True(nail == null);
		}

		[Fact]
		public void NailsComeFasterPastHeightFortyAndNotAtAllPastEighty()
		{
			LoadAtHeight(0);
			Wait(2.9f);
			Assert.Equal(1, Nails());
			// Each call reloads the level, which clears the nails from the previous height before
			// the next count.
			LoadAtHeight(50);
			Wait(3.05f);
			Assert.True(Nails() >= 2);
			LoadAtHeight(90);
			Wait(3);
			Assert.Equal(0, Nails());
		}

		[Fact]
		public void HitBurstsTakesALifeAndRespawnsTheBalloonBlinkingWithGrace()
		{
			Load("Level_01");
			Hit();
			// A hit on a full start of two lives leaves one life and the balloon hidden.
			Assert.Equal(1, Gm.Lives);
			Assert.False(Ball.activeSelf);
			Assert.Contains(EngineHost.Objects, go => go.name == "burst(Clone)");
			Wait(1);
			Assert.True(Ball.activeSelf);
			Assert.Equal(1, LivesShown());
			// At 0.16 seconds into grace the balloon is at the half-faded alpha of 0.4.
			Wait(0.16f);
			Assert.Equal(0.4f, Ball.GetComponent<SpriteRenderer>().color.a);
			// This hit lands inside grace, so the life count stays at 1 and the balloon stays out.
			Hit();
			Assert.Equal(1, Gm.Lives);
			Assert.True(Ball.activeSelf);
			Wait(1);
			Assert.True(Ball.GetComponent<Colliusion>().isAlive);
			Assert.Equal(1, Ball.GetComponent<SpriteRenderer>().color.a);
			// Grace has ended, so this hit takes the last life.
			Hit();
			Assert.Equal(0, Gm.Lives);
		}

		[Fact]
		public void LosingTheLastLifeDestroysTheBalloonAndShowsGameOver()
		{
			Load("Level_01");
			Gm.Lives = 0;
			Hit();
			Assert.True(Gm.ballref == null);
			Wait(3);
			Assert.True(Find("Gameover").activeSelf);
			Assert.False(Gm.ContinueButton.interactable);
		}

		[Fact]
		public void NoRespawnWithTwoSecondsOrLessOnTheClock()
		{
			Load("Level_01");
			// With two seconds left, the one-second respawn never happens.
			Gm.RealtimeValue = 2;
			Hit();
			Wait(1.5f);
			Assert.False(Ball.activeSelf);
		}

		[Fact]
		public void BurstTakesTheBalloonColourAndGoesAfterTwoSeconds()
		{
			Load("Level_01");
			MSuperClass.BallonColor = Color.blue;
			Hit();
			GameObject burst = Find("burst(Clone)");
			// The particle shader's _TintColor takes the balloon colour.
			Assert.Equal(Color.blue, burst.GetComponent<Renderer>().material.GetColor("_TintColor"));
			Assert.Equal(0.2f, burst.GetComponent<AudioSource>().volume);
			Wait(2);
			Assert.True(burst == null);
		}

		[Fact]
		public void SoundOffMutesTheLevelAndTheBurst()
		{
			// This is set before Load because the level reads the sound setting when it starts.
			MSuperClass.soundOn = false;
			Load("Level_01");
			Hit();
			Assert.Equal(0, Gm.maudio.volume);
			Assert.Equal(0, Gm.bgMusic.volume);
			Assert.Equal(0, Find("burst(Clone)").GetComponent<AudioSource>().volume);
		}
	}
}
