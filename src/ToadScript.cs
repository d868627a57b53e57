using UnityEngine;

[System.Serializable]
public class ToadScript : MonoBehaviour
{
	public CharacterClass playerOne;		//Link to spline follower script
	private Vector3 lookTarget;					//Point toad looks at
	public float rotationSpeed;				//Rate the toad turns to face the player
	public float speedUp;					//Multiplier for rotation speed when friendly fire is activated
	public float lives;						//Toad lives
	
	private Vector3 location;				//Temp vector to hold location
	private Vector3 destination;			//Temp vector to hold destination
	private Vector3 newForward;				//Temp vector to hold the new forward direction

	//Objects to track tongue and mouth
	public Transform tongue;
	public Vector3 originalTongue;
	public Transform mouth;
	public Vector3 originalMouth;

	//Per animation settings
	public float tongueAnimation_speed;
	public float tongueAnimation_time;
	public float waveWarning_speed;
	public float waveWarning_time;
	public float waveJump_speed;
	public float waveJump_time;
	public float waveFall_speed;
	public float waveFall_time;
	public float waveLand_speed;
	public float waveLand_time;
	public float singleWave_speed;
	public float singleWave_time;
	public float doubleWave_speed;
	public float doubleWave_time;
	public float hit_speed;
	public float hit_time;
	public float dead_speed;
	public float dead_time;
	
	//Sounds
	public AudioClip hitSound;
	public AudioClip deadSound;
	public AudioClip switchSound;

	//Animation States
	AnimationState tongueState;
	AnimationState warningState;
	AnimationState jumpState;
	AnimationState fallState;
	AnimationState landState;
	AnimationState singleState;
	AnimationState doubleState;
	AnimationState hitState;
	AnimationState deadState;

	//Is toad alive
	private bool postGameCalled = false;
	private bool isDead = false;
	private float timeOfDeath;

	//graphic representation of the player's health
	public GameObject healthBar;
	public Texture[] healthBarStates;
	
	//Collision Particles
	public GameObject tongueHitParticle;  	  //The splat particle that appears when the player hits the toad's tongue
	public GameObject shellHitParticle;			  //Particle created when the player's shell hits the toad
	public GameObject shutikenHitParticle;		  //Particle created when he player's shiriken hits the toad
	public GameObject bar;
	public GameObject target;
	public Transform leaf;
	public GameObject bubbleParticle;			  //The particle that is spawned when the toad is freed
	private bool spawnedBubbles = false;
	
	//Post Death / post 15 hits
	private bool hasSwitched = false;
	public Material angryMaterial;			//Angry toad
	public GameObject toad;					//Toad mist/mesh
	public GameObject switchParticle;		//Speed particle that makes the toad go away for a new phase of the fight
	private float startSwitch = 0f;			//When the switch started
	private float afterDeathDelay = 4f;		//Delay after death before the end level sequence
	
	// ***** SETUP AND ANIMATION *****
	
