// Stand-in for the Unity engine (UnityEngine): cameras, audio, rendering, animation, particles and
// text assets. Nothing is drawn or heard; each keeps the state the scripts read back. Missing art is
// a blank Material, Texture or clip with a name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy) { Camera c = go.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
		/// <summary>A perspective ray through the screen point, the screen being Screen.width x height.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1, aspect = (float)Screen.width / Screen.height;
			float h = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			// The ray starts at the camera's position here, while Unity starts it on the camera's
			// near clip plane.
			return new Ray(transform.position, transform.TransformDirection(new Vector3(nx * h * aspect, ny * h, 1)));
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>Plays nothing; it keeps the clip, the flags and whether it is playing (until the clip's end unless looping, in real time).</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop, playOnAwake = true;
		public float volume = 1, pitch = 1, time, maxDistance = 500;
		bool playing, paused;
		public bool isPlaying { get { return playing && !paused; } }
		public void Play() { playing = true; paused = false; time = 0; }
		public void Pause() { paused = true; }
		public void Stop() { playing = false; paused = false; time = 0; }
		internal void Advance(float dt)
		{
			if (!isPlaying) return;
			time += dt;
			if (clip == null || time >= clip.length) { if (loop && clip != null && clip.length > 0) time %= clip.length; else Stop(); }
		}
		internal void Awoken() { if (playOnAwake && clip != null) Play(); }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader in this stub, unlike Unity, which returns null for a shader
		/// it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Material(Shader shader) { this.shader = shader; name = ""; }
		public void SetTextureOffset(string property, Vector2 offset) { if (property == "_MainTex") mainTextureOffset = offset; else offsets[property] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = new Material[1];
		public Material material { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
		public Material[] materials { get { return mats; } set { mats = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer
	{
		public float time = 5;
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public sealed class AnimationClip : Object
	{
		/// <summary>Set by the scene that holds the clip (there is no art to read it from).</summary>
		public float length = 1;
		public WrapMode wrapMode;
	}

	public sealed class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1, time, weight = 1;
		public int layer;
		public bool enabled;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public float length { get { return clip.length; } }
	}

	/// <summary>Clips by name with a length; a playing state moves on with the game time and a Once clip stops at its end.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		readonly List<AnimationState> states = new List<AnimationState>();

		/// <summary>
		/// A name with no clip gives null in Unity; here it adds and returns a one-second state of
		/// that name.
		/// </summary>
		public AnimationState this[string name] { get { return State(name); } }
		AnimationState State(string name)
		{
			AnimationState s = states.FirstOrDefault(x => x.name == name);
			if (s == null)
			{
				// A clip the scene did not list is taken as a one-second clip of that name.
				s = new AnimationState { name = name, clip = new AnimationClip { name = name } };
				states.Add(s);
			}
			return s;
		}
		public void AddClip(AnimationClip c, string name)
		{
			states.RemoveAll(x => x.name == name);
			states.Add(new AnimationState { name = name, clip = c, wrapMode = c.wrapMode });
			if (clip == null) clip = c;
		}
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public bool IsPlaying(string name) { return states.Any(s => s.name == name && s.enabled); }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		/// <summary>
		/// This stub plays a name with no clip and always returns true, unlike Unity, which plays
		/// nothing and returns false.
		/// </summary>
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = State(name);
			foreach (AnimationState o in states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0; }
			if (!s.enabled) s.time = 0;
			s.enabled = true;
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		/// <summary>
		/// The fade length is ignored: the clip starts at once and the others on its layer stop,
		/// where Unity fades over that time.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }
		public void Blend(string name) { State(name).enabled = true; }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = State(name); s.enabled = false; s.time = 0; }
		internal void Advance(float dt)
		{
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (s.time >= s.length && (mode == WrapMode.Default || mode == WrapMode.Once)) { s.enabled = false; s.time = 0; }
				else if (s.time >= s.length && (mode == WrapMode.Loop || mode == WrapMode.PingPong) && s.length > 0) s.time %= s.length;
				else if (s.time > s.length && mode == WrapMode.ClampForever) s.time = s.length;
			}
		}
		internal void Awoken() { if (clip != null) Play(clip.name); }
	}

	public class ParticleSystem : Component
	{
		public struct Particle { public Vector3 position; public float size; public Color color; }
		public bool enableEmission = true;
		bool playing = true;
		Particle[] particles = new Particle[0];
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public bool IsAlive() { return playing || particles.Length > 0; }
		public void SetParticles(Particle[] ps, int count) { particles = ps.Take(count).ToArray(); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material;
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; name = ""; }
	}
}
