/*
 * Rat enemy built on EnemyClass. Start caches the player and Settings, configures the animation
 * states, builds four health markers as children and gives the rat a 50% chance of a jumping
 * attack. Behaviour depends on the tag. EnemyStand and EnemyObstacle rats are driven by Update,
 * which attacks in range and otherwise idles while facing the player. EnemyMove rats are driven by
 * Move, which jumps obstacles, runs, advances enemyPosition and pins x and z to
 * enemyfloorPosition. Collisions and the death timers set dead, and Die counts the kill once
 * before destroying the rat.
 */
using UnityEngine;

public class RatEnemy : EnemyClass {
	//special anims
	private AnimationState attackState;
	/// <summary>
	/// The shoot states stay null when the Animation component lacks those clips.
	/// </summary>
	private AnimationState shootState;
	private AnimationState shootState2;
	private AnimationState idleState;
	private AnimationState idle2State;

	// Use this for initialization
	private void Start () {
		playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		levelSettings = GameObject.FindGameObjectWithTag("Settings").GetComponent<Settings>();

		//load anims
		runState = GetComponent<Animation> ()["J_RatRun1"];
		runState.speed = 1.0f;
		// Each state starts one second into its clip.
		runState.time = 1.0f;
		runState.wrapMode = WrapMode.Loop;
		runState.blendMode = AnimationBlendMode.Blend;

		attackState = GetComponent<Animation> ()["J_RatChargeAttack"];
		attackState.speed = 1.0f;
		attackState.time = 1.0f;
		// Once, so IsPlaying turns false when the charge ends; this lets Attack retrigger and lets
		// Move resume running.
		attackState.wrapMode = WrapMode.Once;
		attackState.blendMode = AnimationBlendMode.Blend;
		
		if (GetComponent<Animation> ()["J_RatShoot"] != null) {
			shootState = GetComponent<Animation> ()["J_RatShoot"];
			shootState.speed = 1.0f;
			shootState.time = 1.0f;
			shootState.wrapMode = WrapMode.Once;
			shootState.blendMode = AnimationBlendMode.Blend;
		}

		if (GetComponent<Animation> ()["J_RatShootAttack1"] != null) {
			shootState2 = GetComponent<Animation> ()["J_RatShootAttack1"];
			shootState2.speed = 1.0f;
			shootState2.time = 1.0f;
			shootState2.wrapMode = WrapMode.Once;
			shootState2.blendMode = AnimationBlendMode.Blend;
		}
		
		idleState = GetComponent<Animation> ()["J_RatIdle1"];
		idleState.speed = 1.0f;
		idleState.time = 1.0f;
		idleState.wrapMode = WrapMode.Once;
		idleState.blendMode = AnimationBlendMode.Blend;

		idle2State = GetComponent<Animation> ()["J_RatIdle1"];
		idle2State.speed = 1.0f;
		idle2State.time = 1.0f;
		idle2State.wrapMode = WrapMode.Once;
		idle2State.blendMode = AnimationBlendMode.Blend;

		// Four markers in a 2x2 grid local to the rat: rows at heights 0.8 and 1.1, columns at z
		// ±0.15.
		myHealthObjects = new GameObject[4];
		myHealthObjects[0] = Instantiate (healthObject);
		myHealthObjects[1] = Instantiate (healthObject);
		myHealthObjects[2] = Instantiate (healthObject);
		myHealthObjects[3] = Instantiate (healthObject);
		
		for (int i = 0; i < myHealthObjects.Length; i++) {
			// Parenting makes the markers follow the rat and be destroyed with it.
			myHealthObjects[i].transform.parent = transform;
		}

		myHealthObjects [0].transform.localPosition = new Vector3 (0, 0.8f, 0.15f);
		myHealthObjects [1].transform.localPosition = new Vector3 (0, 0.8f, -0.15f);

		myHealthObjects [2].transform.localPosition = new Vector3 (0, 1.1f, 0.15f);
		myHealthObjects [3].transform.localPosition = new Vector3 (0, 1.1f, -0.15f);

		UpdateHealthBar ();

		// Random.value lies in [0,1], so roughly half of rats get jumpingAttack.
		if (Random.value < 0.5f) {
			jumpingAttack = true;
		}
	}

	//checks collisions
	public override void OnCollisionEnter(Collision collision){
		// Only a non-moving rat that was already hit dies from touching a Death object.
		if(collision.gameObject.tag == "Death" && tag != "EnemyMove" && wasHit)
		{
			dead = true;
		}

		if(collision.gameObject.tag == "Player")
		{
			CharacterClass playerProps = collision.gameObject.GetComponent<CharacterClass>();
			// These checks are independent, so a player who is both attacking and defending
			// triggers both reactions.
			if (playerProps.isAttacking || playerProps.IsSliding() || playerProps.IsDiving())
			{
				LoseHealth(collision.transform.position);
			}
			if (playerProps.isDefending) {
				GetTailWhiped(collision.transform.position);
			}
		}
	}

	//basic attack
	public override void Attack(){
		//if not running
		if (!GetComponent<Animation>().IsPlaying("J_RatChargeAttack") && tag != "EnemyMove")
		{
			// The IsPlaying guard keeps Update from restarting the charge every frame while in
			// range.
			gameObject.GetComponent<Animation>().Play("J_RatChargeAttack");
			PlayAttackSounds();
		}
	}
	//spec attack
	public override void SpecialAttack(){
		//if not running
		if (!GetComponent<Animation>().IsPlaying("J_RatShootAttack1"))
		{
			gameObject.GetComponent<Animation>().Play("J_RatShootAttack1");
		}
	}
	// move enemy once they start moving