	void Start()
	{
		//Get the first player object
        // Takes the first CharacterClass found in the scene; every rotation and the initial LookAt
        // below need it to exist.
        playerOne = UnityEngine.Object.FindObjectOfType(typeof(CharacterClass)) as CharacterClass;
		
		// Clip names are looked up exactly as spelled, including "tounge" and "HIt2"; renaming a
		// clip in the asset breaks these lookups.
		tongueState = this.GetComponent<Animation>()["tounge"];
		tongueState.speed = tongueAnimation_speed;
		tongueState.time = tongueAnimation_time;
		tongueState.wrapMode = WrapMode.Once;
		tongueState.blendMode = AnimationBlendMode.Blend;
		
		warningState = this.GetComponent<Animation>()["BF_warning"];
		warningState.speed = waveWarning_speed;
		warningState.time = waveWarning_time;
		warningState.wrapMode = WrapMode.Once;
		warningState.blendMode = AnimationBlendMode.Blend;
		
		jumpState = this.GetComponent<Animation>()["BF_Jump"];
		jumpState.speed = waveJump_speed;
		jumpState.time = waveJump_time;
		jumpState.wrapMode = WrapMode.Once;
		jumpState.blendMode = AnimationBlendMode.Blend;
		
		fallState = this.GetComponent<Animation>()["BF_FallLoop"];
		fallState.speed = waveFall_speed;
		fallState.time = waveFall_time;
		fallState.wrapMode = WrapMode.Loop;
		fallState.blendMode = AnimationBlendMode.Blend;
		
		landState = this.GetComponent<Animation>()["BF_Land"];
		landState.speed = waveLand_speed;
		landState.time = waveLand_time;
		landState.wrapMode = WrapMode.Once;
		landState.blendMode = AnimationBlendMode.Blend;
		
		singleState = this.GetComponent<Animation>()["stomp1"];
		singleState.speed = singleWave_speed;
		singleState.time = singleWave_time;
		singleState.wrapMode = WrapMode.Once;
		singleState.blendMode = AnimationBlendMode.Blend;
		
		doubleState = this.GetComponent<Animation>()["stomp2"];
		doubleState.speed = doubleWave_speed;
		doubleState.time = doubleWave_time;
		doubleState.wrapMode = WrapMode.Once;
		doubleState.blendMode = AnimationBlendMode.Blend;
		
		hitState = this.GetComponent<Animation>()["Hit1"];
		hitState.speed = hit_speed;
		hitState.time = hit_time;
		// Layer 1 sits above the default layer 0, so the hit reaction plays over whatever stomp or
		// jump is running instead of replacing it.
		hitState.layer = 1;											//NEW: Hit animation is set to layer 1, allowing it overlap with other animations
		hitState.wrapMode = WrapMode.Once;
		hitState.blendMode = AnimationBlendMode.Blend;

		deadState = this.GetComponent<Animation>()["HIt2"];
		deadState.speed = dead_speed;
		deadState.time = dead_time;
		// ClampForever holds the final pose while the toad sinks, instead of snapping back after
		// the clip ends.
		deadState.wrapMode = WrapMode.ClampForever;		//NEW: Death animation is set to not lose that last frame
		deadState.blendMode = AnimationBlendMode.Blend;
		
		//Start the toad off by looking at the player
		this.transform.LookAt(playerOne.transform.position);
		//Store the original location of the tongue and the mouth for the tongue animation
		originalTongue = tongue.transform.position;
		originalMouth = mouth.transform.position;
	}
	
	// ***** ROTATION *****
	
	//Rotate the toad to face the player
	public void EnemyRotation() {
		//Get destination and location and get the difference between them
		destination = playerOne.transform.position;
		location = this.transform.position;
		Vector3 difference = destination - this.location;
		
		//Temp transform to rotate the toad
		newForward = Vector3.RotateTowards(this.transform.forward, difference, (Mathf.Deg2Rad * rotationSpeed), 1);
		// Dropping y keeps the toad upright so it only turns around the vertical axis, never
		// tilting toward a higher or lower player.
		Vector3 flatForward = new Vector3(newForward.x, 0, newForward.z);		//Transformation vector
		this.transform.rotation = Quaternion.LookRotation(flatForward);	//Transform
	}

	// ***** ANIMATION *****
	
	//Plays the toad's tongue animation
	public void Tongue() {
		if (!this.GetComponent<Animation>().IsPlaying("tounge")) {
			this.gameObject.GetComponent<Animation>().Play("tounge");
		}
	}
	
	//Returns true if the animation is playing
	public bool IsAnimationPlaying(string anim) {
		// Reports whether the state is enabled, which for WrapMode.Once clips goes false when they
		// finish, so callers can sequence the jump stages.
		if (this.gameObject.GetComponent<Animation>()[anim].enabled == true) {
			return true;
		}
		return false;
	}
	
	//Play the warning animation
	public bool Warning() {
		this.gameObject.GetComponent<Animation>().Play("BF_warning");
		return true;
	}

	//Play the jump animation and apply a force to the toad to make him jump upwards
	public bool Jump() {
		this.gameObject.GetComponent<Animation>().Play("BF_Jump");
		// ForceMode.Force applies for this one frame only, so the height of the jump depends on
		// this single call and the rigidbody mass.
		this.GetComponent<Rigidbody>().AddRelativeForce(this.transform.up * 1400, ForceMode.Force);
		return true;
	}

