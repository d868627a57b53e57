/*
 * Grows this object from scale 1 to 3 while fading its material, then destroys it after 1.1
 * seconds of real time, so a paused game still runs it.
 */
using UnityEngine;

public class Countdown : MonoBehaviour {

    float startTime;
	// Use this for initialization
	void Start () {
        startTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
        // Lerp clamps its factor to 0..1, so scale reaches 3 at one second.
        transform.localScale = Vector3.Lerp(new Vector3(1,1,1), new Vector3(3, 3, 3), Time.realtimeSinceStartup - startTime);
        float speed = 1;
        if (Time.realtimeSinceStartup - startTime > 0.5f)
            speed = 1.0f;
        // Alpha is 1.5 minus elapsed seconds: 1.0 at 0.5 s, 0.4 at 1.1 s.
        transform.GetComponent<Renderer>().material.color = new Color(transform.GetComponent<Renderer>().material.color.r,
            transform.GetComponent<Renderer>().material.color.g,
            transform.GetComponent<Renderer>().material.color.b,
            1.5f + ((startTime - Time.realtimeSinceStartup) * speed));
            if (Time.realtimeSinceStartup - startTime > 1.1f)
                Destroy(gameObject);	
	}
}
