using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
	// Each test starts as a first launch with nothing saved, and loads the example's scenes.
	public abstract class Play
	{
		static Play() { Scenes.Register(); }

		protected Play()
		{
			File.Delete(EngineHost.PlayerPrefsFile);
			Relaunch();
		}

		protected static void Relaunch()
		{
			EngineHost.Reset();
			MSuperClass.isSplashScreen = true;
			MSuperClass.BallonColor = Color.red;
			MSuperClass.ColorIndex = 0;
			MSuperClass.soundOn = true;
			MSuperClass.levelToOpen = 1;
			MSuperClass.gameScore = 0;
			MSuperClass.theme = 1;
			MSuperClass.customTheme = 0;
			MSuperClass.currentLevel = "Level_01";
		}

		// Loads a scene and starts it; in a level the spawner is switched off unless nails are wanted.
		protected static void Load(string scene, bool nails = false)
		{
			Application.LoadLevel(scene);
			EngineHost.Frame();
			if (scene != "Level_menu") Find("spawner").SetActive(nails);
			EngineHost.Frame();
		}

		protected static void Menu()
		{
			Load("Level_menu");
			Wait(3);
		}

		protected static string Do(string command) { return Player.Command(command); }
		protected static void Wait(float seconds) { EngineHost.Run(seconds); }
		protected static GameObject Find(string name) { return EngineHost.Objects.First(go => go.name == name); }
		protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }
		protected static int LivesShown() { return EngineHost.Objects.Count(go => go.name == "lifeIcon" && go.activeSelf); }
		protected static GmScript Gm { get { return GmScript.instance; } }
		protected static GameObject Ball { get { return Gm.ballref; } }

		// The balloon is put where a pickup, the finish line or a nail is, for one command's frames.
		protected static void Touch(string name)
		{
			Ball.transform.position = Find(name).transform.position;
			Player.Step();
		}

		protected static void Hit()
		{
			Object.Instantiate(Find("spawner").GetComponent<SpwanerScript>().nail, Ball.transform.position, Quaternion.identity);
			Player.Step();
		}

		protected static string Output(System.Action action)
		{
			TextWriter console = System.Console.Out;
			StringWriter printed = new StringWriter();
			System.Console.SetOut(printed);
			try { action(); }
			finally { System.Console.SetOut(console); }
			return printed.ToString();
		}
	}
}
