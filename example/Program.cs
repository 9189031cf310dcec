// The host's part of the game: it registers the scenes (Scenes.cs), loads Level_menu, runs the
// stand-in engine's frames and takes a player's commands, one a line, printing after each what the
// player would see.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		// Only marks the level as pending; nothing of the menu exists until the end of the first
		// frame that Step runs.
		Application.LoadLevel("Level_menu");
		Player.Step();
		Console.WriteLine(Player.View());
		string line;
		while (!EngineHost.quit && (line = Console.ReadLine()) != null) Console.WriteLine(Player.Command(line));
		// Quit broadcasts OnApplicationQuit and saves PlayerPrefs, so it is called here only when
		// nothing has quit yet, which keeps it to one call.
		if (!EngineHost.quit) Application.Quit();
	}
}

public static class Player
{
	const string Help = "commands: wait S | tap X Y | escape | pause | click NAME | set NAME VALUE | quit";

	/// <summary>
	/// An empty or unknown command, a missing argument (IndexOutOfRangeException) and an unreadable
	/// number (FormatException) all answer with Help. wait returns at once because Run has already
	/// run its frames: wait 1 runs 1 / 0.02 = 50 frames. Every other command that acts gets two
	/// more frames from Step.
	/// </summary>
	public static string Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case "wait":
					EngineHost.Run(Number(words[1]));
					return View();
				case "tap":
					EngineHost.Tap(Number(words[1]), Number(words[2]));
					break;
				case "escape":
					EngineHost.PressKey(KeyCode.Escape);
					break;
				case "pause":
					EngineHost.Pause();
					break;
				case "click":
					Button button = Control<Button>(words[1]);
					if (button == null) return words[1] + " can't be pressed now";
					button.onClick.Invoke();
					break;
				case "set":
					Slider slider = Control<Slider>(words[1]);
					// A name with a slider is set as a slider. For a toggle, only the word on
					// turns it on, and any other word turns it off.
					Toggle toggle = Control<Toggle>(words[1]);
					if (slider != null) slider.value = Number(words[2]);
					else if (toggle != null) toggle.isOn = words[2] == "on";
					else return words[1] + " can't be set now";
					break;
				case "quit":
					Application.Quit();
					return "bye";
				default:
					return Help;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			return Help;
		}
		Step();
		return View();
	}

	// The command's frame, and one more so that a scene it loaded has started.
	public static void Step()
	{
		EngineHost.Frame();
		EngineHost.Frame();
	}

	/// <summary>
	/// The invariant culture keeps 0.5 readable under any locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// The visible, interactable control of that name.
	static T Control<T>(string name) where T : Selectable
	{
		// Objects keep creation order, so where two objects share a name, such as MainMenu on two
		// level panels, the first one that is shown and unlocked is used.
		return EngineHost.Objects.Where(go => go.name == name && go.activeInHierarchy)
			.Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null && c.interactable);
	}

	public static string View()
	{
		var shown = EngineHost.Objects.Where(go => go.activeInHierarchy).ToList();
		StringBuilder view = new StringBuilder("== " + Application.loadedLevelName + "\n");
		foreach (Text text in shown.Select(go => go.GetComponent<Text>()).Where(t => t != null))
			view.AppendLine("  " + text.gameObject.name + ": " + text.text);
		foreach (string drawn in EngineHost.GuiDrawn) view.AppendLine("  [" + drawn + "]");
		// Scenes.Panels holds only the panels of the scene built last; destroyed panels compare
		// equal to null and are skipped.
		view.AppendLine("  panels: " + string.Join(", ", Scenes.Panels.Where(p => p != null && p.activeInHierarchy).Select(p => p.name)));
		view.AppendLine("  controls: " + string.Join(", ", shown.Select(go => go.GetComponent<Selectable>()).Where(s => s != null).Select(Describe)));
		// Objects includes inactive objects, so the balloon reads hidden when it is deactivated,
		// and gone only once it is destroyed or was never built.
		GameObject ball = EngineHost.Objects.FirstOrDefault(go => go.tag == "player");
		Vector3 at = ball == null ? Vector3.zero : ball.transform.position;
		string balloon = ball == null ? "gone" : !ball.activeSelf ? "hidden" : string.Format(CultureInfo.InvariantCulture,
			"({0:0.0}, {1:0.0})", MathF.Round(at.x, 1) + 0f, MathF.Round(at.y, 1) + 0f);
		if (Application.loadedLevelName != "Level_menu")
			view.AppendLine("  lives shown: " + shown.Count(go => go.name == "lifeIcon") + "  balloon: " + balloon);
		return view.ToString().TrimEnd();
	}

	/// <summary>
	/// For example colorslider=2, themeOn=off, or level3 (locked) for a non-interactable button.
	/// </summary>
	static string Describe(Selectable s)
	{
		string value = s is Slider slider ? "=" + slider.value.ToString(CultureInfo.InvariantCulture) : s is Toggle toggle ? (toggle.isOn ? "=on" : "=off") : "";
		return s.gameObject.name + value + (s.interactable ? "" : " (locked)");
	}
}
