// A stand-in for the Unity engine, not the engine: Animator, AudioSource, AudioClip, Renderer,
// SpriteRenderer and Material. Where the host gives a writer (Host.Output), each sound started on an
// unmuted source prints "sound <clip or source name>" and each Animator.Play prints
// "animation <object name> <state>".
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		internal string state;
		internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void Play(string stateName)
		{
			state = stateName;
			if (Host.Output != null) Host.Output.WriteLine("animation " + name + " " + stateName);
		}
		public void SetBool(string parameter, bool value) { bools[parameter] = value; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public void Play() { Say(clip != null ? clip.name : name); }
		public void Pause() { }
		public void PlayOneShot(AudioClip oneShot) { Say(oneShot != null ? oneShot.name : name); }
		void Say(string sound)
		{
			if (!mute && Host.Output != null) Host.Output.WriteLine("sound " + sound);
		}
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}
}
