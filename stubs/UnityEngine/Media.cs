/*
 * Stand-in for Unity's rendering, animation, audio and asset types (not Unity's code). Nothing is
 * drawn or heard: each keeps the state that the game sets, so the host and the tests can read it.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	/// <summary>The host builds it from a file: name and bytes.</summary>
	public class TextAsset : Object
	{
		public byte[] bytes;
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		Material own;
		/// <summary>Each renderer gets its own material the first time it is asked for.</summary>
		public Material material { get { return own ?? (own = new Material()); } }
		internal override Component Clone() { var r = (Renderer)base.Clone(); r.own = null; return r; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		/// <summary>What the game set: triggers in order, bools, and the last state played.</summary>
		public List<string> triggers = new List<string>();
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public string state;

		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public void Play(string stateName) { state = stateName; }

		internal override Component Clone()
		{
			var a = (Animator)base.Clone();
			a.triggers = new List<string>(triggers);
			a.bools = new Dictionary<string, bool>(bools);
			return a;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public AudioClip lastOneShot;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class GUI
	{
		public static Color color;
		public static int depth;
		/// <summary>Nothing is drawn: the texture and the colour it would have are kept.</summary>
		public static Texture drawnTexture;
		public static Color drawnColor;

		public static void DrawTexture(Rect position, Texture image)
		{
			drawnTexture = image;
			drawnColor = color;
		}
	}
}

/// <summary>Stand-in for Standard Assets' image effect: a behaviour whose enabled flag is all there is.</summary>
public class MotionBlur : UnityEngine.Behaviour { }

/// <summary>Stand-in for Unity's legacy particle emitter: the settings the game writes.</summary>
public class EllipsoidParticleEmitter : UnityEngine.Component
{
	public float minEnergy, maxEnergy, minEmission, maxEmission;
}

/// <summary>Stand-in for Unity's legacy particle renderer.</summary>
public class ParticleRenderer : UnityEngine.Component
{
	public float maxParticleSize;
}
