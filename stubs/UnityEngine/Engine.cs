// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): time, input, the
// screen, saved preferences, the application, logging and GUI buttons, and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A simulated clock: each frame is one fixed step, scaled by timeScale.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		public static int frameCount { get; internal set; }
		internal static float levelLoadTime;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, Pause, P,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, Q, R, S, T, U, V, W, X, Y, Z, Alpha0, Alpha1, Alpha2, Alpha3
	}

	/// <summary>What the host feeds in: this frame's touches, the keys pressed this frame and the mouse.</summary>
	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static bool mouseDown, mouseUp;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768 and settable, unlike Unity, where these are read-only and give the
		/// real screen size.
		/// </summary>
		public static int width = 1024, height = 768;
	}

	public static class Application
	{
		/// <summary>
		/// The working folder here, not the game's data folder that Unity gives.
		/// </summary>
		public static string dataPath { get { return Directory.GetCurrentDirectory(); } }
		public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
		public static bool isLoadingLevel { get { return Host.pendingScene != null; } }
		[Obsolete] public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		public static void OpenURL(string url) { Host.Print("OpenURL " + url); }
	}

	/// <summary>Kept in a file: PLAYERPREFS_PATH, or playerprefs.txt in the working folder. Each change is written at once.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string path;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
					}
				return values;
			}
		}
		internal static void Reload() { values = null; }
		public static void Save() { var lines = Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)).ToList(); File.WriteAllLines(path, lines); }
		/// <summary>
		/// Every set writes the whole file at once, where Unity keeps changes in memory until Save
		/// or quit.
		/// </summary>
		static void Set(string key, string value) { Values[key] = value; Save(); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int fallback) { string v; int i; return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : fallback; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string fallback) { string v; return Values.TryGetValue(key, out v) ? v : fallback; }
	}

	public static class Resources
	{
		/// <summary>Every live object of the type, active or not.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			var found = Host.objects.Where(g => g.Alive).SelectMany(g => type == typeof(GameObject) ? new Object[] { g } : g.components.Where(c => c.Alive && type.IsInstanceOfType(c)).ToArray()).ToList();
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	/// <summary>Nothing is drawn: a button returns true in the frame the host clicks its label.</summary>
	public static class GUI
	{
		public static bool Button(Rect r, string label)
		{
			Host.guiLabels.Add(label);
			if (Host.guiClick != label) return false;
			Host.guiClick = null;
			return true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Host.sceneName, buildIndex = Host.sceneOrder.IndexOf(Host.sceneName) }; }
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadScene(string name) { Host.pendingScene = name; }
	}
}
