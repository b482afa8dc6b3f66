// Plain stand-in for the Unity engine (not Unity's code): animation, sound, renderers and text.
// Unity shows and plays these; here each effect prints one line as it happens.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public readonly float length;

		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Named clips; playing until the clip's length has passed in scaled time.</summary>
	public class Animation : Component
	{
		public AnimationClip clip;
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		float until = -1;

		public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;

		public bool isPlaying => Time.time < until;

		public bool Play() => Run(clip, "play", clip?.name);

		public bool Play(string animation) => Run(clips.GetValueOrDefault(animation), "play", animation);

		/// <summary>
		/// Returns whether the clip was found and has no weight or fade length parameters, unlike
		/// Unity's Blend, which returns nothing.
		/// </summary>
		public bool Blend(string animation) => Run(clips.GetValueOrDefault(animation), "blend", animation);

		bool Run(AnimationClip played, string how, string animation)
		{
			if (played == null)
			{
				Engine.Log($"animation {gameObject.name}: no clip {animation}");
				return false;
			}
			until = how == "play" ? Time.time + played.length : MathF.Max(until, Time.time + played.length);
			Engine.Log($"animation {gameObject.name}: {how} {animation}");
			return true;
		}
	}

	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play() => Engine.Log($"audio {gameObject.name}: play {clip}");

		public void PlayOneShot(AudioClip clip) => Engine.Log($"audio {gameObject.name}: one-shot {clip}");
	}

	public static class AudioListener
	{
		static float level = 1;

		public static float volume
		{
			get => level;
			set { level = value; Engine.Log($"listener volume {value}"); }
		}
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		Material shownMaterial;
		bool shown = true;

		public Material material
		{
			get => shownMaterial;
			set { shownMaterial = value; Engine.Log($"material {gameObject.name}: {value}"); }
		}

		public bool enabled
		{
			get => shown;
			set { shown = value; Engine.Log($"renderer {gameObject.name}: {(value ? "shown" : "hidden")}"); }
		}
	}

	public class TextMesh : Component
	{
		string shownText = "";

		public string text
		{
			get => shownText;
			set { shownText = value; Engine.Log($"text {gameObject.name}: {value}"); }
		}
	}
}
