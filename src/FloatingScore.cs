using UnityEngine;

public class FloatingScore : MonoBehaviour {
	private float startTime;

	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Drifts down one unit per second and is removed after 1.5 seconds.
		transform.Translate (0, -Time.deltaTime * 1.0f, 0);
		if (Time.time - startTime > 1.5f) {
			Destroy (gameObject);
		}
	}
}
