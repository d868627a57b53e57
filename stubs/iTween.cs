// Stand-in for the iTween path and tween plug-in: the three calls the game makes. PointOnPath walks
// the path through the transforms' positions; RotateAdd turns an object by the given degrees over
// time; DrawPath draws nothing.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 amount, done;
	float speed, duration;

	/// <summary>The point at that fraction (0 to 1) of the way along the path, by length.</summary>
	public static Vector3 PointOnPath(List<Transform> path, float percent)
	{
		if (path.Count == 1) return path[0].position;
		float total = 0;
		for (int i = 1; i < path.Count; i++) total += Vector3.Distance(path[i - 1].position, path[i].position);
		float left = Mathf.Clamp01(percent) * total;
		for (int i = 1; i < path.Count; i++)
		{
			float len = Vector3.Distance(path[i - 1].position, path[i].position);
			if (left <= len && len > 0) return Vector3.Lerp(path[i - 1].position, path[i].position, left / len);
			left -= len;
		}
		return path[path.Count - 1].position;
	}

	public static void DrawPath(List<Transform> path, Color color) { }

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Adds "x", "y", "z" degrees to the object's rotation, at "speed" degrees a second or over "time" seconds (1 by default).</summary>
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.amount = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));
		tween.speed = Number(args, "speed");
		tween.duration = args.ContainsKey("time") ? Number(args, "time") : 1;
	}

	static float Number(Hashtable args, string key) { return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0; }

	void Update()
	{
		float rate = speed > 0 ? speed / Mathf.Max(amount.magnitude, 1e-5f) : 1 / duration;
		Vector3 step = amount * Mathf.Min(rate * Time.deltaTime, 1);
		if ((done + step).magnitude >= amount.magnitude) step = amount - done;
		transform.Rotate(step);
		done += step;
		if (done == amount) Destroy(this);
	}
}
