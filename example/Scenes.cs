// The host's scenes, built in code: what Level_menu and each Level_NN hold, with the values a scene
// would give the scripts' fields. Buttons are named after the handler they are wired to.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each builder runs from EngineHost's level load after the old scene's objects are gone. Every
/// GameObject it creates joins the scene when constructed, and the script fields are filled in
/// before the next frame gives those scripts Awake and Start.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The panels of the scene built last, in build order. Each builder clears it first, and
	/// Player.View lists the active ones.
	/// </summary>
	public static readonly List<GameObject> Panels = new List<GameObject>();
	/// <summary>
	/// Indexed by level number minus one, so Level_01 gets "80". Levels 9 to 12 fall past the end
	/// and get "-".
	/// </summary>
	static readonly string[] thresholds = { "80", "170", "290", "390", "500", "610", "730", "850" };

	public static void Register()
	{
		EngineHost.RegisterScene("Level_menu", BuildMenu);
		for (int i = 1; i <= 12; i++)
		{
			string name = "Level_" + i.ToString("00");
			// name is declared inside the loop, so each lambda keeps its own level name rather
			// than the last one.
			EngineHost.RegisterScene(name, () => BuildLevel(name));
		}
	}

	/// <summary>
	/// The parent is set before the position, so y is a world height even for a child. The child
	/// then keeps its offset and moves with the parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(0, y, 0);
		go.SetActive(active);
		return go;
	}

	static GameObject Panel(string name, GameObject parent, bool active)
	{
		GameObject panel = Make(name, parent, active);
		panel.AddComponent<Image>();
		Panels.Add(panel);
		return panel;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Button AddButton(string name, GameObject parent, UnityAction handler)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Image>();
		Button button = go.AddComponent<Button>();
		button.onClick.AddListener(handler);
		return button;
	}

	/// <summary>
	/// The value is set to the minimum before the listener is added, so building a slider never
	/// calls its handler. The listener drops the float, so the handler takes no argument.
	/// </summary>
	static Slider AddSlider(string name, GameObject parent, float min, float max, UnityAction handler)
	{
		Slider slider = Make(name, parent).AddComponent<Slider>();
		slider.minValue = min;
		slider.maxValue = max;
		slider.value = min;
		slider.onValueChanged.AddListener(v => handler());
		return slider;
	}

	/// <summary>
	/// As with sliders, the start state is set before the listener, so the handler runs only on
	/// later changes.
	/// </summary>
	static Toggle AddToggle(string name, GameObject parent, bool on, UnityAction handler)
	{
		Toggle toggle = Make(name, parent).AddComponent<Toggle>();
		toggle.isOn = on;
		toggle.onValueChanged.AddListener(v => handler());
		return toggle;
	}

	/// <summary>
	/// A named asset that is not in the scene, because only GameObjects join it.
	/// </summary>
	static T Asset<T>(string name) where T : Object, new() { return new T { name = name }; }

	static void BuildMenu()
	{
		// Drops the previous scene's panels.
		Panels.Clear();
		GameObject canvas = Make("Canvas");
		GameObject menuPanel = Panel("menuPanel", canvas, false);
		// The splash starts shown and menuPanel starts hidden, and its buttons can't be clicked
		// until menuPanel becomes active. The FateoutScreen is given menuPanel as its groupPanel.
		GameObject splash = Panel("splash", canvas, true);
		FateoutScreen fade = splash.AddComponent<FateoutScreen>();
		fade.screens = splash.GetComponent<Image>();
		fade.time = 1;
		fade.isfalse = true;
		fade.groupPanel = menuPanel;

		MenuScript menu = Make("MenuScript").AddComponent<MenuScript>();
		settingWindow window = Make("settingWindow").AddComponent<settingWindow>();
		Make("AdsLoader").AddComponent<AdsLoader>();
		AddButton("playGame", menuPanel, menu.playGame);
		AddButton("LevelPanelOn", menuPanel, menu.LevelPanelOn);
		AddButton("SettingpanelOn", menuPanel, menu.SettingpanelOn);
		AddButton("HelpPanelOn", menuPanel, menu.HelpPanelOn);
		AddButton("openOption", menuPanel, window.openOption);
		AddButton("resetGame", menuPanel, menu.resetGame);
		AddButton("BuyGame", menuPanel, menu.BuyGame);
		AddButton("ExitGame", menuPanel, menu.ExitGame);

		menu.Settingpanel = Panel("Settingpanel", canvas, false);
		menu.colorslider = AddSlider("colorslider", menu.Settingpanel, 0, 5, menu.onSlider);
		menu.Themeslider = AddSlider("Themeslider", menu.Settingpanel, 1, 3, menu.onThemeSlider);
		// Starts locked, so set Themeslider is refused until something makes the slider
		// interactable.
		menu.Themeslider.interactable = false;
		menu.balloonColor = Make("balloonColor", menu.Settingpanel).AddComponent<Image>();
		menu.themeImage = Make("themeImage", menu.Settingpanel).AddComponent<Image>();
		menu.sounOnOffSwitch = AddToggle("sounOnOffSwitch", menu.Settingpanel, true, menu.SoundOnOff);
		menu.themeOn = AddToggle("themeOn", menu.Settingpanel, false, menu.themeonOff);
		AddButton("SettingpanelOff", menu.Settingpanel, menu.SettingpanelOff);
		for (int i = 1; i <= 3; i++) menu.themeList.Add(Asset<Sprite>("theme" + i));

		menu.levelPanel = Panel("levelPanel", canvas, false);
		menu.levelPanel.AddComponent<LevelScreen>().unlock = Asset<Sprite>("unlock");
		UnityAction[] levels = { menu.level1, menu.level2, menu.level3, menu.level4, menu.level5, menu.level6,
			menu.level7, menu.level8, menu.level9, menu.level10, menu.level11, menu.level12 };
		// Buttons level1 to level12 are wired to menu.level1 to menu.level12, and all of them
		// start locked.
		for (int i = 0; i < levels.Length; i++) AddButton("level" + (i + 1), menu.levelPanel, levels[i]).interactable = false;
		AddButton("LevelPanelOff", menu.levelPanel, menu.LevelPanelOff);

		menu.helpPanel = Panel("helpPanel", canvas, false);
		Label("helpText", menu.helpPanel, "Tap below the balloon to push it up the shaft; dodge the nails, take coins, time and lives.");
		AddButton("HelpPanelOff", menu.helpPanel, menu.HelpPanelOff);
	}

	static void BuildLevel(string name)
	{
		Panels.Clear();
		// Skips the six letters of Level_, so Level_07 gives 7.
		int number = int.Parse(name.Substring(6));
		GameObject level = Make(name);
		GameObject canvas = Make("Canvas");

		GameObject burst = Make("burst");
		burst.AddComponent<AudioSource>();
		burst.AddComponent<Renderer>().material = new Material(Shader.Find("Particles/Additive"));
		burst.AddComponent<DestroyParticle>();
		// Prefabs leave the scene at once, so they run no scripts and take no part in physics;
		// only their Instantiate clones do. gm.emitter and Colliusion.emitter hold this prefab
		// burst.
		EngineHost.MakePrefab(burst);
		GameObject mousePoint = Make("mousePoint");
		EngineHost.MakePrefab(mousePoint);
		GameObject nail = Make("nail");
		nail.tag = "enemy";
		nail.AddComponent<SpriteRenderer>();
		nail.AddComponent<CircleCollider2D>().radius = 0.3f;
		nail.AddComponent<MoveNail>();
		EngineHost.MakePrefab(nail);

		// Each fixed step adds 0.3 × -9.81 × 0.02 ≈ -0.059 to the balloon's vertical speed, then
		// divides the speed by 1 + 1 × 0.02. Left alone, it settles near -2.9 units per second.
		GameObject ball = Make("balloon");
		ball.tag = "player";
		ball.AddComponent<SpriteRenderer>();
		Rigidbody2D body = ball.AddComponent<Rigidbody2D>();
		body.gravityScale = 0.3f;
		body.drag = 1;
		ball.AddComponent<CircleCollider2D>();
		ball.AddComponent<BallVelocity>().speed = 800;
		ball.AddComponent<Colliusion>().emitter = burst;

		GameObject gmObject = Make("GmScript");
		gmObject.AddComponent<AudioSource>();
		GmScript gm = gmObject.AddComponent<GmScript>();
		gm.CurrentLevel = level;
		gm.mousePoint = mousePoint;
		gm.ballref = ball;
		gm.emitter = burst;
		gm.RealtimeValue = 60;
		// Level_03 gets "290", and Level_10 gets "-".
		gm.pointNeeds = number <= thresholds.Length ? thresholds[number - 1] : "-";
		gm.extraLifeAudio = Asset<AudioClip>("extraLife");
		gm.timeOut = Asset<AudioClip>("timeOut");
		gm.popsound = Asset<AudioClip>("pop");
		gm.GameEndClip = Asset<AudioClip>("gameEnd");
		gm.bgMusic = Make("bgMusic").AddComponent<AudioSource>();
		gm.bgMusic.loop = true;
		gm.bgMusic.Play();
		gm.Leveltex = Label("Leveltex", canvas);
		gm.Score = Label("Score", canvas);
		gm.timeText = Label("timeText", canvas);
		gm.needScore = Label("needScore", canvas);
		gm.Gameover = Label("Gameover", canvas, "Game Over");
		// Three icons share the name lifeIcon, and View counts the active ones.
		for (int i = 0; i < 3; i++) gm.Images.Add(Make("lifeIcon", canvas).AddComponent<Image>());
		AddButton("CloseButton", canvas, gm.CloseButton);
		// ScreenDim and Panel start active, so the level opens with Panel's buttons shown.
		gm.ScreenDim = Panel("ScreenDim", canvas, true);
		gm.Panel = Panel("Panel", canvas, true);
		gm.ContinueButton = AddButton("ContinueButtonClick", gm.Panel, gm.ContinueButtonClick);
		gm.nextLevel = AddButton("nextLevels", gm.Panel, gm.nextLevels);
		AddButton("Restart", gm.Panel, gm.Restart);
		AddButton("MainMenu", gm.Panel, gm.MainMenu);
		AddButton("ExitGame", gm.Panel, gm.ExitGame);
		gm.needMore = Label("needMore", gm.Panel, "You need more score");

		gm.finalPanel = Panel("finalPanel", canvas, false);
		// The final panel starts hidden and fully transparent, and its text and button group start
		// hidden too.
		gm.finalPanel.GetComponent<Image>().color = new Color(0, 0, 0, 0);
		FateinScript fadeIn = gm.finalPanel.AddComponent<FateinScript>();
		fadeIn.screens = gm.finalPanel.GetComponent<Image>();
		fadeIn.text = Label("finalText", gm.finalPanel, "You finished every level!").gameObject;
		fadeIn.text.SetActive(false);
		fadeIn.button = Make("finalButtons", gm.finalPanel, false);
		ButtonClick buttons = fadeIn.button.AddComponent<ButtonClick>();
		buttons.currentLevel = level;
		// These names repeat Panel's MainMenu, Restart and ExitGame. Panel's buttons were made
		// first, so click picks them while both sets are shown.
		AddButton("MainMenu", fadeIn.button, buttons.MainMenu);
		AddButton("Restart", fadeIn.button, buttons.Restart);
		AddButton("ExitGame", fadeIn.button, buttons.ExitGame);

		// The camera sits at height 2. The spawner, made as its child at world height 8, keeps a
		// 6-unit offset and follows the camera.
		GameObject cam = Make("Main Camera", null, true, 2);
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraMove>();
		SpwanerScript spawner = Make("spawner", cam, true, 8).AddComponent<SpwanerScript>();
		spawner.minMax = new Vector2(3, 5);
		spawner.campos = cam.transform;
		spawner.nail = nail;
		spawner.woodnail = Asset<Sprite>("woodnail");
		spawner.steelnail = Asset<Sprite>("steelnail");
		spawner.slivernail = Asset<Sprite>("slivernail");

		Theme theme = Make("Theme").AddComponent<Theme>();
		theme.nails = Make("nails");
		theme.hangers = Make("hangers");
		theme.walls = Make("walls");
		theme.steelTex = Asset<Texture>("steel");
		theme.pipetex = Asset<Texture>("pipe");
		for (int i = 0; i < 4; i++)
		{
			// Wall nails sit at heights 0, 20, 40 and 60, with hangers between them at 10, 30, 50
			// and 70.
			Make("wallNail", theme.nails, true, 20 * i).AddComponent<SpriteRenderer>().sprite = Asset<Sprite>("nail");
			Make("hanger", theme.hangers, true, 20 * i + 10).AddComponent<SpriteRenderer>().sprite = Asset<Sprite>("hanger");
		}
		for (int side = -1; side <= 1; side += 2)
		{
			GameObject wall = Make("wall", theme.walls);
			// The two walls stand at x -4.5 and 4.5, centred at height 45 and scaled 100 high.
			wall.transform.position = new Vector3(4.5f * side, 45, 0);
			wall.transform.localScale = new Vector3(1, 100, 1);
			wall.AddComponent<Renderer>().material = new Material(Shader.Find("Unlit/Texture")) { mainTexture = Asset<Texture>("wood") };
			wall.AddComponent<WallTile>();
		}

		// Coins sit every 5 units from height 5 to 70, a time pickup at 37, a life at 52, and the
		// end line at 88 with a wider reach.
		for (int i = 0; i < 14; i++) Pickup<TakeCoin>("coin", 5 + 5 * i, 0.5f);
		Pickup<TakeTime>("time", 37, 0.5f);
		Pickup<NewLife>("life", 52, 0.5f);
		Pickup<EndLine>("EndLine", 88, 3);

		GameObject debug = Make("debug");
		debug.AddComponent<RectTransform>();
		debug.AddComponent<Renderer>();
		debug.AddComponent<Test>();
		debug.AddComponent<Tests>();
	}

	/// <summary>
	/// Trigger areas. EngineHost only tests pairs where one object has a Rigidbody2D, and it sends
	/// OnTriggerEnter2D once when an overlap begins. With the balloon's default radius of 0.5, a
	/// coin is reached within 1 unit of its centre.
	/// </summary>
	static void Pickup<T>(string name, float y, float radius) where T : MonoBehaviour, new()
	{
		GameObject go = Make(name, null, true, y);
		CircleCollider2D area = go.AddComponent<CircleCollider2D>();
		area.isTrigger = true;
		area.radius = radius;
		go.AddComponent<T>();
	}
}
