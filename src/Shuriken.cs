using UnityEngine;

/// <summary>
/// Throwing star made by CustomCamera and CustomCamera2. It flies in a straight line through the
/// point given to SetTarget. Tagged "PlayerProjectile", it is counted by the toad itself and takes
/// one life from the fox, as a deflected bomb does; it is gone on hitting the boss or after
/// lifeTime seconds.
/// </summary>
public class Shuriken : MonoBehaviour {

	public float speed = 40.0f;
	public float lifeTime = 2.0f;
	private Vector3 direction;

	void Start () {
		Destroy(gameObject, lifeTime);
	}

	public void SetTarget (Vector3 target) {
		direction = (target - transform.position).normalized;
		transform.LookAt(target);
	}

	void Update () {
		transform.position += direction * speed * Time.deltaTime;
	}

	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "BossEnemy") {
			if (collision.gameObject.GetComponent<FoxBoss>() != null) {
				collision.gameObject.GetComponent<FoxBoss>().TakeHit(1);
			}
			Destroy(gameObject);
		}
	}
}
