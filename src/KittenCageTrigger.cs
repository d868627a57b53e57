/*
 * Drops the linked cage the first time a Player or SlidingPlayer collider enters. If a particle
 * prefab is set, Update spawns it at the kitten's position particleAfter seconds later by polling
 * the scheduled time.
 */
using UnityEngine;

public class KittenCageTrigger : MonoBehaviour {
	public GameObject cage;
	public GameObject particle;
	public float particleAfter = 0;

	private bool triggered;
	private float timeOfParticle;
	private bool fireParticle;
	
	void Update() {
		if (fireParticle && Time.time > timeOfParticle){
			fireParticle = false;
			Instantiate(particle, cage.GetComponent<KittenCage>().kitten.transform.position, Quaternion.identity);
		}
	}
	void OnTriggerEnter (Collider other){ 
		if (other.tag == "Player" || other.tag == "SlidingPlayer") { 
			// Later entries are ignored, so the particle is scheduled only once.
			if (triggered) { return; }
			triggered = true;
			
			
			cage.GetComponent<KittenCage>().Fall();
			
			if (particle != null) {
				fireParticle = true;
				timeOfParticle = Time.time + particleAfter;
			}
		}
	} 	
}
