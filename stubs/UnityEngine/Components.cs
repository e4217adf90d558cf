// Stand-in for the Unity engine, written for this project: the components that the scripts use,
// holding their values for the engine's side to read; sounds are written to standard output.
// Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		// The sum of the forces added.
		public Vector3 force;

		public void AddForce(Vector3 force)
		{
			this.force = this.force + force;
		}
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class GUIElement : Behaviour
	{
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material();
	}

	public class GUITexture : GUIElement
	{
		public Rect pixelInset;
	}

	public enum PlayMode { StopAll }

	public class AnimationState
	{
		public float speed = 1, normalizedTime;
	}

	public class Animation : Behaviour
	{
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		public AnimationState this[string name] { get { return states.GetValueOrDefault(name); } }
		public bool isPlaying { get { return playing != null; } }

		public void Play(string name, PlayMode mode)
		{
			playing = name;
		}

		public void Stop()
		{
			playing = null;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;

		public void Play()
		{
			Console.WriteLine("sound: " + clip.name + (loop ? " (loop)" : ""));
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name + (pitch != 1 ? " (pitch " + pitch + ")" : ""));
		}

		public void Stop()
		{
			Console.WriteLine("sound: " + clip.name + " stops");
		}
	}
}
