using UnityEngine;

public class EnemyHealthBar : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Camera.main == null) {
			return;
		}
		// Turn toward the main camera, then tilt 90 degrees about local x. Frames with no main
		// camera are skipped.
		transform.LookAt (Camera.main.transform);
		transform.Rotate(90.0f, 0.0f, 0.0f);
	}
}
