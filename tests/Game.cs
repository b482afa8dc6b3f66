// Plays the game as the example host joins it: its scenes, its typed commands, fresh PlayerPrefs and statics.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
	/// <summary>
	/// Keeps the real console writer so that Dispose can restore it after the constructor redirects
	/// output into printed.
	/// </summary>
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter printed = new StringWriter();

	protected Game()
	{
		// Every test uses one temp file for PlayerPrefs and clears it on setup. Disabled
		// parallelization keeps two tests from using it at the same time.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "playerprefs-tests.txt");
		PlayerPrefs.DeleteAll();
		Engine.Reset();
		// These statics outlive a test, so each is put back to its starting value before the next
		// test runs.
		gui_gamemenu01.scoreTextValue = gui_gamemenu01.pointsTextValue = gui_gamemenu01.lastLevel = 0;
		gui_gamemenu01.scoreSwitch = true;
		gui_gamemenu01.gameMenuState = false;
		movement_player01.calibrationMatrix = default;
		Console.SetOut(printed);
	}

	public void Dispose() => Console.SetOut(console);

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines) Host.Do(line);
	}

	protected static void Level(int number)
	{
		Host.Start();
		Do("tap mainPlay", "tap playLevel0" + number);
	}

	protected static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

	protected static string Text(string name) => Find(name).GetComponent<TextMesh>().text;

	protected static Vector3 At(string name) => Find(name).transform.position;

	protected static string Scene => Application.loadedLevelName;

	/// <summary>
	/// Matches whole printed lines exactly, not substrings. Tests that look for fragments search
	/// printed.ToString() instead.
	/// </summary>
	protected bool Printed(string line) => printed.ToString().Split(Environment.NewLine).Contains(line);
}
