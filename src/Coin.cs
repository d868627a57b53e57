using UnityEngine;

/// <summary>
/// Spins a coin, pulls it toward the player while within range, and counts it once on contact.
/// </summary>
public class Coin : MonoBehaviour {
	
	//store a reference to the particle system gameobject
	public GameObject particle;
	
	//find the player gameobject
	GameObject character;
	
	//whether the coin should be attracted to the player
	bool attract = false;
	//whether the player has collided with it
	bool collided = false;
	//how close the player has to be to attract the coin
	float range = 1;
	
	// Use this for initialization
	void Start () {
		
		//add some random rotaion about the x axis
		transform.Rotate(Random.Range(0, 360), 0, 0);

		//store the player gameobject in the character variable
		character = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		
		//if the player has collided with the coin then return out of the function
		if (collided)
			return;
		
		// With no tagged player found at Start, the coin removes itself instead of failing on the
		// distance checks below.
		if (character == null){
			Destroy(gameObject);
			return;
		}
		
		//rotate the coin about the x axis every frame
		transform.Rotate(Time.deltaTime * 200, 0, 0);
		
		//if the cion is not yet attracted to the coin
		if (!attract) {

			//if the player is within the range and can attract the character, the attract it to the character
				if (Vector3.Distance(character.transform.position, transform.position) < range){
					// Attraction starts only inside one unit and stops again when the coin drifts
					// beyond it, so speed stays fixed at 7 units per second.
					attract = true;	
				}

		//otherwise if it has been attracted
		}else{
			
			//move towards the player at the speed of 7
			transform.Translate(Vector3.Normalize(character.transform.position - transform.position) * 7* Time.deltaTime, Space.World);
			
			//if the coin has moved out of range of the character, then stop attracting it
			if (Vector3.Distance(character.transform.position, transform.position) > range){
				attract = false;	
			}
		}
		
	}
	
	void OnTriggerEnter (Collider other) {
		
		//if the player has hit the coin either while sliding or while normal then destroy the coin and add it to the players coins
		if (other.tag == "Player" || other.tag == "SlidingPlayer"){
			
			//if the coin has not yet collided, then update the coin count and add a particle
			if (!collided) {
				// Set before anything else so a second trigger from the sliding collider cannot
				// count the same coin twice.
				collided = true;
				if (particle != null)
					Instantiate(particle, transform.position, Quaternion.identity);

                GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().NewCoin();
				// The coin is moved far away instead of destroyed; the collided flag then stops
				// all further updates.
				transform.position = new Vector3(-100,-100,-100);
			}
			
		}
	}
}