	//Rock while falling
	public bool Fall() {
		this.gameObject.GetComponent<Animation>().Play("BF_FallLoop");
		return true;
	}
	
	//Eahw for landing
	public bool Land() {
		this.gameObject.GetComponent<Animation>().Play("BF_Land");
	    return true;
	}

	//Play the first type of slam
	public void Stomp1() {
		this.gameObject.GetComponent<Animation>().Play("stomp1");
	}

	//Play the second type of slam
	public void Stomp2() {
		this.gameObject.GetComponent<Animation>().Play("stomp2");
	}
	
	//Idle animation for between each shot
	public void Idle() {
		this.gameObject.GetComponent<Animation>().Play("Idle");
	}
	
	//Play the death animation and sound, and turn off gravity and collisions so he sinks
    public void Die()
	{
		this.gameObject.GetComponent<Animation>().Play("HIt2");
		// Notifies the controller first so it stops issuing attacks before the death state takes
		// over.
		GameObject.Find("BossController").GetComponent<Boss2Controller>().BossDead();
		timeOfDeath = Time.time;
		isDead = true;

		//Play the death sound
		this.GetComponent<AudioSource>().clip = deadSound;
		// The clip is swapped regardless, but only started if nothing is playing, so a hit sound
		// already running cuts the death sound short.
		if (!this.GetComponent<AudioSource>().isPlaying)
		this.GetComponent<AudioSource>().Play();	
		
		// Making the collider a trigger and turning off gravity lets Update move the body down
		// through the floor.
		this.GetComponent<Collider>().isTrigger = true;
		this.GetComponent<Rigidbody>().useGravity = false;
		bar.GetComponent<Renderer>().enabled = false;
		target.GetComponent<Renderer>().enabled = false;
		GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().NewKillScore(200);
		GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().EndLevelFast();
	}
	
	//Get the path positoin, take the plus 0.1f, because the weird path behind the toad, rotate to that position
	public void SpeedRotate() {
		// Wraps the path position into the 0 to 1 range, so a player at 0.95 targets the point at
		// 0.05 instead of running off the end.
		float pos = (playerOne.pathPosition + 0.1f) % 1.0f;
		destination = playerOne.transform.position;
		location = iTween.PointOnPath(playerOne.controlsPath, pos);
		Vector3 difference = destination - this.location;

		// Turns away from the ahead point (negated difference), using speedUp in degrees per frame
		// instead of rotationSpeed.
		newForward = Vector3.RotateTowards(this.transform.forward, -difference, (Mathf.Deg2Rad * speedUp), 1);
		Vector3 flatForward = new Vector3(newForward.x, 0, newForward.z);
		this.transform.rotation = Quaternion.LookRotation(flatForward);
	}
	
	// ***** UPDATE *****
	
	//Force the toad to stay on it's path and rotate towards the player
	public void Update()
	{
		//Keeps the toad straight
		if(!isDead)
		transform.position = new Vector3(13.09535f, GetComponent<Rigidbody>().transform.position.y, -16.66348f);
		//Switch
		if (lives <= 0 && !isDead) {
			if (hasSwitched == true) {
				Die();
			}
			else {
				Switch();
			}
		}
		//When the toad's animation finishes, he is destroyed, and the end level sequence kicks in
		if (Time.time - timeOfDeath > afterDeathDelay && !postGameCalled) {
			if (isDead) {
				GameObject.Find("BossController").GetComponent<Boss2Controller>().EndGame();
				postGameCalled = true;
			}
		}

		//Sink the toad in the water
		if (isDead) {
			// Sinks fast down to -0.5 and then slowly, so the toad drops quickly out of view and
			// then drifts.
			if (transform.position.y > -.5) {
				transform.Translate(Vector3.down * Time.deltaTime * 20, Space.World);
			}
			else {
				transform.Translate(Vector3.down * Time.deltaTime * 2, Space.World);
			}
			leaf.Translate(Vector3.down * Time.deltaTime * 4);
		}
		//When the toad has reached "sinking" height, spawn the bubbles
		if (transform.position.y <= -.4f && !spawnedBubbles && isDead == true) {
			Instantiate(bubbleParticle, transform.position, Quaternion.identity);
			this.GetComponent<Collider>().enabled = false;
			spawnedBubbles = true;
		}
		
		FinishSwitch();

	}

