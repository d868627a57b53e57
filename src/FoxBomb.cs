/*
 * Projectile that reacts to what it touches. If it hits a player who is neither attacking nor
 * defending, it explodes and damages that player. If the player is defending, it is deflected, and
 * Update then steers it toward the BossEnemy. When a deflected bomb reaches the boss, it explodes
 * and deals 5 damage. The hit flag stops a second explosion, and the object removes itself after
 * 30 seconds if it never explodes.
 */
using UnityEngine;

public class FoxBomb : MonoBehaviour {
	public GameObject fireParticle;
	public GameObject smokeParticle;

	public AudioClip explosion;
	private GameObject boss;
	/// <summary>
	/// Set only by a defending player's block; it switches Update into homing mode and is the only
	/// condition under which the boss takes damage.
	/// </summary>
	private bool willDamageBoss;

	/// <summary>
	/// Destroy takes effect at the end of the frame, so this flag makes any further collision
	/// callbacks that frame return early.
	/// </summary>
	private bool hit;
	private float startTime;
	private Vector3 startPos;

	// Use this for initialization
	void Start () {
		boss = GameObject.FindGameObjectWithTag ("BossEnemy");
		Destroy (gameObject, 30.0f);
	}
	
	// Update is called once per frame
	void Update () {
		if (willDamageBoss) {
			// The interpolation factor is seconds since the deflection, so the bomb sits halfway
			// along the arc after 0.5 s. Because Slerp clamps the factor to 1, from 1 s onward it
			// stays at 1.5 units above the boss, following it.
			transform.position = Vector3.Slerp(startPos, boss.transform.position + Vector3.up*1.5f, Time.time - startTime);
		}
	}

	void OnCollisionEnter(Collision collision){
		if (hit) {
			return;
		}
		if (collision.gameObject.tag == "Player") {
			// An attacking, non-defending player matches neither branch, so the bomb passes
			// without effect.
			if(!collision.gameObject.GetComponent<CharacterClass>().isAttacking && !collision.gameObject.GetComponent<CharacterClass>().isDefending){
				if (!willDamageBoss) {
					GameObject fire = Instantiate(fireParticle, transform.position, Quaternion.identity);
					GameObject smoke = Instantiate(smokeParticle, transform.position, Quaternion.identity);
					GetComponent<Renderer>().enabled = false;
					collision.gameObject.GetComponent<CharacterClass>().TakeHit();
					if (explosion != null && GameObject.Find("Settings").GetComponent<Settings>().soundsPlay) {
						fire.AddComponent<AudioSource>();
						fire.GetComponent<AudioSource>().clip = explosion;
						fire.GetComponent<AudioSource>().Play();
					}
					Destroy(fire, 3.0f);
					Destroy(smoke, 3.0f);
					Destroy(gameObject);
					hit = true;
				}
			}else if(collision.gameObject.GetComponent<CharacterClass>().isDefending){
				// The start time and position captured here define the homing arc's origin.
				willDamageBoss = true;
				startTime = Time.time;
				startPos = transform.position;
			}
		}
		
		if (collision.gameObject.tag == "BossEnemy") {
			// A bomb that was never deflected does nothing when it touches the boss.
			if(willDamageBoss){
				GameObject fire = Instantiate(fireParticle, transform.position, Quaternion.identity);
				GameObject smoke = Instantiate(smokeParticle, transform.position, Quaternion.identity);
				GetComponent<Renderer>().enabled = false;
				collision.gameObject.GetComponent<FoxBoss>().TakeHit(5);
				if (explosion != null && GameObject.Find("Settings").GetComponent<Settings>().soundsPlay) {
					fire.AddComponent<AudioSource>();
					fire.GetComponent<AudioSource>().clip = explosion;
					fire.GetComponent<AudioSource>().Play();
				}
				Destroy(fire, 3.0f);
				Destroy(smoke, 3.0f);
				Destroy(gameObject);
				hit = true;
			}
		}
	}
}
