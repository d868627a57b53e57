/*
 * A pig enemy built on EnemyClass. Start sets up its animation clips and a four-pip health bar
 * parented to it. While tagged "EnemyMove", Move, called from the base LateUpdate, runs it along
 * the path, jumps obstacles ahead and advances its path fraction. Once hit and retagged
 * "EnemyStand", Update faces the player and thrusts when in range. Player contact in
 * OnCollisionEnter routes into the base damage methods. Death is detected in Update or Move and
 * handled by Die, which counts the kill once and removes the object.
 */
using UnityEngine;

[System.Serializable]
public class PigEnemy : EnemyClass 
{
	private AnimationState attackState;
	private AnimationState jumpState;
	private AnimationState fallState;
	private AnimationState attack2State;
	private AnimationState flopState;
	private AnimationState flopjumpState;
	private AnimationState floprunState;
	private AnimationState flopslideState;
	private AnimationState flopwarningState;
	private AnimationState thrustState;
	private AnimationState waddleState;
	private AnimationState rununarmedState;
	
	// Use this for initialization
	void Start () 
	{
		playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		levelSettings = GameObject.FindGameObjectWithTag("Settings").GetComponent<Settings>();
		attackState = GetComponent<Animation>()["J_AttackThrust1"];
		attackState.speed = 1;
		// Every state starts at time 1; Once states play a single time and Loop states repeat
		// until another clip is played.
		attackState.time = 1;
		attackState.wrapMode = WrapMode.Once;
		attackState.blendMode = AnimationBlendMode.Blend;
		
		jumpState = GetComponent<Animation>()["C_Jump"];
		jumpState.speed = 3;
		jumpState.time = 1;
		jumpState.wrapMode = WrapMode.Once;
		jumpState.blendMode = AnimationBlendMode.Blend;
		
		fallState = GetComponent<Animation>()["C_Fall"];
		fallState.speed = 3;
		fallState.time = 1;
		fallState.wrapMode = WrapMode.Once;
		fallState.blendMode = AnimationBlendMode.Blend;
		
		attack2State = GetComponent<Animation>()["J_AttackThrust2"];
		attack2State.speed = 2;
		attack2State.time = 1;
		attack2State.wrapMode = WrapMode.Once;
		attack2State.blendMode = AnimationBlendMode.Blend;
		
		flopState = GetComponent<Animation>()["J_BellyFlop1"];
		flopState.speed = 1;
		flopState.time = 1;
		flopState.wrapMode = WrapMode.Once;
		flopState.blendMode = AnimationBlendMode.Blend;
		
		flopjumpState = GetComponent<Animation>()["J_BellyFlopJump"];
		flopjumpState.speed = 1;
		flopjumpState.time = 1;
		flopjumpState.wrapMode = WrapMode.Once;
		flopjumpState.blendMode = AnimationBlendMode.Blend;
		
		floprunState = GetComponent<Animation>()["J_BellyFlopRun"];
		floprunState.speed = 1;
		floprunState.time = 1;
		floprunState.wrapMode = WrapMode.Once;
		floprunState.blendMode = AnimationBlendMode.Blend;
		
		flopslideState = GetComponent<Animation>()["J_BellyFlopSlide"];
		flopslideState.speed = 2;
		flopslideState.time = 1;
		flopslideState.wrapMode = WrapMode.Once;
		flopslideState.blendMode = AnimationBlendMode.Blend;
		
		flopwarningState = GetComponent<Animation>()["J_BellyFlopWarning"];
		flopwarningState.speed = 1;
		flopwarningState.time = 1;
		flopwarningState.wrapMode = WrapMode.Once;
		flopwarningState.blendMode = AnimationBlendMode.Blend;
		
		thrustState = GetComponent<Animation>()["J_ThrustWarning"];
		thrustState.speed = 1;
		thrustState.time = 1;
		thrustState.wrapMode = WrapMode.Loop;
		thrustState.blendMode = AnimationBlendMode.Blend;
		
		waddleState = GetComponent<Animation>()["J_Waddle"];
		waddleState.speed = 1;
		waddleState.time = 1;
		waddleState.wrapMode = WrapMode.Loop;
		waddleState.blendMode = AnimationBlendMode.Blend;
		
		runState = GetComponent<Animation>()["J_RunCharge"];
		runState.speed = 3;
		runState.time = 1;
		runState.wrapMode = WrapMode.Loop;
		runState.blendMode = AnimationBlendMode.Blend;
		
		rununarmedState = GetComponent<Animation>()["J_RunUnarmed"];
		rununarmedState.speed = 1;
		rununarmedState.time = 1;
		rununarmedState.wrapMode = WrapMode.Loop;
		rununarmedState.blendMode = AnimationBlendMode.Blend;

		//health
		myHealthObjects = new GameObject[4];
		myHealthObjects[0] = Instantiate(healthObject);
		myHealthObjects[1] = Instantiate(healthObject);
		myHealthObjects[2] = Instantiate(healthObject);
		myHealthObjects[3] = Instantiate(healthObject);

		for(int i = 0; i < myHealthObjects.Length; i++)
		{
			myHealthObjects[i].transform.parent = transform;
		}

		myHealthObjects[0].transform.localPosition = new Vector3(0, 1.3f, 0.15f);
		myHealthObjects[1].transform.localPosition = new Vector3(0, 1.3f, -0.15f);
		myHealthObjects[2].transform.localPosition = new Vector3(0, 1.6f, 0.15f);
		myHealthObjects[3].transform.localPosition = new Vector3(0, 1.6f, -0.15f);
		
		UpdateHealthBar();

		// jumpingAttack is set on about half of the pigs.
		if(Random.value < 0.5f)
		{
			jumpingAttack = true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Clears dead while the pig is above deathHeight, which runs before the delayed-death
		// check below.
		if(transform.position.y > deathHeight)
		{
			dead = false;
		}
		
		// Starts 0.45 seconds after the base damage methods record delayDeath.
		if(delayDeath != 0 && Time.time - delayDeath > 0.45f)
		{
			dead = true;
		}
		
		//fix for not finding character
		if(playerOne == null)
		{
			playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		}
		
		if(isPaused)
		{
			return;
		}

		PlayIdleSounds();
		
		//enemy move and stand
		float getDistance = Vector3.Distance(transform.position, playerOne.transform.position);
		
		//stands
		if(transform.tag == "EnemyStand")
		{	
			// atkVal is the thrust range; outside it the pig plays J_AttackThrust1 instead.
			if(getDistance <= atkVal)
			{
				Attack();
			}
			else
			{
				this.gameObject.GetComponent<Animation>().Play("J_AttackThrust1");
			}
			
			// Only standing pigs die here; moving ones are handled in Move.
			if(dead)
			{
				Die();
			}
			
			transform.LookAt(playerOne.transform.position);	
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		}
	}

	//collision interactions with enemies
	public override void OnCollisionEnter(Collision collision) 
	{
	
		// The Death surface kills only a pig that has already been hit and knocked out of path
		// following.
		if(collision.gameObject.tag == "Death" && tag != "EnemyMove" && wasHit)
		{
			dead = true;
		}
		
		if(collision.gameObject.tag == "Player" && (collision.gameObject.GetComponent<CharacterClass>().isAttacking || collision.gameObject.GetComponent<CharacterClass>().IsSliding() || collision.gameObject.GetComponent<CharacterClass>().IsDiving()))
		{
			LoseHealth(collision.transform.position);
		}
		
		// If the player is both attacking and defending, LoseHealth runs first and sets
		// lastThrowTime, so the 0.7-second cooldown makes this tail whip a no-op.
		if(collision.gameObject.tag == "Player" && collision.gameObject.GetComponent<CharacterClass>().isDefending)
		{
			GetTailWhiped(collision.transform.position);
		}
	}
	
	//enemy attack
	public override void Attack() 
	{
		// Called every frame in range; the IsPlaying check stops the thrust from restarting before
		// it finishes.
		if(!GetComponent<Animation>().IsPlaying("J_AttackThrust2") && tag != "EnemyMove")
		{
			this.gameObject.GetComponent<Animation>().Play("J_AttackThrust2");
		}
	}
	
	public override void SpecialAttack()
	{
		if(!GetComponent<Animation>().IsPlaying("J_BellyFlopSlide"))
		{
			this.gameObject.GetComponent<Animation>().Play("J_BellyFlopSlide");
			PlayAttackSounds();
		}
	}
	
	//moving enemies' animation
	public override void Move() 
	{
		if(tag == "EnemyMove")
		{
			// A new speed is drawn every frame, so the pace jitters between enemyMin and enemyMax.
			enemySpeed = Random.Range(enemyMin, enemyMax);
			velocity = this.gameObject.GetComponent<Rigidbody>().velocity.y;
			
			// The probe points forward and upward at 45 degrees and reaches 3 units, so it sees
			// obstacles ahead and above.
			var fwd = transform.TransformDirection (Vector3.forward + Vector3.up);
			RaycastHit obstacleHit;
			if(Physics.Raycast (transform.position, fwd, out obstacleHit, 3))
			{
				// A standing enemy in the way is jumped like an obstacle.
				if(obstacleHit.transform.tag == "Obstacle" || obstacleHit.transform.tag == "Death" || obstacleHit.transform.tag == "EnemyStand" )
				{	
					Vector3 particlePos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
					ParticleSystem spark = Instantiate(particles[(int)particle.jump1], particlePos, particles[(int)particle.jump1].transform.rotation);
					ParticleSystem spark2 = Instantiate(particles[(int)particle.jump2], particlePos, particles[(int)particle.jump2].transform.rotation);
					spark.Play();
					spark2.Play();
					Destroy(spark.gameObject, 0.8f);
					Destroy(spark2.gameObject, 0.8f);
					this.gameObject.GetComponent<Animation>().Play("C_Jump");
					
					this.gameObject.GetComponent<Rigidbody>().AddRelativeForce(this.gameObject.transform.up*2, ForceMode.Impulse);
					PlayJumpSound();
				}
			}
			
			// Running resumes only after any thrust or jump clip ends, and the dust follows only
			// while running.
			if(!GetComponent<Animation>().IsPlaying("J_AttackThrust2") && !GetComponent<Animation>().IsPlaying("C_Jump"))
			{
				this.gameObject.GetComponent<Animation>().Play("J_RunCharge");
				
				//smoke
				if(running == null)
				{
					running = Instantiate(particles[(int)particle.run], particles[(int)particle.run].transform.position, particles[(int)particle.run].transform.rotation);
					running.Play();
				}
				else
				{
					// The smoke is not parented, so it is moved each frame to the template
					// particle's current position.
					running.gameObject.transform.position = particles[(int)particle.run].transform.position;
					running.gameObject.transform.rotation = particles[(int)particle.run].transform.rotation;
				}
			}
			else if(running != null)
			{
				// Destroyed when running stops; the next run then creates a fresh system.
				Destroy(running.gameObject);
			}
			
			if(!dead)
			{
				// The path fraction grows by speed per second; at speed 0.05 the whole path takes
				// 20 seconds, and the base class removes the pig past 1.
				enemyPosition += Time.deltaTime * enemySpeed;
			}
			else
			{
				Die();
			}
			
			//update position on 3D spline
			transform.position = new Vector3(enemyfloorPosition.x, (GetComponent<Rigidbody>()).transform.position.y, enemyfloorPosition.z);
			
			PlayMovementSound();
		}
	}
	
	
	
	void Die()
	{
		// Die can run in several frames before the object is gone; this flag keeps the kill from
		// being counted more than once.
		if(!addedToKillList)
		{
			addedToKillList = true;
			levelSettings.enemiesKilled++;
			GameObject[] statCounters = GameObject.FindGameObjectsWithTag("EnemyKillCount");
			for(int i = 0; i < statCounters.Length; i++)
			{
				statCounters[i].GetComponent<EnemiesKilled>().NewKill(enemyLevel);
			}
		}
		
		Vector3 particlePos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
		var smoke = Instantiate(particles[(int)particle.death], particlePos, Quaternion.identity);

		if(enemyDeathSound != null)
		{
			// The sound is attached to the smoke object so it keeps playing after the pig is
			// destroyed, and the smoke is removed after 2 seconds.
			smoke.gameObject.AddComponent<AudioSource>();
			smoke.gameObject.GetComponent<AudioSource>().clip = enemyDeathSound;
			smoke.gameObject.GetComponent<AudioSource>().Play();
			if(!levelSettings.soundsPlay)
			{
				smoke.GetComponent<AudioSource>().mute = true;
			}
			smoke.Play();
		}
		smoke.Play();
		Destroy(smoke.gameObject, 2.0f);

		Destroy(this.gameObject);
		// The running smoke is a separate object, so it has to be removed here as well.
		if(running != null)
		{
			Destroy(running.gameObject);
		}
	}
}
