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
		public float fieldOfView = 60, depth, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5;
		public bool orthographic;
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
		public static Camera[] allCameras { get { return ((Camera[])FindObjectsOfType(typeof(Camera))).Where(c => c.enabled).ToArray(); } }
		/// <summary>A perspective (or orthographic) ray through the screen point, the screen being Screen.width x height.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1, aspect = (float)Screen.width / Screen.height;
			if (orthographic)
				return new Ray(transform.position + transform.right * (nx * orthographicSize * aspect) + transform.up * (ny * orthographicSize), transform.forward);
			float h = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Ray(transform.position, transform.TransformDirection(new Vector3(nx * h * aspect, ny * h, 1)));
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 l = transform.InverseTransformDirection(w - transform.position);
			float aspect = (float)Screen.width / Screen.height;
			float h = orthographic ? orthographicSize : l.z * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (Mathf.Abs(h) < 1e-6f) h = 1e-6f;
			return new Vector3((l.x / (h * aspect) + 1) * 0.5f * Screen.width, (l.y / h + 1) * 0.5f * Screen.height, l.z);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
		public static bool pause;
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
		public void Play(ulong delay) { Play(); }
		public void Pause() { paused = true; }
		public void UnPause() { paused = false; }
		public void Stop() { playing = false; paused = false; time = 0; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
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
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		public int width, height;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; name = ""; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material(Shader shader) { this.shader = shader; name = ""; }
		public Material(Material source)
		{
			name = source.name; shader = source.shader; color = source.color; mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale;
		}
		public void SetTextureOffset(string property, Vector2 offset) { if (property == "_MainTex") mainTextureOffset = offset; else offsets[property] = offset; }
		public Vector2 GetTextureOffset(string property) { return property == "_MainTex" ? mainTextureOffset : offsets.TryGetValue(property, out Vector2 v) ? v : Vector2.zero; }
		public void SetColor(string property, Color c) { if (property == "_Color") color = c; else colors[property] = c; }
		public Color GetColor(string property) { return property == "_Color" ? color : colors.TryGetValue(property, out Color c) ? c : Color.white; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = new Material[1];
		public Material material { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return mats; } set { mats = value; } }
		public Material[] sharedMaterials { get { return mats; } set { mats = value; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer
	{
		public float time = 5;
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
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
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	/// <summary>Clips by name with a length; a playing state moves on with the game time and a Once clip stops at its end.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		public bool playAutomatically = true;
		readonly List<AnimationState> states = new List<AnimationState>();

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
		public int GetClipCount() { return states.Count; }
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public bool IsPlaying(string name) { return states.Any(s => s.name == name && s.enabled); }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = State(name);
			foreach (AnimationState o in states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0; }
			if (!s.enabled) s.time = 0;
			s.enabled = true;
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }
		public AnimationState PlayQueued(string name) { Play(name); return State(name); }
		public void Blend(string name) { State(name).enabled = true; }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = State(name); s.enabled = false; s.time = 0; }
		public void Rewind(string name) { State(name).time = 0; }
		public void Sample() { }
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
		internal void Awoken() { if (playAutomatically && clip != null) Play(clip.name); }
	}

	public class ParticleSystem : Component
	{
		public struct Particle { public Vector3 position, velocity; public float lifetime, size; public Color color; }
		public bool enableEmission = true, loop = true, playOnAwake = true;
		public float emissionRate = 10, duration = 5, startLifetime = 5;
		bool playing = true;
		Particle[] particles = new Particle[0];
		public bool isPlaying { get { return playing; } }
		public int particleCount { get { return particles.Length; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void Clear() { particles = new Particle[0]; }
		public void Emit(int count) { }
		public bool IsAlive() { return playing || particles.Length > 0; }
		public bool IsAlive(bool withChildren) { return IsAlive(); }
		public int GetParticles(Particle[] into) { int n = Math.Min(into.Length, particles.Length); Array.Copy(particles, into, n); return n; }
		public void SetParticles(Particle[] ps, int count) { particles = ps.Take(count).ToArray(); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material;
	}
	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
		public TextAsset(string text) { this.text = text; name = ""; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1, range = 10;
		public Color color = Color.white;
	}
}
