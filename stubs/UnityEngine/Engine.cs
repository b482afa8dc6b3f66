// Plain stand-in for the Unity engine (not Unity's code): the frame loop that Unity runs, scenes,
// time, screen, input and stored preferences. What Unity shows or plays is printed as a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the stand-in: the scene's objects and the frame loop.</summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f, FixedStep = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Scenes by build index: each set-up creates that scene's objects.</summary>
		public static readonly List<(string name, Action setUp)> levels = new List<(string, Action)>();
		public static bool quit;
		internal static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
		internal static int pendingLevel = -1;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static float fixedClock;

		public static void Log(string line) => Console.WriteLine(line);

		/// <summary>Back to a fresh start: no scene, no input, time running.</summary>
		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			pendingLevel = -1;
			quit = false;
			fixedClock = 0;
			Time.timeScale = 1;
			Time.time = 0;
			Input.touches = new Touch[0];
			Input.acceleration = new Vector3(0, 0, -1);
		}

		public static void Frame()
		{
			StartNew();
			fixedClock += FrameTime * Time.timeScale;
			for (; Time.timeScale > 0 && fixedClock >= FixedStep - 1e-5f; fixedClock -= FixedStep)
			{
				Time.deltaTime = FixedStep;
				foreach (MonoBehaviour behaviour in Behaviours()) Send(behaviour, "FixedUpdate");
				foreach (GameObject o in objects)
				{
					Rigidbody body = o.rigidbody;
					if (body != null && !body.isKinematic) o.transform.position += body.velocity * FixedStep;
				}
			}
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours()) Send(behaviour, "Update");
			foreach (var r in routines.ToArray())
			{
				if (r.wake > Time.time) continue;
				routines.Remove(r);
				Step(r.owner, r.routine);
			}
			foreach (var d in destroys.ToArray())
			{
				if (d.due > Time.time) continue;
				destroys.Remove(d);
				if (!objects.Remove(d.obj)) continue;
				d.obj.destroyed = true;
				Log("destroyed " + d.obj.name);
			}
			if (pendingLevel >= 0) Load();
		}

		/// <summary>Start runs once, before the script's first update or contact.</summary>
		static void StartNew()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started) continue;
				behaviour.started = true;
				Send(behaviour, "Start");
			}
		}

		static MonoBehaviour[] Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

		static void Load()
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			Application.loadedLevel = pendingLevel;
			pendingLevel = -1;
			levels[Application.loadedLevel].setUp();
			Log($"scene {Application.loadedLevelName} loaded");
		}

		/// <summary>Calls the message on every script of the object, as Unity's physics and host do.</summary>
		public static void Send(GameObject target, string message, params object[] args)
		{
			StartNew();
			foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToArray()) Send(behaviour, message, args);
		}

		/// <summary>Finds the message by name; one that returns IEnumerator runs as a coroutine.</summary>
		static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || behaviour.gameObject.destroyed) return;
			try
			{
				if (method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine) Step(behaviour, routine);
			}
			catch (Exception e)
			{
				Log($"{e.GetType().Name} in {behaviour.GetType().Name}.{message}: {e.Message}");
			}
		}

		/// <summary>Runs a coroutine to its next yield; a WaitForSeconds counts scaled time.</summary>
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner.gameObject.destroyed) return;
			try
			{
				if (!routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Log($"{e.GetType().Name} in a coroutine of {owner.GetType().Name}: {e.Message}");
				return;
			}
			routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static string loadedLevelName => Engine.levels[loadedLevel].name;

		/// <summary>At the end of the frame every object is replaced by the new scene's.</summary>
		public static void LoadLevel(int index) => Engine.pendingLevel = index;

		public static void LoadLevel(string name)
		{
			int index = Engine.levels.FindIndex(level => level.name == name);
			if (index < 0) Engine.Log($"level '{name}' couldn't be loaded");
			else LoadLevel(index);
		}

		public static void Quit()
		{
			Engine.Log("quit");
			Engine.quit = true;
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape, Menu }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets what the phone feeds, frame by frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration = new Vector3(0, 0, -1);
		public static KeyCode keyUp;

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];

		public static bool GetKeyUp(KeyCode key) => key == keyUp;
	}

	/// <summary>Kept in a plain text file, "key TAB value" a line; PLAYERPREFS names another file.</summary>
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		static Dictionary<string, int> values;

		public static IReadOnlyDictionary<string, int> All => Values;

		static Dictionary<string, int> Values => values ??= File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => All.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
			Engine.Log($"saved {key} = {value}");
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
			File.Delete(path);
		}
	}
}
