/*
 * Drives a flying enemy built on EnemyClass. Start finds the player and level settings, tunes the
 * animation clips, builds four health sprites and may pick the jumping attack. For enemies tagged
 * EnemyMove, Move pins x and z to enemyfloorPosition so only the height changes, and casts a ray
 * ahead and downward that starts a gravity-driven swoop when it meets the player. Update clears or
 * sets the dead flag, then, for EnemyStand enemies, attacks in range or idles and turns to face
 * the player. Once dead is set, Move or Update calls Die, which counts the kill once and replaces
 * the bird with a death effect.
 */
using UnityEngine;

public class BirdEnemy : EnemyClass
{
		// animations
		AnimationState flyingState;
		AnimationState flying2State;
		AnimationState flying3State;
		AnimationState swoopState;
	
		//settings
		private bool swooping;
		
		// Use this for initialization
		void Start()
		{
				playerOne = GameObject.FindGameObjectWithTag ("Player").GetComponent<CharacterClass> ();
				levelSettings = GameObject.FindGameObjectWithTag ("Settings").GetComponent<Settings>();
				
				// rayLength is set for the base class; the swoop ray in Move uses its own fixed
				// range of 30.
				rayLength =  25f;				
				
				// Each state starts one second into its clip. The flying states loop, while Swoop
				// plays once, so IsPlaying("Swoop") turns false when it ends and Move falls back
				// to FlyingStraight.
				flyingState = gameObject.GetComponent<Animation>()["FlyingStraight"];
				flyingState.speed = 2f;
				flyingState.time = 1f;
				flyingState.wrapMode = WrapMode.Loop;
				flyingState.blendMode = AnimationBlendMode.Blend;				
				
				// The second flying loop may be stored under either clip name. If neither exists,
				// flying2State stays null; SpecialAttack checks the same two names in the same
				// order.
				if(gameObject.GetComponent<Animation>()["FlyingStraight1"]!= null)
				{
					flying2State = gameObject.GetComponent<Animation>()["FlyingStraight1"];
					flying2State.speed = 1f;
					flying2State.time = 1f;
					flying2State.wrapMode = WrapMode.Loop;
					flying2State.blendMode = AnimationBlendMode.Blend;	
				}
				else if (gameObject.GetComponent<Animation>()["FlyingStraight1_001"]!= null)
				{
					flying2State = gameObject.GetComponent<Animation>()["FlyingStraight1_001"];
					flying2State.speed = 1f;
					flying2State.time = 1f;
					flying2State.wrapMode = WrapMode.Loop;
					flying2State.blendMode = AnimationBlendMode.Blend;						
				}
				flying3State = gameObject.GetComponent<Animation>()["FlyingStraight2"];
				flying3State.speed = 1f;
				flying3State.time = 1f;
				flying3State.wrapMode = WrapMode.Loop;
				flying3State.blendMode = AnimationBlendMode.Blend;	
			swoopState = gameObject.GetComponent<Animation>()["Swoop"];
			swoopState.speed = 1f;
			swoopState.time = 1f;
			swoopState.wrapMode = WrapMode.Once;
			swoopState.blendMode = AnimationBlendMode.Blend;	
			// Moving birds start at height 2, above the y > 1 limit that Move uses to keep a swoop
			// going.
			if(gameObject.tag == "EnemyMove")
			{
				//lock on air
				transform.position = new Vector3(this.transform.position.x, 2, transform.position.z);
			}
			// Sparkling Health
			myHealthObjects = new GameObject[4];
			myHealthObjects[0] = Instantiate(healthObject);
			myHealthObjects[1] = Instantiate(healthObject);
			myHealthObjects[2] = Instantiate(healthObject);
			myHealthObjects[3] = Instantiate(healthObject);
			
			// The four health sprites are parented to the bird so they follow it, and are laid out
			// as a 2x2 grid at z ±0.15 and heights 0.8 and 1.1.
			for(int i = 0; i < myHealthObjects.Length;i++)
			{
				myHealthObjects[i].transform.parent = transform;
			}
			myHealthObjects[0].transform.localPosition = new Vector3(0, 0.8f, 0.15f);
			myHealthObjects[1].transform.localPosition = new Vector3(0, 0.8f, -0.15f);
			myHealthObjects[2].transform.localPosition = new Vector3(0, 1.1f, 0.15f);
			myHealthObjects[3].transform.localPosition = new Vector3(0, 1.1f, -0.15f);				
			
			UpdateHealthBar();
			
			// choose random between the two attacks
			if(Random.value < 0.5)
				jumpingAttack = true;	
		}
		
	
		public override void OnCollisionEnter(Collision collision) 
		{
			// A Death surface kills only a standing enemy that has already been hit; moving
			// enemies ignore it here.
			if(collision.gameObject.tag == "Death" && gameObject.tag != "EnemyMove" && wasHit)
			{
				dead = true;
			}
			if(collision.gameObject.tag == "Player")
			{
				// Both checks run, so a player who is attacking and defending at once both damages
				// and tail-whips the bird in one collision.
				if(collision.gameObject.GetComponent<CharacterClass>().isAttacking ||
				   collision.gameObject.GetComponent<CharacterClass>().IsSliding() ||
				   collision.gameObject.GetComponent<CharacterClass>().IsDiving())
				{
					LoseHealth(collision.transform.position);
				}
				if(collision.gameObject.GetComponent<CharacterClass>().isDefending)
				{
					GetTailWhiped(collision.transform.position);
				}
			}
		}
		
