// The example host's part: what Unity's scene files would set up, built in code for the five
// scenes. Art and sound are plain placeholders: a clip is a name and a length.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Clearing first keeps a second Register from adding the scenes twice; the list order
		// gives the build indices, 0 for frontend01 up to 4 for score01, so Host's LoadLevel(0)
		// opens the front end.
		Engine.levels.Clear();
		Engine.levels.Add(("frontend01", FrontEnd));
		Engine.levels.Add(("constructionzone01", Level));
		Engine.levels.Add(("skyrise01", Level));
		Engine.levels.Add(("cave01", Level));
		Engine.levels.Add(("score01", Score));
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so whatever a set-up makes is
	/// live in the scene at once.
	/// </summary>
	static GameObject Make(string name, Vector3 position, string tag = "Untagged")
	{
		GameObject made = new GameObject(name) { tag = tag };
		made.transform.position = position;
		return made;
	}

	static GameObject Button(string name, Vector3 position, float size = 2)
	{
		GameObject button = Make(name, position);
		// A thin box facing the camera lets Physics.Raycast from a screen touch hit the button;
		// the Renderer gives the scripts a material to change and a renderer to show or hide.
		button.AddComponent<BoxCollider>().size = new Vector3(size, size, 0.1f);
		button.AddComponent<Renderer>();
		return button;
	}

	static GameObject Text(string name, Vector3 position)
	{
		GameObject text = Make(name, position);
		text.AddComponent<TextMesh>();
		return text;
	}

	/// <summary>The first clip is the one that Play() plays.</summary>
	static GameObject Animated(GameObject o, params (string name, float length)[] clips)
	{
		Animation animation = o.AddComponent<Animation>();
		foreach (var (name, length) in clips)
		{
			AnimationClip clip = new AnimationClip(name, length);
			animation.AddClip(clip, name);
			animation.clip ??= clip;
		}
		return o;
	}

	static AudioClip Clip(string name, float length = 1) => new AudioClip(name, length);

	static void FrontEnd()
	{
		Make("mainCamera", Vector3.zero, "MainCamera").AddComponent<Camera>();
		GameObject menu = Make("menu", Vector3.zero);
		// Two clips a page, an in and an out, ten in all, named like frontend_options_out01.
		Animated(menu, new[] { "main", "options", "play", "guide", "credits" }
			.SelectMany(page => new[] { ("frontend_" + page + "_in01", 1f), ("frontend_" + page + "_out01", 1f) }).ToArray());
		menu.AddComponent<AudioSource>();
		gui_frontend01 gui = menu.AddComponent<gui_frontend01>();
		string[] buttons = { "mainExit", "mainOptions", "mainPlay", "mainGuide", "mainCredits", "optionsBack", "optionsOff",
			"optionsOn", "optionsTilt", "optionsTouch", "playBack", "playLevel01", "playLevel02", "playLevel03", "guideBack",
			"guideMainNav", "guideMainInfo", "guideDyingNav", "guideDyingInfo", "guideControlsNav", "guideControlsInfo", "creditsBack" };
		// Every page is laid out at once on a grid in front of the camera, so each button can be tapped.
		for (int i = 0; i < buttons.Length; i++)
		{
			// Each name must match a public field of gui_frontend01, or GetField gives null and
			// SetValue throws. Buttons go six to a row, 3 apart: i = 7, optionsOff, lands at
			// (-4.5, 1.5, 10), and the 22 buttons fill four rows from y 4.5 down to -4.5, all
			// within the 60-degree view at 800 by 480.
			typeof(gui_frontend01).GetField(buttons[i]).SetValue(gui, Button(buttons[i], new Vector3(-7.5f + 3 * (i % 6), 4.5f - 3 * (i / 6), 10)));
		}
		gui.materialGreen = new Material("green");
		gui.materialLightGreen = new Material("lightGreen");
		gui.menuForwardAudio = Clip("menuForward", 0.5f);
		gui.menuBackAudio = Clip("menuBack", 0.5f);
		gui.menuSelectAudio = Clip("menuSelect", 0.5f);
		gui.menuMusicAudio = Clip("menuMusic", 90);
	}

	/// <summary>One set-up serves the three levels.</summary>
	static void Level()
	{
		// Starts high in the shaft, above the obstacles at height 30 and the floor at -100.
		GameObject player = Make("player", new Vector3(0, 50, 0), "player");
		player.AddComponent<BoxCollider>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<character_angel01>();
		player.AddComponent<movement_player01>();

		GameObject view = Make("playerCamera", new Vector3(0, 55, -5), "playerCamera");
		view.AddComponent<AudioSource>();
		camera_player01 follow = view.AddComponent<camera_player01>();
		follow.player = player.transform;
		// The shake animation lives on its own object, placed where the view camera starts.
		follow.playerCamera = Animated(Make("cameraShake", view.transform.position), ("camera_shake", 0.5f));
		follow.bodyImpact = new[] { Clip("bodyImpact01"), Clip("bodyImpact02") };
		follow.heavyImpact = new[] { Clip("heavyImpact01") };
		follow.rockImpact = new[] { Clip("rockImpact01") };
		follow.glassImpact = new[] { Clip("glassImpact01") };
		follow.wiresImpact = new[] { Clip("wiresImpact01") };
		follow.endLevelImpact = Clip("endLevelImpact", 2);
		follow.musicTrack = Clip("levelMusic", 120);
		camera_fx01 fx = view.AddComponent<camera_fx01>();
		fx.fadeInBlack = Animated(Make("fadeInBlack", Vector3.zero), ("fade_in_black", 1));
		fx.fadeOutWhite = Animated(Make("fadeOutWhite", Vector3.zero), ("fade_out_white", 1.5f));

		// The in-game menu is drawn by its own camera, away from the shaft.
		gui_gamemenu01 menu = Make("gameMenu", Vector3.zero, "guiCamera").AddComponent<gui_gamemenu01>();
		// Sits 1000 units along x with no rotation, so it looks along +z at the buttons 4 units
		// ahead, well away from the shaft's objects near the origin.
		menu.gameMenuCamera = Make("gameMenuCamera", new Vector3(1000, 0, 0));
		menu.gameMenuCamera.AddComponent<Camera>();
		// Size-1 buttons 2.5 apart in one row, 1.5 above the menu camera's axis.
		menu.pause = Button("pause", new Vector3(997.5f, 1.5f, 4), 1);
		menu.reset = Button("reset", new Vector3(1000, 1.5f, 4), 1);
		menu.exit = Button("exit", new Vector3(1002.5f, 1.5f, 4), 1);
		menu.scoreText = Animated(Text("scoreText", new Vector3(1000, 0, 5)), ("score_pulse", 0.3f));
		menu.pointsText = Text("pointsText", new Vector3(1000, 0, 6));
		menu.gameMenuSetupPlane = Make("gameMenuSetupPlane", new Vector3(1000, 0, 5));
		// A 100 by 100 plane just behind the buttons: Raycast keeps the nearest hit, so a touch on
		// a button hits the button and any other touch lands on the plane.
		menu.gameMenuSetupPlane.AddComponent<BoxCollider>().size = new Vector3(100, 100, 0.1f);

		// Prefabs are not live objects until they are instantiated.
		GameObject[] sections = { Make("section01", Vector3.zero), Make("section02", Vector3.zero), Make("section03", Vector3.zero) };
		// The constructor has already put the sections into the scene; taking them out leaves them
		// only as the spawner's prefabSections.
		Engine.objects.RemoveAll(o => System.Array.IndexOf(sections, o) >= 0);
		Make("shaftSpawner", new Vector3(0, 20, 0)).AddComponent<shaft_spawner01>().prefabSections = sections;

		string[] kinds = { "static", "rock", "dynamic", "glass", "metal", "wood", "wires" };
		for (int i = 0; i < kinds.Length; i++)
		{
			// Seven obstacles 2 apart, from x = -6 to 6 at height 30, each tagged with its own
			// name, such as rockObstacle.
			GameObject obstacle = Make(kinds[i] + "Obstacle", new Vector3(-6 + 2 * i, 30, 0), kinds[i] + "Obstacle");
			obstacle.AddComponent<BoxCollider>();
			// Only glass and wood get a kinematic body, which the fixed step never moves, plus a
			// break clip and the fracture script; the others have a collider alone.
			if (kinds[i] != "glass" && kinds[i] != "wood") continue;
			obstacle.AddComponent<Rigidbody>().isKinematic = true;
			Animated(obstacle, (kinds[i] + "_break", 0.8f));
			obstacle.AddComponent<obstacles_fracture01>();
		}
		// The shaft's floor, wide and flat, 150 units below the player's start.
		Make("floor", new Vector3(0, -100, 0), "shaftFloor").AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
	}

	static void Score()
	{
		// Tagged MainCamera so that Camera.main, which Host.On falls back to when there is no game
		// menu, finds it.
		Make("mainCamera", Vector3.zero, "MainCamera").AddComponent<Camera>();
		GameObject screen = Make("scoreScreen", Vector3.zero);
		screen.AddComponent<AudioSource>();
		gui_score01 gui = screen.AddComponent<gui_score01>();
		// Replay on the left and continue on the right, below the two score texts.
		gui.scoreReplay = Button("scoreReplay", new Vector3(-3, -3, 10));
		gui.scoreContinue = Button("scoreContinue", new Vector3(3, -3, 10));
		gui.scoreGui = Text("scoreGui", new Vector3(0, 2, 10));
		gui.highScoreGui = Text("highScoreGui", new Vector3(0, 0, 10));
		gui.scoreMusicAudio = Clip("scoreMusic", 60);
		gui.menuForwardAudio = Clip("menuForward", 0.5f);
		gui.menuReplayAudio = Clip("menuReplay", 1);
	}
}