	// ***** COLLISION/TRIGGERS *****

	//Collision with a player particle
	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Shell" || collision.gameObject.tag == "PlayerProjectile") {
			//Shells do 2 damage, Shurikens do 1
			if (collision.gameObject.tag == "Shell") {
				// lives can drop below zero here; the lives > 0 checks below keep the health bar
				// index from going negative.
				lives -= 2;
				//Spawn the shell hit particle
				Instantiate(shellHitParticle, collision.contacts[0].point, Quaternion.identity);
			}
			else {
				lives -= 1;
				//Spawn the shurikken hit particle
				Instantiate(shutikenHitParticle, collision.contacts[0].point, Quaternion.identity);
			}

			if (lives > 0)
			{
				//Play the hit sound
				this.GetComponent<AudioSource>().clip = hitSound;
				if (!this.GetComponent<AudioSource>().isPlaying)
				this.GetComponent<AudioSource>().Play();

				// Any hit that leaves the toad alive resets the controller timers.
				GameObject.Find("BossController").GetComponent<Boss2Controller>().ResetTimers();
				// healthBarStates needs at least as many entries as the highest lives value, and
				// at least 13 for the second phase; index is lives minus one.
				healthBar.GetComponent<Renderer>().material.mainTexture = healthBarStates[(int)lives - 1];
				healthBar.GetComponent<Renderer>().enabled = true;
			}
			
			if (lives <= 0) {
			
				//Play the hit sound
				this.GetComponent<AudioSource>().clip = hitSound;
				if (!this.GetComponent<AudioSource>().isPlaying)
				this.GetComponent<AudioSource>().Play();
				
				healthBar.GetComponent<Renderer>().enabled = false;
			}
		}
	}

	//Trigger with plane_001, the toad Z to destroy him
	void OnTriggerEnter(Collider other) {
		if (spawnedBubbles == true)
			return;
			
        if (other.name == "Plane_001") {
            Instantiate(bubbleParticle, transform.position, Quaternion.identity);
            this.GetComponent<Collider>().enabled = false;
            spawnedBubbles = true;
        }
    }

    //Collision with the tongue raycaster
    public void TakeTongueHit(Vector3 spot) {
		// A tongue hit only triggers a jump while the toad is alive; the splat particle spawns
		// either way.
		if (lives > 0) {
			GameObject.Find("BossController").GetComponent<Boss2Controller>().StartJump();
		}
		//Spawn the tongue hit particle
		Instantiate(tongueHitParticle, spot, Quaternion.identity);
    }

	//Switch the toad material to the new mad material and spawn the particles
	private void Switch() {
		// The second phase always starts with 13 lives whatever the inspector value was.
		this.lives = 13;
		hasSwitched = true;
		healthBar.GetComponent<Renderer>().material.mainTexture = healthBarStates[(int)lives - 1];
		healthBar.GetComponent<Renderer>().enabled = true;
		GameObject particles = Instantiate(switchParticle, transform.position, Quaternion.identity);
		particles.transform.parent = toad.transform;
		particles.transform.Translate(Vector3.up * 3.5f, Space.Self);
		// The particle is parented to the toad mesh so it follows it, and is removed after 10
		// seconds.
		Destroy(particles, 10);
		// Records the switch time so FinishSwitch swaps in the angry material half a second later.
		startSwitch = Time.time;
		if(switchSound != null)
		{
			GetComponent<AudioSource>().clip = switchSound;
			GetComponent<AudioSource>().Play();
		}
	}

	//Finish the switch
	private void FinishSwitch() {
		// startSwitch of 0 means no switch is pending; resetting it makes the material swap happen
		// once.
		if (Time.time - startSwitch > 0.5f && startSwitch != 0) {
			toad.GetComponent<Renderer>().material = angryMaterial;
			startSwitch = 0f;
		}
		
	}
}
