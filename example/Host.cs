// The example host's part: starts the game in frontend01 and feeds typed commands, one a line, as
// the phone (touches, tilt, keys) and the physics engine (contacts) would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Main()
	{
		Start();
		// Runs one command a line until the input ends or the game calls Application.Quit, which
		// sets Engine.quit.
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Do(line);
	}

	public static void Start()
	{
		Scenes.Register();
		// LoadLevel only marks the scene as pending; the first frame loads it at its end, and the
		// second runs Start on the new scene's scripts and then their first Update.
		Application.LoadLevel(0);
		Engine.Frame();
		Engine.Frame();
	}

	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Bad commands (missing words, numbers that don't parse, unknown key or object names) are
		// reported and skipped; any other exception is not caught here.
		try
		{
			switch (words.FirstOrDefault())
			{
				case null:
					break;
				case "tap":
					// Three frames: finger down, finger up at the same point, then no finger.
					Touches((On(words[1]), TouchPhase.Began), (On(words[1]), TouchPhase.Ended));
					break;
				case "slide":
					Touches((On(words[1]), TouchPhase.Began), (On(words[2]), TouchPhase.Moved), (On(words[2]), TouchPhase.Ended));
					break;
				case "touch":
					Vector2 at = new Vector2(Number(words[1]), Number(words[2]));
					// For example, touch 400 240 3 gives five frames: Began, Stationary,
					// Stationary, Ended, then no finger.
					Touches(Enumerable.Range(0, int.Parse(words[3])).Select(i => (at, i == 0 ? TouchPhase.Began : TouchPhase.Stationary))
						.Append((at, TouchPhase.Ended)).ToArray());
					break;
				case "tilt":
					Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
					break;
				case "key":
					// The key counts as released for one frame only; an unknown key name throws
					// ArgumentException, which the catch below reports.
					Input.keyUp = Enum.Parse<KeyCode>(words[1]);
					Engine.Frame();
					Input.keyUp = KeyCode.None;
					Engine.Frame();
					break;
				case "hit":
					GameObject player = Find("player"), obstacle = Find(words[1]);
					float speed = Number(words[2]);
					// Each side gets the other object and the opposite vertical relative velocity,
					// so both scripts see the same contact from their own side.
					Engine.Send(player, "OnCollisionEnter", new Collision { gameObject = obstacle, relativeVelocity = new Vector3(0, speed, 0) });
					Engine.Send(obstacle, "OnCollisionEnter", new Collision { gameObject = player, relativeVelocity = new Vector3(0, -speed, 0) });
					Engine.Frame();
					break;
				case "enter":
					Engine.Send(Find("player"), "OnTriggerEnter", Find(words[1]).GetComponent<Collider>());
					Engine.Frame();
					break;
				case "wait":
					// Counts unscaled frames and rounds to the nearest one: wait 0.1 runs five
					// frames, wait 0.01 runs none.
					for (float left = Number(words[1]); left > Engine.FrameTime / 2; left -= Engine.FrameTime) Engine.Frame();
					break;
				case "state":
					State();
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is KeyNotFoundException)
		{
			Console.WriteLine($"can't do '{line}': {e.Message}");
		}
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>
	/// The first live object with exactly that name; if there is none, KeyNotFoundException is
	/// thrown and Do reports it.
	/// </summary>
	static GameObject Find(string name) =>
		Engine.objects.Find(o => o.name == name) ?? throw new KeyNotFoundException($"no object named {name} in {Application.loadedLevelName}");

	/// <summary>The object's centre on the screen, seen by the camera that the scene's menu casts its rays from.</summary>
	static Vector2 On(string name)
	{
		// In a level the game menu's camera is used, since its buttons sit far from the shaft; in
		// other scenes it falls back to the camera tagged MainCamera.
		gui_gamemenu01 menu = Engine.objects.Select(o => o.GetComponent<gui_gamemenu01>()).FirstOrDefault(m => m != null);
		Camera camera = menu != null ? menu.gameMenuCamera.camera : Camera.main;
		return camera.WorldToScreenPoint(Find(name).transform.position);
	}

	/// <summary>One frame for each step of a single finger, then one with no finger down.</summary>
	static void Touches(params (Vector2 at, TouchPhase phase)[] steps)
	{
		foreach (var (at, phase) in steps)
		{
			Input.touches = new[] { new Touch { position = at, phase = phase } };
			Engine.Frame();
		}
		Input.touches = new Touch[0];
		Engine.Frame();
	}

	static void State()
	{
		Console.WriteLine($"scene {Application.loadedLevelName}, time scale {Time.timeScale}, listener volume {AudioListener.volume}");
		foreach (GameObject o in Engine.objects)
		{
			if (o.tag == "player" || o.tag == "playerCamera") Console.WriteLine($"{o.name} at {o.transform.position}");
			if (o.GetComponent<TextMesh>() is TextMesh mesh) Console.WriteLine($"{o.name} text: {mesh.text}");
		}
		foreach (var pref in PlayerPrefs.All) Console.WriteLine($"{pref.Key} = {pref.Value}");
	}
}
