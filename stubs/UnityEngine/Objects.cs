// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and scripts.
// A GameObject holds a Transform and components; scripts get the engine's messages (Awake,
// OnEnable, Start, Update, ...) from Host, which plays the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		internal float destroyAt = -1;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool Alive { get { return !destroyed; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || !a.Alive, bn = b is null || !b.Alive;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Uses the short type name, giving "Cube (GameObject)"; Unity uses the full one, "Cube
		/// (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		/// <summary>Takes effect at the end of the frame, or after the delay in game time.</summary>
		public static void Destroy(Object obj, float delay)
		{
			if (obj is null || obj.destroyed) return;
			float at = Time.time + delay;
			if (obj.destroyAt < 0 || at < obj.destroyAt) obj.destroyAt = at;
			if (!Host.pendingDestroy.Contains(obj)) Host.pendingDestroy.Add(obj);
		}
		public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.kept = true;
		}

		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Host.Clone(original, position, rotation); }

		/// <summary>Active objects only, as a typed array (so `as T[]` works).</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (!go.Alive || !go.activeInHierarchy) continue;
				if (type == typeof(GameObject)) { found.Add(go); continue; }
				foreach (Component c in go.components) if (c.Alive && type.IsInstanceOfType(c)) found.Add(c);
			}
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
		public static Object FindObjectOfType(Type type) { var all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool activeSelfFlag = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
			Host.version++;
			foreach (Type t in types) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return Alive && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (value == activeSelfFlag) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			bool now = activeInHierarchy;
			if (was != now) Host.ActiveChanged(this, now);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => c.Alive && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return (T)(object)components.FirstOrDefault(c => c.Alive && c is T); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.Alive && c.GetType().Name == type); }
		public T[] GetComponents<T>() { return components.Where(c => c.Alive && c is T).Cast<T>().ToArray(); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			return transform.Hierarchy().Where(t => includeInactive || t.gameObject.activeInHierarchy)
				.SelectMany(t => t.gameObject.components).Where(c => c.Alive && type.IsInstanceOfType(c)).ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }

		public void SendMessage(string method) { Host.Send(this, method); }

		/// <summary>Active objects only; "A/B" looks B up among A's children.</summary>
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Split(new[] { '/' }, 2);
				foreach (GameObject root in Host.objects.ToArray())
				{
					if (root.name != parts[0] || root.transform.parent != null || !root.activeInHierarchy) continue;
					Transform t = root.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		/// <summary>
		/// Any tag string is accepted here, so a tag that is not defined just gives null (or an
		/// empty array below); Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool Alive { get { return !destroyed && gameObject != null && gameObject.Alive; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (value == enabledFlag) return;
				enabledFlag = value;
				if (gameObject != null && gameObject.activeInHierarchy) Host.EnabledChanged(this, value);
			}
		}
		public bool isActiveAndEnabled { get { return enabledFlag && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string method, float delay) { Host.invokes.Add(new Host.Invocation { target = this, method = method, at = Time.time + delay, rate = -1 }); }
		public void InvokeRepeating(string method, float delay, float rate) { Host.invokes.Add(new Host.Invocation { target = this, method = method, at = Time.time + delay, rate = rate }); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Host.coroutines.Add(co);
			Host.Step(co);
			return co;
		}
		public Coroutine StartCoroutine(string method) { return StartCoroutine((IEnumerator)Host.Call(this, method)); }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float waitUntil = -1;
		internal Coroutine waitFor;
		internal bool done;
		internal int frame = -1;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Vector3 localPos = Vector3.zero, scale = Vector3.one;
		Quaternion localRot = Quaternion.identity;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Host.version++;
			Vector3 wp = position; Quaternion wr = rotation;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) { position = wp; rotation = wr; }
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		internal IEnumerable<Transform> Hierarchy() { yield return this; foreach (Transform c in children.ToList()) foreach (Transform t in c.Hierarchy()) yield return t; }
		/// <summary>A child by name, or a path "a/b" down the children.</summary>
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.Alive && c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 lossyScale { get { return parentT == null ? scale : Vector3.Scale(parentT.lossyScale, scale); } }
		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// Scales the point by the product of all local scales, then applies the world rotation
		/// once. Unity applies each ancestor's scale and rotation in turn, so results differ in a
		/// rotated hierarchy with non-uniform scale: with positions at zero, a parent scaled
		/// (2,1,1) and a child turned 90 degrees about y, the child's local point (1,0,0) gives
		/// (0,0,-2) here but (0,0,-1) in Unity.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }

		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(Vector3 v, Space space) { position += space == Space.Self ? rotation * v : v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space space) { Translate(new Vector3(x, y, z), space); }
		public void Translate(Vector3 v, Transform relativeTo) { position += relativeTo != null ? relativeTo.rotation * v : v; }
		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler(euler);
			if (space == Space.Self) localRot = localRot * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(float x, float y, float z, Space space) { Rotate(new Vector3(x, y, z), space); }
		public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
		public void Rotate(Vector3 axis, float angle, Space space)
		{
			if (space == Space.Self) localRot = localRot * Quaternion.AngleAxis(angle, axis);
			else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}
		[Obsolete] public void RotateAroundLocal(Vector3 axis, float radians) { Rotate(axis, radians * Mathf.Rad2Deg, Space.Self); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 up) { LookAt(target.position, up); }
		public void LookAt(Vector3 target) { LookAt(target, Vector3.up); }
		public void LookAt(Vector3 target, Vector3 up) { if ((target - position).sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(target - position, up); }
	}
}
