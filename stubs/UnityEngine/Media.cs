// Stand-in for Unity's animation, sprite and audio components: they keep their state; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Keeps the parameters only; a trigger reads as a bool that stays set.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetTrigger(string name) => parameters[name] = true;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
	}

	public class Sprite : Object { }

	public class Material : Object { }

	public class SpriteRenderer : Component
	{
		public Material material;
		public Sprite sprite;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		/// <summary>The speaker is not here: the clip's name is printed.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("Sound: " + clip.name);
	}
}
