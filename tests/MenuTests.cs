/*
 * These tests drive the menu scene: the splash screen, restoring saved prefs, level select,
 * settings sliders and toggles, help, reset, buy, exit, the banner ad and the colour window.
 * Menu() waits past the splash so buttons can be clicked. Values set in PlayerPrefs before loading
 * act as a previous session's save.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
	public class MenuTests : Play
	{
		static MenuScript Script { get { return Find("MenuScript").GetComponent<MenuScript>(); } }

		[Fact]
		public void SplashFadesIntoTheMenuAndLaterVisitsSkipIt()
		{
			// The splash is still up after half a second and gone after three seconds.
			Load("Level_menu");
			Wait(0.5f);
			Assert.True(Find("splash").activeSelf);
			Assert.False(Find("menuPanel").activeSelf);
			Wait(2.5f);
			Assert.False(Find("splash").activeSelf);
			Assert.True(Find("menuPanel").activeSelf);
			// A second load in the same session skips the splash.
			Load("Level_menu");
			Assert.False(Find("splash").activeSelf);
			Assert.True(Find("menuPanel").activeSelf);
		}

		[Fact]
		public void MenuStartRestoresWhatWasSaved()
		{
			// A soundNoOff value of 0 means sound is off, and customtheme 1 unlocks the theme
			// slider.
			PlayerPrefs.SetInt("balloonColor", 2);
			PlayerPrefs.SetInt("soundNoOff", 0);
			PlayerPrefs.SetInt("Levels", 4);
			PlayerPrefs.SetInt("gameScore", 120);
			PlayerPrefs.SetInt("customtheme", 1);
			PlayerPrefs.SetInt("currentTheme", 3);
			Load("Level_menu");
			Assert.Equal(2, MSuperClass.ColorIndex);
			Assert.False(MSuperClass.soundOn);
			Assert.Equal(4, MSuperClass.levelToOpen);
			Assert.Equal(120, MSuperClass.gameScore);
			Assert.Equal(1, MSuperClass.customTheme);
			Assert.Equal(3, MSuperClass.theme);
			Assert.False(Script.sounOnOffSwitch.isOn);
			Assert.True(Script.themeOn.isOn);
			Assert.True(Script.Themeslider.interactable);
			Assert.Equal(3, Script.Themeslider.value);
		}

		[Fact]
		public void PlayLoadsTheFurthestUnlockedLevel()
		{
			PlayerPrefs.SetInt("Levels", 3);
			Menu();
			// With Levels at 3, play goes straight to Level_03.
			Do("click playGame");
			Assert.Equal("Level_03", Application.loadedLevelName);
		}

		[Fact]
		public void LevelSelectUnlocksTheFirstLevelsAndALockedOneDoesNothing()
		{
			PlayerPrefs.SetInt("Levels", 2);
			Menu();
			Do("click LevelPanelOn");
			Assert.True(Find("level2").GetComponent<Button>().interactable);
			Assert.False(Find("level3").GetComponent<Button>().interactable);
			// Do reports a button that is not interactable instead of clicking it.
			Assert.Equal("level3 can't be pressed now", Do("click level3"));
			Do("click LevelPanelOff");
			Assert.False(Find("levelPanel").activeSelf);
			Do("click LevelPanelOn");
			Do("click level2");
			Assert.Equal("Level_02", Application.loadedLevelName);
		}

		[Fact]
		public void SettingsSnapTheSlidersAndSaveColourCustomThemeAndSound()
		{
			Menu();
			Do("click SettingpanelOn");
			// Slider values are truncated, not rounded, so 2.7 becomes index 2.
			Do("set colorslider 2.7");
			Assert.Equal(2, MSuperClass.ColorIndex);
			Assert.Equal(2, Script.colorslider.value);
			Assert.Equal(2, PlayerPrefs.GetInt("balloonColor"));
			// The theme slider stays locked until the custom theme toggle is on.
			Assert.Equal("Themeslider can't be set now", Do("set Themeslider 2"));
			Do("set themeOn on");
			Assert.Equal(1, PlayerPrefs.GetInt("customtheme"));
			// 2.6 also snaps down, to 2.
			Do("set Themeslider 2.6");
			Assert.Equal(2, MSuperClass.theme);
			Assert.Equal(2, Script.Themeslider.value);
			Do("set themeOn off");
			Assert.Equal(0, MSuperClass.customTheme);
			Assert.Equal(0, PlayerPrefs.GetInt("customtheme"));
			Do("set sounOnOffSwitch off");
			Assert.False(MSuperClass.soundOn);
			// The key check shows a 0 was actually written, not just read as a default.
			Assert.True(PlayerPrefs.HasKey("soundNoOff"));
			Assert.Equal(0, PlayerPrefs.GetInt("soundNoOff"));
			Do("click SettingpanelOff");
			Assert.False(Find("Settingpanel").activeSelf);
		}

		[Fact]
		public void HelpPanelOpensAndCloses()
		{
			Menu();
			Do("click HelpPanelOn");
			Assert.True(Find("helpPanel").activeSelf);
			Do("click HelpPanelOff");
			Assert.False(Find("helpPanel").activeSelf);
		}

		[Fact]
		public void ResetStoresLevelOneAndNoScore()
		{
			PlayerPrefs.SetInt("Levels", 5);
			PlayerPrefs.SetInt("gameScore", 300);
			Menu();
			// Reset saves level 1 and a score of 0, and also updates the in-memory copies.
			Do("click resetGame");
			Assert.Equal(1, PlayerPrefs.GetInt("Levels"));
			Assert.Equal(0, PlayerPrefs.GetInt("gameScore"));
			Assert.Equal(1, MSuperClass.levelToOpen);
			Assert.Equal(0, MSuperClass.gameScore);
		}

		[Fact]
		public void BuyOpensTheStorePage()
		{
			Menu();
			// Buying logs an OpenURL call for the store page.
			Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.apps.balloon", Output(() => Do("click BuyGame")));
		}

		[Fact]
		public void ExitQuitsAndTheNextLaunchSeesWhatWasSaved()
		{
			Menu();
			Do("click SettingpanelOn");
			Do("set colorslider 3");
			Do("click ExitGame");
			Assert.True(EngineHost.quit);
			// Relaunch resets static state but keeps the prefs file, which only the base
			// constructor deletes, so the next start reads index 3.
			Relaunch();
			Load("Level_menu");
			Assert.Equal(3, MSuperClass.ColorIndex);
		}

		[Fact]
		public void BannerShowsAtTheBottomAndItsLoaderOutlivesTheMenu()
		{
			// The banner is requested when the menu loads.
			Assert.Contains("banner YOUR_AD_UNIT_ID shown at Bottom", Output(() => Load("Level_menu")));
			Wait(3);
			Do("click playGame");
			// The ad loader's object is still present after play loads a level.
			Assert.Contains(EngineHost.Objects, go => go.GetComponent<AdsLoader>() != null);
		}

		[Fact]
		public void ColourWindowPicksOneOfTenColoursAndCloses()
		{
			Menu();
			Do("click openOption");
			// The window opens showing the current colour, which is red at index 0.
			Assert.Contains("Balloon Color : red", EngineHost.GuiDrawn);
			// A tap at (300, 440) picks index 8, which is yellow, and the label follows.
			Do("tap 300 440");
			Assert.Equal(8, MSuperClass.ColorIndex);
			Assert.Equal(Color.yellow, MSuperClass.BallonColor);
			Assert.Contains("Balloon Color : yellow", EngineHost.GuiDrawn);
			// A tap at (370, 450) closes the window, so nothing more is drawn.
			Do("tap 370 450");
			Assert.Empty(EngineHost.GuiDrawn);
			Relaunch();
			// A saved index of 4 shows green when the window next opens.
			PlayerPrefs.SetInt("balloonColor", 4);
			Menu();
			Do("click openOption");
			Assert.Contains("Balloon Color : green", EngineHost.GuiDrawn);
		}
	}
}
