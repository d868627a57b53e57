// Stand-in for the Unity engine: the host's part. Unity itself loads scenes, runs the frame loop and
// feeds the input; here the start and the tests do it through these calls, the only members of the
// stand-in that Unity lacks: register a scene builder, run a frame or N seconds, tap an object,
// swipe, touch the screen, press a key, click a GUI label.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float at, rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		// Goes up whenever an object or component is created, destroyed, switched on or off, or moved to another parent.
		internal static int version;
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<string> sceneOrder = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string sceneName = "", pendingScene, guiClick;
		internal static readonly List<string> guiLabels = new List<string>();
		static int building;
		static readonly List<Component> waking = new List<Component>();
		static GameObject pressed;
		static readonly HashSet<string> reported = new HashSet<string>();

		/// <summary>Where the engine's lines go: scene loads, Debug.Log, opened URLs, script exceptions.</summary>
		public static Action<string> Output = Console.WriteLine;
		internal static void Print(string line) { if (Output != null) Output(line); }

		/// <summary>Adds a scene to the build, in order, with the code that creates its objects.</summary>
		public static void RegisterScene(string name, Action build)
		{
			if (!sceneOrder.Contains(name)) sceneOrder.Add(name);
			builders[name] = build;
		}

		/// <summary>Ends the session: every object goes, the clock and input start again and the saved preferences are read again from their file.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) { go.destroyed = true; }
			objects.Clear(); pendingDestroy.Clear(); invokes.Clear(); coroutines.Clear(); waking.Clear(); reported.Clear();
			building = 0; sceneName = ""; pendingScene = null; guiClick = null; pressed = null;
			Time.time = 0; Time.deltaTime = 0; Time.realtimeSinceStartup = 0; Time.levelLoadTime = 0; Time.frameCount = 0; Time.timeScale = 1;
			Input.touches = new Touch[0]; Input.down.Clear();
			Random.rng = new System.Random(0);
			PlayerPrefs.Reload();
			Physics.Reset();
		}

		/// <summary>Loads a scene at once, as when the player starts.</summary>
		public static void LoadScene(string name) { pendingScene = name; LoadPending(); }

		public static void Frame()
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = Time.fixedDeltaTime;
			Time.realtimeSinceStartup += Time.fixedDeltaTime;
			// Every frame lasts fixedDeltaTime times timeScale, and physics takes exactly one step
			// of that length. In Unity, frame time varies and physics may step zero or several
			// times in a frame.
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (MonoBehaviour b in Behaviours())
				if (b.awoken && !b.started && b.isActiveAndEnabled) { b.started = true; RunStart(b); }
			if (Time.deltaTime > 0) Physics.Step(Time.deltaTime);
			Each("Update");
			foreach (Invocation inv in invokes.Where(i => i.at <= Time.time).ToList())
			{
				if (!inv.target.Alive) { invokes.Remove(inv); continue; }
				if (inv.rate > 0) inv.at += inv.rate; else invokes.Remove(inv);
				Call(inv.target, inv.method);
			}
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.frame == Time.frameCount) continue;
				if (co.waitFor != null && !co.waitFor.done) continue;
				if (co.waitUntil > Time.time) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c is Animation a && a.enabled) a.Advance(Time.deltaTime);
					else if (c is AudioSource s) s.Advance(Time.unscaledDeltaTime);
				}
			}
			Each("LateUpdate");
			guiLabels.Clear();
			Each("OnGUI");
			EndFrame();
		}

		/// <summary>Runs frames for that many seconds of real time (the game clock may be paused meanwhile).</summary>
		public static void Run(float seconds)
		{
			int n = Mathf.Max(1, Mathf.RoundToInt(seconds / Time.fixedDeltaTime));
			for (int i = 0; i < n; i++) Frame();
		}

		/// <summary>A finger on the object: OnMouseOver and OnMouseDown in one frame, OnMouseUp, OnMouseUpAsButton and OnMouseExit in the next.</summary>
		public static bool Tap(string name)
		{
			GameObject go = GameObject.Find(name);
			if (go == null) { Print("No active object named " + name); return false; }
			return Tap(go);
		}
		public static bool Tap(GameObject go)
		{
			Collider col = go.GetComponent<Collider>();
			if (col == null || !col.enabled) { Print(go.name + " has no collider to tap"); return false; }
			// The mouse messages go straight to this object's scripts with no raycast, so an
			// object hidden behind another still gets them; Unity sends them only to the collider
			// under the pointer.
			pressed = go;
			Input.mouseDown = true;
			Frame();
			Input.mouseDown = false; Input.mouseUp = true;
			Frame();
			Input.mouseUp = false;
			return true;
		}

		/// <summary>A finger drawn across the screen's middle: Began, Moved, Ended, over three frames.</summary>
		public static void Swipe(string direction)
		{
			Vector2 mid = new Vector2(Screen.width / 2, Screen.height / 2), d;
			switch (direction)
			{
				case "up": d = new Vector2(0, 200); break;
				case "down": d = new Vector2(0, -200); break;
				case "left": d = new Vector2(-200, 0); break;
				case "right": d = new Vector2(200, 0); break;
				default: Print("Swipe up, down, left or right"); return;
			}
			Touches(new[] { mid, mid + d / 2, mid + d }, new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended });
		}

		/// <summary>A touch at one screen point: Began, then Ended in the next frame.</summary>
		public static void Touch(Vector2 screenPoint)
		{
			Touches(new[] { screenPoint, screenPoint }, new[] { TouchPhase.Began, TouchPhase.Ended });
		}

		static void Touches(Vector2[] points, TouchPhase[] phases)
		{
			for (int i = 0; i < points.Length; i++)
			{
				Input.touches = new[] { new Touch { position = points[i], phase = phases[i], deltaPosition = i > 0 ? points[i] - points[i - 1] : Vector2.zero } };
				Input.mousePosition = points[i];
				Frame();
			}
			Input.touches = new Touch[0];
		}

		/// <summary>The key reads as pressed down for one frame.</summary>
		public static void PressKey(KeyCode key)
		{
			Input.down.Add(key);
			Frame();
			Input.down.Remove(key);
		}

		/// <summary>Clicks the GUI button with that label in the next frame; false when no such button was shown.</summary>
		public static bool ClickGUI(string label)
		{
			guiClick = label;
			Frame();
			bool clicked = guiClick == null;
			guiClick = null;
			if (!clicked) Print("No GUI button labelled " + label);
			return clicked;
		}

		// ---- the engine's own work ----

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.Alive && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour b && b.Alive) yield return b;
		}

		static void Each(string message)
		{
			if (message == "Update" && pressed != null) Mouse();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.isActiveAndEnabled) Call(b, message);
		}

		static void Mouse()
		{
			GameObject go = pressed;
			if (Input.mouseDown) { Send(go, "OnMouseOver"); Send(go, "OnMouseDown"); }
			else if (Input.mouseUp) { Send(go, "OnMouseUp"); Send(go, "OnMouseUpAsButton"); Send(go, "OnMouseExit"); pressed = null; }
		}

		static void RunStart(MonoBehaviour b)
		{
			object r = Call(b, "Start");
			if (r is IEnumerator e) b.StartCoroutine(e);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static MethodInfo Method(Type t, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((t, name), out m)) return m;
			for (Type k = t; k != null && k != typeof(MonoBehaviour) && m == null; k = k.BaseType)
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			methods[(t, name)] = m;
			return m;
		}

		/// <summary>Calls the script's method of that name, if it has one; an exception is printed and the frame goes on, as in the engine.</summary>
		internal static object Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return null;
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { args.Length > 0 ? args[0] : null });
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				string line = inner.GetType().Name + ": " + inner.Message + " in " + b.GetType().Name + "." + name + FirstFrame(inner);
				// Each distinct exception line is printed once per session, while Unity logs every
				// occurrence.
				if (reported.Add(line)) Print(line);
				return null;
			}
		}
		static string FirstFrame(Exception e)
		{
			string trace = e.StackTrace ?? "";
			string first = trace.Split('\n').FirstOrDefault(l => l.Contains(" at ")) ?? "";
			return first.Length > 0 ? " (" + first.Trim() + ")" : "";
		}

		internal static void Send(GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && b.Alive) Call(b, message, args);
		}

		internal static void Step(Coroutine co)
		{
			co.frame = Time.frameCount;
			co.waitUntil = -1; co.waitFor = null;
			while (true)
			{
				if (co.done || co.stack.Count == 0 || !co.owner.Alive || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					string line = e.GetType().Name + ": " + e.Message + " in a coroutine of " + co.owner.GetType().Name + FirstFrame(e);
					if (reported.Add(line)) Print(line);
					co.done = true; return;
				}
				if (!more) { co.stack.Pop(); continue; }
				object cur = top.Current;
				if (cur is IEnumerator inner) { co.stack.Push(inner); continue; }
				if (cur is Coroutine other) { co.waitFor = other; return; }
				if (cur is WaitForSeconds w) { co.waitUntil = Time.time + w.seconds; return; }
				// Any other yielded value, WaitForEndOfFrame and WaitForFixedUpdate included,
				// resumes the coroutine in the next frame here, unlike Unity.
				return;
			}
		}

		// ---- creation, activation and destruction ----

		internal static void Added(Component c)
		{
			version++;
			if (building > 0) { waking.Add(c); return; }
			if (c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (!c.Alive) return;
			if (c is MonoBehaviour b)
			{
				if (b.awoken) return;
				b.awoken = true;
				Call(b, "Awake");
				if (b.enabled && b.Alive) Call(b, "OnEnable");
			}
			else if (c is AudioSource s && s.enabled) s.Awoken();
			else if (c is Animation a && a.enabled) a.Awoken();
		}

		static void FlushWaking()
		{
			var list = waking.ToList();
			waking.Clear();
			foreach (Component c in list) if (c.gameObject.activeInHierarchy) Wake(c);
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			version++;
			// Deactivating an object calls no OnDisable here, unlike Unity.
			if (!active) return;
			foreach (Transform t in Subtree(go.transform))
				foreach (Component c in t.gameObject.components.ToArray())
				{
					if (c is MonoBehaviour b && b.awoken) { if (b.enabled) Call(b, "OnEnable"); }
					else if (building == 0) Wake(c);
				}
		}

		static IEnumerable<Transform> Subtree(Transform t)
		{
			yield return t;
			foreach (Transform c in t.children.ToList())
				if (c.gameObject.activeSelf) foreach (Transform d in Subtree(c)) yield return d;
		}

		internal static void EnabledChanged(Behaviour b, bool enabled)
		{
			if (enabled && b is MonoBehaviour m && m.awoken) Call(m, "OnEnable");
		}

		internal static void DestroyNow(Object obj)
		{
			version++;
			pendingDestroy.Remove(obj);
			// Destroying calls neither OnDisable nor OnDestroy here, unlike Unity.
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform t in go.transform.Hierarchy().Reverse())
				{
					foreach (Component c in t.gameObject.components) c.destroyed = true;
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void EndFrame()
		{
			foreach (Object o in pendingDestroy.Where(o => o.destroyAt <= Time.time).ToList()) DestroyNow(o);
			if (pendingScene != null) LoadPending();
		}

		static void LoadPending()
		{
			string name = pendingScene;
			pendingScene = null;
			Action build;
			if (!builders.TryGetValue(name, out build)) { Print("Scene '" + name + "' couldn't be loaded: it is not in the build"); return; }
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) DestroyNow(go);
			invokes.RemoveAll(i => !i.target.Alive);
			coroutines.RemoveAll(c => !c.owner.Alive);
			sceneName = name;
			Time.levelLoadTime = Time.time;
			Print("Loaded scene " + name);
			var kept = objects.ToList();
			building++;
			try { build(); }
			finally { building--; }
			FlushWaking();
			int index = sceneOrder.IndexOf(name);
			// Only objects kept from before the load get OnLevelWasLoaded; Unity also sends it to
			// the new scene's objects.
			foreach (GameObject go in kept) if (go.Alive && go.activeInHierarchy) Send(go, "OnLevelWasLoaded", index);
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			building++;
			GameObject copy;
			try
			{
				copy = CloneTree(source, map);
				copy.name = source.name + "(Clone)";
				copy.transform.position = position ?? source.transform.position;
				copy.transform.rotation = rotation ?? source.transform.rotation;
				foreach (var pair in map)
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			finally { building--; }
			if (building == 0) FlushWaking();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.tag = source.tag;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform) && c.Alive) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children.ToList())
			{
				if (!child.gameObject.Alive) continue;
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.SetParent(copy.transform, false);
			}
			if (!source.activeSelf) copy.SetActive(false);
			return copy;
		}

		/// <summary>The serialized (public) fields of scripts, and all the state of the engine's own components.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool engine = from.GetType().Assembly == typeof(Host).Assembly;
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only public script fields are copied, whereas Unity also copies private
					// fields marked SerializeField. Values that are not engine objects, arrays or
					// Lists are shared by original and clone, whereas Unity gives the clone its
					// own copy of serializable classes.
					if (!engine && !f.IsPublic) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (value is AnimationState s) return new AnimationState { name = s.name, clip = s.clip, speed = s.speed, time = s.time, weight = s.weight, layer = s.layer, enabled = s.enabled, wrapMode = s.wrapMode };
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
