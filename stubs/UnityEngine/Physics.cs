// Stand-in for the Unity engine (UnityEngine): colliders, rigidbodies, rays and contacts. Boxes are
// taken as their world-aligned bounds and spheres as spheres; bodies fall under gravity, rest on
// the colliders they land on, and newly overlapping pairs get OnTriggerEnter or OnCollisionEnter.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		public virtual Bounds bounds { get { return Box(Vector3.zero, Vector3.one); } }
		protected Bounds Box(Vector3 center, Vector3 size)
		{
			Vector3 s = transform.lossyScale, e = Vector3.Scale(size, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z))) * 0.5f;
			Quaternion q = transform.rotation;
			Vector3 ax = q * Vector3.right, ay = q * Vector3.up, az = q * Vector3.forward, w = Vector3.zero;
			for (int i = 0; i < 3; i++) w[i] = Mathf.Abs(ax[i]) * e.x + Mathf.Abs(ay[i]) * e.y + Mathf.Abs(az[i]) * e.z;
			return new Bounds(transform.TransformPoint(center), w * 2);
		}
		internal bool Live { get { return enabled && Alive && gameObject.activeInHierarchy; } }
		public Vector3 ClosestPointOnBounds(Vector3 p) { Bounds b = bounds; return Vector3.Min(Vector3.Max(p, b.min), b.max); }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		public override Bounds bounds { get { return Box(center, size); } }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
		public override Bounds bounds { get { float r = WorldRadius * 2; return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r)); } }
	}

	/// <summary>
	/// Has only Force and Impulse; Unity's enum also has Acceleration and VelocityChange.
	/// </summary>
	public enum ForceMode { Force = 0, Impulse = 1 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1, drag;
		public bool useGravity = true, isKinematic, freezeRotation;
		bool sleeping;
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode)
		{
			sleeping = false;
			// Velocity changes at once here; in Unity the force is applied at the next physics
			// step, so velocity read right after AddForce is still the old value.
			velocity += mode == ForceMode.Force ? f / mass * Time.fixedDeltaTime : f / mass;
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 f) { AddForce(transform.rotation * f, ForceMode.Force); }
		public void AddRelativeForce(Vector3 f, ForceMode mode) { AddForce(transform.rotation * f, mode); }
		public void Sleep() { sleeping = true; velocity = Vector3.zero; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }
		internal bool Moves { get { return !isKinematic && !sleeping; } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
		// As in the engine: the body's object when the collider hit belongs to a rigidbody.
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(origin, direction, out h, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity); }
		/// <summary>The nearest live collider along the ray, within the distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = Mathf.Infinity };
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			foreach (Collider c in Colliders())
			{
				float t; Vector3 n;
				if (!Intersect(c, origin, d, out t, out n) || t > distance || t >= hit.distance) continue;
				hit = new RaycastHit { collider = c, distance = t, point = origin + d * t, normal = n };
			}
			return hit.collider != null;
		}

		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static (Collider, Collider) Key(Collider a, Collider b) { return a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a); }

		static List<Collider> active = new List<Collider>();
		static int activeVersion = -1;
		/// <summary>The enabled colliders of active objects; the list of active ones is kept until an object or component comes, goes or is switched.</summary>
		internal static List<Collider> Colliders()
		{
			if (activeVersion != Host.version)
			{
				active = new List<Collider>();
				foreach (GameObject go in Host.objects)
					if (go.Alive && go.activeInHierarchy)
						foreach (Component c in go.components) if (c is Collider col && col.Alive) active.Add(col);
				activeVersion = Host.version;
			}
			return active.Where(c => c.enabled && c.Alive).ToList();
		}

		static bool Intersect(Collider c, Vector3 o, Vector3 d, out float t, out Vector3 n)
		{
			t = 0; n = Vector3.zero;
			if (c is SphereCollider s)
			{
				Vector3 center = s.transform.TransformPoint(s.center), oc = o - center;
				float r = s.WorldRadius, b = Vector3.Dot(oc, d), q = oc.sqrMagnitude - r * r, disc = b * b - q;
				if (disc < 0) return false;
				float sq = Mathf.Sqrt(disc);
				t = -b - sq;
				if (t < 0) t = -b + sq;
				// A ray that starts inside (or on) a collider does not hit it, as in the engine.
				if (t < 0 || q <= 0) return false;
				n = (o + d * t - center).normalized;
				return true;
			}
			Bounds bb = c.bounds;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f) { if (o[i] < bb.min[i] || o[i] > bb.max[i]) return false; continue; }
				float t1 = (bb.min[i] - o[i]) / d[i], t2 = (bb.max[i] - o[i]) / d[i];
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
				if (t1 > tmin) { tmin = t1; axis = i; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (tmax < 0 || tmin <= 0) return false;
			t = tmin;
			n[axis] = -Mathf.Sign(d[axis]);
			return true;
		}

		static bool Overlap(Collider a, Collider b)
		{
			if (a is SphereCollider sa && b is SphereCollider sb)
				return (sa.transform.TransformPoint(sa.center) - sb.transform.TransformPoint(sb.center)).magnitude <= sa.WorldRadius + sb.WorldRadius;
			if (a is SphereCollider || b is SphereCollider)
			{
				SphereCollider s = (a as SphereCollider) ?? (SphereCollider)b;
				Collider box = s == a ? b : a;
				Vector3 p = s.transform.TransformPoint(s.center);
				return (box.ClosestPointOnBounds(p) - p).magnitude <= s.WorldRadius;
			}
			return a.bounds.Intersects(b.bounds);
		}

		/// <summary>One fixed step: bodies move and land, then new overlaps send their messages.</summary>
		internal static void Step(float dt)
		{
			List<Collider> all = Colliders();
			Rigidbody[] bodyOf = all.Select(c => c.attachedRigidbody).ToArray();
			var bodies = new List<Rigidbody>();
			foreach (GameObject go in Host.objects.ToArray())
				if (go.Alive && go.activeInHierarchy) { Rigidbody r = go.GetComponent<Rigidbody>(); if (r != null) bodies.Add(r); }
			foreach (Rigidbody rb in bodies)
			{
				if (!rb.Moves) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				if (rb.drag > 0) rb.velocity *= Mathf.Clamp01(1 - rb.drag * dt);
				if (rb.velocity == Vector3.zero) continue;
				List<Collider> own = all.Where((c, i) => !c.isTrigger && (object)bodyOf[i] == rb).ToList();
				float bottomBefore = own.Count > 0 ? own.Min(c => c.bounds.min.y) : 0;
				rb.transform.position += rb.velocity * dt;
				// Rising bodies, and sideways motion, pass straight through other colliders; only
				// a falling body is stopped, on a top face. Unity blocks solid colliders from
				// every side.
				if (rb.velocity.y > 0 || own.Count == 0) continue;
				// A falling body that ends the step inside a solid collider it was above rests on its top.
				for (int i = 0; i < all.Count; i++)
				{
					Collider other = all[i];
					if (other.isTrigger || (object)bodyOf[i] == rb) continue;
					float top = other.bounds.max.y;
					if (bottomBefore < top - 0.05f) continue;
					if (!own.Any(c => Overlap(c, other))) continue;
					float bottom = own.Min(c => c.bounds.min.y);
					rb.transform.position += new Vector3(0, top - bottom, 0);
					rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
				}
			}
			all = all.Where(c => c.Live).ToList();
			bodyOf = all.Select(c => c.attachedRigidbody).ToArray();
			Bounds[] box = all.Select(c => c.bounds).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				// A pair counts once either collider has any rigidbody, so a kinematic body
				// against a collider with no body gets OnCollisionEnter here, which Unity does not
				// report.
				if (bodyOf[i] is null) continue;
				for (int j = 0; j < all.Count; j++)
				{
					if (i == j || (object)bodyOf[i] == bodyOf[j] || !box[i].Intersects(box[j])) continue;
					var key = Key(all[i], all[j]);
					if (now.Contains(key)) continue;
					if (Overlap(all[i], all[j])) now.Add(key);
				}
			}
			// Only the Enter messages are sent; unlike Unity, no OnTriggerStay, OnTriggerExit,
			// OnCollisionStay or OnCollisionExit ever comes.
			var before = contacts;
			contacts = now;
			foreach (var pair in now)
			{
				if (before.Contains(pair)) continue;
				Collider a = pair.Item1, b = pair.Item2;
				if (!a.Live || !b.Live) continue;
				if (a.isTrigger || b.isTrigger) { SendBoth(a, "OnTriggerEnter", b); SendBoth(b, "OnTriggerEnter", a); }
				else { SendBoth(a, "OnCollisionEnter", Contact(a, b)); SendBoth(b, "OnCollisionEnter", Contact(b, a)); }
			}
		}

		static Collision Contact(Collider self, Collider other)
		{
			Vector3 p = other.ClosestPointOnBounds(self.bounds.center);
			Vector3 n = (self.bounds.center - p).normalized;
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = p, normal = n, thisCollider = self, otherCollider = other } } };
		}

		static void SendBoth(Collider self, string message, object arg)
		{
			Host.Send(self.gameObject, message, arg);
			Rigidbody r = self.attachedRigidbody;
			if (r != null && r.gameObject != self.gameObject) Host.Send(r.gameObject, message, arg);
		}

		internal static void Reset() { contacts.Clear(); }
	}
}