		public override void Attack() 
		{
		}
		public override void SpecialAttack()
		{
			// Plays whichever alternate flying clip this model has, and leaves it running rather
			// than restarting it if it is already playing.
			if(gameObject.GetComponent<Animation>()["FlyingStraight1"] != null)
			{
				if(!gameObject.GetComponent<Animation>().IsPlaying("FlyingStraight1"))
					gameObject.GetComponent<Animation>().Play("FlyingStraight1");
			}
			else if(gameObject.GetComponent<Animation>()["FlyingStraight1_001"] != null)
			{
				if(!gameObject.GetComponent<Animation>().IsPlaying("FlyingStraight1_001"))
					gameObject.GetComponent<Animation>().Play("FlyingStraight1_001");
			}
		}	
		public override void Move()
		{
			if(gameObject.tag == "EnemyMove")
			{
				// Speed is re-rolled between enemyMin and enemyMax on every call, so enemyPosition
				// advances at a varying rate; for example, speed 3 at deltaTime 0.02 adds 0.06.
				enemySpeed = Random.Range (enemyMin, enemyMax);
	
					velocity = gameObject.GetComponent<Rigidbody>().velocity.y;
					
					// The local direction forward*2 + down points ahead and about 27 degrees below
					// level, and the ray reaches 30 units.
					Vector3 forward2 = transform.TransformDirection(Vector3.forward + Vector3.forward + Vector3.down);
					Debug.DrawRay(transform.position, forward2);
					RaycastHit hit;
					if(Physics.Raycast(transform.position, forward2, out hit, 30f))
					{
						// The ray only starts a swoop. Once swooping is true it is not re-checked,
						// so the bird keeps diving under gravity until its height drops to 1 or
						// below, which ends the swoop and turns gravity off.
						if(!swooping)
						{
							Debug.DrawRay(transform.position, forward2  * hit.distance);
							// The player in the ray's path starts a swoop.
							swooping = hit.transform.tag == "Player";
						}
					}
					if(swooping)
					{
						
						if(transform.position.y > 1)
						{
							gameObject.GetComponent<Rigidbody>().useGravity = true;
							gameObject.GetComponent<Animation>().Play("Swoop");
						}
						else
						{
							swooping = false;
							gameObject.GetComponent<Rigidbody>().useGravity = false;
						}
					}
					else
					{
						swooping = false;
						gameObject.GetComponent<Rigidbody>().useGravity = false;
					}
	
					// Pinning x and z on every call leaves gravity free to change only the height.
					transform.position = new Vector3(enemyfloorPosition.x, transform.position.y, enemyfloorPosition.z);
							
					if(!gameObject.GetComponent<Animation>().IsPlaying("Swoop"))
						gameObject.GetComponent<Animation>().Play("FlyingStraight");
	
				// A dead bird stops advancing and is removed through Die on this call.
				if(!dead)
				{
					enemyPosition += Time.deltaTime * enemySpeed;
				}
				else if(dead)
				{
					Die();
				}
				PlayMovementSound();
			}
		}	

		void Update()
		{	
			// Being above deathHeight clears dead, but the delayDeath check after it can set it
			// again, so a pending delayed death (more than 0.45 s after delayDeath) wins.
			if(transform.position.y > deathHeight)
				dead = false;
			if(delayDeath != 0 &&  Time.time - delayDeath > 0.45f)
				dead = true;
			if(playerOne == null)
			{
				playerOne = GameObject.FindGameObjectWithTag ("Player").GetComponent<CharacterClass> ();
			}
	
			// Pausing skips sounds and behaviour, but the dead-flag updates above still run.
			if(isPaused)
				return;
			
			PlayIdleSounds();
			if(gameObject.tag == "EnemyMove")
			{
				PlayMovementSound();
			}
			
			 float gap = Vector3.Distance (transform.position, playerOne.transform.position);
	
			if(gameObject.tag == "EnemyStand")
			{
				// check distance to player
				if(gap <= atkVal)
				{
					// attack
					Attack();
				}
				else
				{
					// check what idle state the enemy should be in
					gameObject.GetComponent<Animation>().Play("FlyingStraight");
				}
				
				if(dead)
				{
					Die();
				}	
				
				// teleporting to transform.LookTo huh!
				transform.LookAt(playerOne.transform.position);
				// Keeping only the yaw from LookAt turns the bird toward the player without
				// tilting it up or down.
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			}
		}
	
		void Die() 
		{
			// Die can be called again on later frames before Destroy takes effect, so this flag
			// keeps the kill from being counted twice.
			if(!addedToKillList)
			{
				// only count it once
				addedToKillList = true;
				levelSettings.enemiesKilled +=1;
				
				GameObject[] enemyKill = GameObject.FindGameObjectsWithTag("EnemyKillCount");
				foreach(GameObject killCounter in enemyKill)
				{
					// Every object tagged EnemyKillCount is told of the kill along with this
					// enemy's level.
					killCounter.GetComponent<EnemiesKilled>().NewKill(enemyLevel);
				}
			}

			Vector3 pos = new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z);
			// The death effect spawns half a unit above the bird as its own object, so it outlives
			// the Destroy below.
			ParticleSystem effect = Instantiate(particles[(int)particle.death], pos, Quaternion.identity);

			if(enemyDeathSound != null)
			{
				// The death sound sits on the effect object rather than the bird, so it plays
				// through the effect's 0.5 s lifetime; with sounds off it plays at volume 0.
				effect.gameObject.AddComponent<AudioSource>();
				effect.gameObject.GetComponent<AudioSource>().clip = enemyDeathSound;
				effect.gameObject.GetComponent<AudioSource>().Play();
				if(!levelSettings.soundsPlay)
					effect.GetComponent<AudioSource>().volume = 0;						
				effect.Play();
			}	
			effect.Play();
			Destroy(effect.gameObject, 0.5f);
			Destroy(gameObject);
			
			// The running particle is a separate object and would otherwise be left behind.
			if(running != null)
			{
				Destroy (running.gameObject);
			}
		}	
}
