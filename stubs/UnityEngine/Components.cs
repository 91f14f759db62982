// Stand-in for the Unity engine (Unity 4 API), not Unity's code: orthographic cameras, legacy
// animation states whose time runs at their speed, and the data-holding components (audio,
// lights, particles, text, sprites) that keep what the scripts set and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float depth;
		public float aspect { get { return Screen.width / (float)Screen.height; } }

		/// <summary>
		/// Always orthographic, whatever the orthographic field holds; Unity projects in
		/// perspective when it is false.
		/// </summary>
		Vector3 Offset(Vector3 screen)
		{
			float h = orthographicSize * 2f;
			return new Vector3((screen.x / Screen.width - 0.5f) * h * aspect, (screen.y / Screen.height - 0.5f) * h, screen.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 o = Offset(position);
			return new Ray(transform.position + transform.rotation * new Vector3(o.x, o.y, 0), transform.forward);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * Offset(position); }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = orthographicSize * 2f;
			return new Vector3((local.x / (h * aspect) + 0.5f) * Screen.width, (local.y / h + 0.5f) * Screen.height, local.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public float pitch = 1f, volume = 1f;
		[NonSerialized] public bool isPlaying;
		// Stand-in record of the clips PlayOneShot was asked to play.
		[NonSerialized] public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(clip); }
	}

	public class Light : Behaviour
	{
		public float intensity = 1f, range = 10f;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10f;
		public bool enableEmission = true;
		public Color startColor = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	public class Texture2D : Object { }

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public float speed = 1f;
		public float length = 1f;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		[NonSerialized] internal bool autoPlayed;
		[NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// Any name gets a state, so Play(name) always returns true; Unity's indexer gives null for
		/// a missing clip, and Play returns false.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					s = new AnimationState { name = name };
					states[name] = s;
				}
				return s;
			}
		}

		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.playing) return true; return false; } }

		public bool Play()
		{
			if (clip == null) return false;
			return Play(clip.name);
		}

		public bool Play(string name)
		{
			foreach (AnimationState s in states.Values)
				if (s.name != name) Stop(s);
			AnimationState state = this[name];
			if (!state.playing) state.time = 0;
			state.playing = true;
			return true;
		}

		/// <summary>
		/// Switches at once, where Unity blends over a fade time.
		/// </summary>
		public void CrossFade(string name) { Play(name); }

		public void Stop() { foreach (AnimationState s in states.Values) Stop(s); }

		static void Stop(AnimationState s)
		{
			s.playing = false;
			s.time = 0;
		}

		/// <summary>
		/// Time only grows here; in Unity a state wraps or stops at its length.
		/// </summary>
		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states.Values)
				if (s.playing) s.time += s.speed * deltaTime;
		}
	}

	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value) { floats[name] = value; }

		public float GetFloat(string name)
		{
			float v;
			return floats.TryGetValue(name, out v) ? v : 0f;
		}
	}
}
