using UnityEngine;

/// <summary>
/// Ring of water sent out by the toad, cloned by Boss2Controller from a wave kept in the scene.
/// That initial wave stays hidden; a clone starts small where it stands and grows outward each
/// frame. Its trigger is tagged "Wave", which costs the player a life.
/// </summary>
public class WaveAttack : MonoBehaviour {

	public bool isInitial = true;
	// Growth of the ring per second; the full wave of a landing grows twice as fast.
	public float speed = 8.0f;

	void Start () {
		if (isInitial) {
			GetComponent<Renderer>().enabled = false;
			GetComponent<Collider>().enabled = false;
		}
	}

	public void Setup () {
		transform.localScale = new Vector3(1, transform.localScale.y, 1);
		GetComponent<Renderer>().enabled = true;
		GetComponent<Collider>().enabled = true;
	}

	public void Wave () {
		Grow(speed);
	}

	public void FullWave () {
		Grow(speed * 2);
	}

	void Grow (float amount) {
		transform.localScale += new Vector3(amount, 0, amount) * Time.deltaTime;
	}

	/// <summary>
	/// Removes the wave at the end of the frame, after which the controller's reference compares
	/// equal to null.
	/// </summary>
	public void Destroy () {
		Object.Destroy(gameObject);
	}
}