	public override void Move(){
		if(tag == "EnemyMove"){
			// Speed is re-rolled every frame within [enemyMin, enemyMax].
			enemySpeed = Random.Range(enemyMin, enemyMax);
			velocity = gameObject.GetComponent<Rigidbody>().velocity.y;
			
			//check if path ahead is clear
			Vector3 ray = transform.TransformDirection (Vector3.forward + Vector3.up);
			RaycastHit hit;
			if(Physics.Raycast (transform.position, ray, out hit, 3)){
				if (hit.transform.tag == "Obstacle" || hit.transform.tag == "Death"){
					Vector3 sPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
					ParticleSystem jumpInstance = Instantiate (particles [(int)particle.jump1], sPosition, particles [(int)particle.jump1].transform.rotation);
					ParticleSystem jumpInstance2 = Instantiate (particles [(int)particle.jump2], sPosition, particles [(int)particle.jump2].transform.rotation);
					jumpInstance.Play();
					jumpInstance2.Play();
					Destroy(jumpInstance.gameObject, 0.8f);
					Destroy(jumpInstance2.gameObject, 0.8f);
					// Playing the idle clip here makes the running check below stop the run
					// animation and particles while airborne.
					gameObject.GetComponent<Animation>().Play("J_RatIdle1");
					// A 10-unit impulse produces the jump.
					gameObject.GetComponent<Rigidbody>().AddRelativeForce(gameObject.transform.up * 10.0f, ForceMode.Impulse);

					PlayJumpSound();
				}
			}

			//start running
			if (!GetComponent<Animation>().IsPlaying("J_RatIdle1") && !GetComponent<Animation>().IsPlaying("J_RatChargeAttack")){
				gameObject.GetComponent<Animation>().Play("J_RatRun1");

				// A single running-particle instance is reused and snapped each frame to the
				// template's position and rotation.
				if(running == null){
					running = Instantiate (particles [(int)particle.run],particles [(int)particle.run].transform.position, particles [(int)particle.run].transform.rotation);
					running.Play();
				}else{
					running.gameObject.transform.position = particles [(int)particle.run].transform.position;
					running.gameObject.transform.rotation = particles [(int)particle.run].transform.rotation;
				}
			
			}else if(running != null){
				// It is destroyed while idling or charging and recreated when running resumes.
				Destroy(running.gameObject);
			}

			if (!dead) {
				// Example: speed 4 at 60 fps adds about 0.067 per frame.
				enemyPosition += Time.deltaTime * enemySpeed;
			} else {
				Die();
			}
			// Only y comes from physics, so jumps and falls still work while x and z stay fixed to
			// enemyfloorPosition.
			transform.position = new Vector3 (enemyfloorPosition.x, GetComponent<Rigidbody> ().transform.position.y, enemyfloorPosition.z);
			PlayMovementSound();
		}
	}

	//check if idle
	private void Update () {
		if(transform.position.y > deathHeight)
		{
			// This runs before the delay check, so a pending delayed death still wins in the same
			// frame.
			dead = false;
		}
		
		// A nonzero delayDeath holds a timestamp; with delayDeath 10.0, dead becomes true once
		// Time.time passes 10.45.
		if (delayDeath != 0 && (Time.time - delayDeath > 0.45f))
			dead = true;
		if (playerOne == null) {
			playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		}

		// While paused the death flags above still update, but the AI below is skipped.
		if (isPaused) {
			return;
		}

		PlayIdleSounds();
		float playerDist = Vector3.Distance(transform.position, playerOne.transform.position);
		if(tag == "EnemyStand" || tag == "EnemyObstacle"){
			if (playerDist <= atkVal) {
				Attack();
			} else {
				gameObject.GetComponent<Animation>().Play("J_RatIdle1");			
			}
			if(dead){
				Die();
			}
			transform.LookAt(playerOne.transform.position);
			// Zeroing pitch and roll keeps the rat turning only around the vertical axis.
			transform.eulerAngles = new Vector3(0.0f, transform.eulerAngles.y, 0.0f);
		}
	}

	//called when rat is dead
	private void Die(){
		// Die can run on several frames before Destroy takes effect, so the kill is counted only
		// once.
		if (!addedToKillList) {
			addedToKillList = true;
			levelSettings.enemiesKilled++;
			GameObject[] killCounters = GameObject.FindGameObjectsWithTag("EnemyKillCount");
			foreach (GameObject killCounter in killCounters) {
				// Every EnemyKillCount object is notified, passing this rat's enemyLevel.
				killCounter.GetComponent<EnemiesKilled>().NewKill(enemyLevel);
			}
		}
		Vector3 sPosition = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
		ParticleSystem deathInstance = Instantiate (particles [(int)particle.death],sPosition,Quaternion.identity);
		if (enemyDeathSound != null) {
			deathInstance.gameObject.AddComponent<AudioSource>();
			deathInstance.gameObject.GetComponent<AudioSource>().clip = enemyDeathSound;
			deathInstance.gameObject.GetComponent<AudioSource>().Play();
			
			// With sounds disabled the clip still plays, but muted.
			if(!levelSettings.soundsPlay){
				deathInstance.GetComponent<AudioSource>().mute = true;
			}
			deathInstance.Play();
		}

		// The particles play whether or not a death sound exists.
		deathInstance.Play();
		Destroy(deathInstance.gameObject, 2.0f);
		
		Destroy(gameObject);
		
		//kill runs
		if(running != null){
			Destroy(running.gameObject);
		}
	}
}
