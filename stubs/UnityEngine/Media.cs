// Stand-in for the Unity engine (not Unity's code): animation, audio and rendering kept as state.
// Animation moves nothing: it keeps time and fires clip events. Audio prints one line per sound
// started. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
		public string stringParameter;
	}

	public sealed class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		internal readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
		public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
	}

	public sealed class AnimationState
	{
		internal AnimationClip m_Clip;
		internal bool m_Enabled;
		public float time;
		public float speed = 1f;
		public WrapMode wrapMode;
		public float length { get { return m_Clip.length; } }
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public AnimationClip[] clips = new AnimationClip[0];
		public WrapMode wrapMode;
		[NonSerialized] Dictionary<string, AnimationState> m_States;

		Dictionary<string, AnimationState> States
		{
			get
			{
				if (m_States == null)
				{
					m_States = new Dictionary<string, AnimationState>();
					foreach (AnimationClip c in clips) Add(c);
					if (clip != null) Add(clip);
				}
				return m_States;
			}
		}

		AnimationState Add(AnimationClip c)
		{
			AnimationState s;
			if (!m_States.TryGetValue(c.name, out s))
			{
				s = new AnimationState();
				s.m_Clip = c;
				s.wrapMode = c.wrapMode;
				m_States[c.name] = s;
			}
			return s;
		}

		public AnimationState this[string name]
		{
			get { AnimationState s; return States.TryGetValue(name, out s) ? s : null; }
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState s = this[name];
			return s == null ? null : s.m_Clip;
		}

		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.m_Enabled; }

		public bool Play()
		{
			if (clip == null) return false;
			if (!States.ContainsKey(clip.name)) Add(clip);
			return Play(clip.name);
		}

		/// <summary>Plays the named clip alone, from the state's current time.</summary>
		public bool Play(string name)
		{
			AnimationState target = this[name];
			if (target == null) return false;
			foreach (AnimationState s in States.Values) s.m_Enabled = false;
			target.m_Enabled = true;
			return true;
		}
		/// <summary>
		/// Switches at once with no fade, and does nothing if the clip is already playing; Unity's
		/// CrossFade blends this clip in and the others out over 0.3 seconds by default.
		/// </summary>
		public void CrossFade(string name) { if (!IsPlaying(name)) Play(name); }

		public IEnumerator GetEnumerator() { return new List<AnimationState>(States.Values).GetEnumerator(); }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in new List<AnimationState>(States.Values))
			{
				if (!s.m_Enabled) continue;
				float before = s.time;
				s.time += dt * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				float len = s.length;
				// Only Loop and ClampForever are handled apart here, so PingPong ends like Once
				// instead of running back and forth as it does in Unity.
				if (mode == WrapMode.Loop && len > 0)
				{
					Fire(s, before, s.time);
					while (s.time >= len) { s.time -= len; Fire(s, -1e-6f, s.time); }
					while (s.time < 0) s.time += len;
				}
				else if (s.speed >= 0 && s.time >= len || s.speed < 0 && s.time <= 0)
				{
					Fire(s, before, s.speed >= 0 ? len : 0);
					if (mode == WrapMode.ClampForever) s.time = s.speed >= 0 ? len : 0;
					else { s.m_Enabled = false; s.time = 0; }
				}
				else Fire(s, before, s.time);
			}
		}

		void Fire(AnimationState s, float from, float to)
		{
			float lo = Math.Min(from, to), hi = Math.Max(from, to);
			foreach (AnimationEvent e in s.m_Clip.m_Events)
			{
				if (e.time > lo && e.time <= hi && gameObject != null)
				{
					gameObject.SendMessage(e.functionName, e.stringParameter, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		[NonSerialized] bool m_Playing;

		/// <summary>
		/// Set by Play and cleared only by Pause or Stop, so it stays true after the clip would
		/// have ended, unlike Unity, where it turns false when playback finishes.
		/// </summary>
		public bool isPlaying { get { return m_Playing; } }
		public void Play()
		{
			m_Playing = true;
			PlayOneShot(clip);
		}
		public void Pause() { m_Playing = false; }
		public void Stop() { m_Playing = false; }
		/// <summary>Prints the sound, with the volume when it is not 1.</summary>
		public void PlayOneShot(AudioClip clip)
		{
			Engine.Print("[audio] " + name + ": " + (clip == null ? "(no clip)" : clip.name) + (volume == 1f ? "" : ", volume " + volume));
		}
	}

	public sealed class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		internal bool m_Enabled = true;
		public Material material;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public class MeshRenderer : Renderer { }

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission;
	}

	public sealed class Light : Behaviour { }

	public sealed class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		/// <summary>The running camera on the object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects())
				{
					if (go.tag == "MainCamera" && Engine.IsRunning(go))
					{
						Camera c = go.GetComponent<Camera>();
						if (c != null) return c;
					}
				}
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		/// <summary>Perspective projection into pixels, y up, z the distance along the view.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = 1f / (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float z = local.z == 0 ? 1e-6f : local.z;
			float aspect = (float)Screen.width / Screen.height;
			float nx = local.x * f / aspect / z, ny = local.y * f / z;
			return new Vector3((nx * 0.5f + 0.5f) * Screen.width, (ny * 0.5f + 0.5f) * Screen.height, local.z);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 unless a caller assigns them, where Unity reports the real screen
		/// size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Gizmos
	{
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
