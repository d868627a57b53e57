/*
 * Drives a ground enemy with tongue and tail attacks, built on EnemyClass. Start finds the player
 * and settings, sets up seven one-shot animation states, builds four health sprites and may pick
 * the jumping attack. For EnemyMove enemies, Move casts a short ray up and ahead and jumps with a
 * burst of particles when it meets an obstacle or Death surface. Otherwise it plays the tiptoe
 * run, keeps one running dust effect alive and pins x and z to enemyfloorPosition. Update handles
 * the dead flag and, for EnemyStand enemies, tongue-attacks in range and faces the player, while
 * Die counts the kill once and swaps the enemy for a death effect.
 */
using UnityEngine;

public class ChameleonEnemy : EnemyClass
{
		// animations
		AnimationState tailState;
		AnimationState tail2State;
		AnimationState tongueState;
		AnimationState tailstanceState;
		AnimationState tiptoeState;
		AnimationState tonguestanceState;
		AnimationState walkState;
	
		// Use this for initialization
		void Start()
		{
				playerOne = GameObject.FindGameObjectWithTag ("Player").GetComponent<CharacterClass> ();
				levelSettings = GameObject.FindGameObjectWithTag ("Settings").GetComponent<Settings>();
				
				// setup animations J_WalkStab1
				tailState = gameObject.GetComponent<Animation>()["J_AttackTail1"];
				// The attack and stance clips play at triple speed and the walk at normal speed.
				// All start one second in and play once, so the IsPlaying checks in Attack,
				// SpecialAttack and Move turn false when a clip ends.
				tailState.speed = 3f;
				tailState.time = 1f;
				tailState.wrapMode = WrapMode.Once;
				tailState.blendMode = AnimationBlendMode.Blend;
				
				tail2State = gameObject.GetComponent<Animation>()["J_AttackTailLonger"];
				tail2State.speed = 3f;
				tail2State.time = 1f;
				tail2State.wrapMode = WrapMode.Once;
				tail2State.blendMode = AnimationBlendMode.Blend;
				
				tongueState = gameObject.GetComponent<Animation>()["J_AttackTongue"];
				tongueState.speed = 3f;
				tongueState.time = 1f;
				tongueState.wrapMode = WrapMode.Once;
				tongueState.blendMode = AnimationBlendMode.Blend;
				
				tailstanceState = gameObject.GetComponent<Animation>()["J_TailStance1"];
				tailstanceState.speed = 3f;
				tailstanceState.time = 1f;
				tailstanceState.wrapMode = WrapMode.Once;
				tailstanceState.blendMode = AnimationBlendMode.Blend;
				
				tiptoeState = gameObject.GetComponent<Animation>()["J_TipToeStab1"];
				tiptoeState.speed = 3f;
				tiptoeState.time = 1f;
				tiptoeState.wrapMode = WrapMode.Once;
				tiptoeState.blendMode = AnimationBlendMode.Blend;
				
				tonguestanceState = gameObject.GetComponent<Animation>()["J_TongueStance1"];
				tonguestanceState.speed = 3f;
				tonguestanceState.time = 1f;
				tonguestanceState.wrapMode = WrapMode.Once;
				tonguestanceState.blendMode = AnimationBlendMode.Blend;
				
				walkState = gameObject.GetComponent<Animation>()["J_WalkStab1"];
				walkState.speed = 1f;
				walkState.time = 1f;
				walkState.wrapMode = WrapMode.Once;
				walkState.blendMode = AnimationBlendMode.Blend;
			
			// Sparkling Health
			myHealthObjects = new GameObject[4];
			myHealthObjects[0] = Instantiate(healthObject);
			myHealthObjects[1] = Instantiate(healthObject);
			myHealthObjects[2] = Instantiate(healthObject);
			myHealthObjects[3] = Instantiate(healthObject);
			
			// The four sprites are parented so they move with the chameleon, and sit in a 2x2 grid
			// at z ±0.15 and heights 1.3 and 1.6.
			for(int i = 0; i < myHealthObjects.Length;i++)
			{
				myHealthObjects[i].transform.parent = transform;
			}
			myHealthObjects[0].transform.localPosition = new Vector3(0, 1.3f, 0.15f);
			myHealthObjects[1].transform.localPosition = new Vector3(0, 1.3f, -0.15f);
			myHealthObjects[2].transform.localPosition = new Vector3(0, 1.6f, 0.15f);
			myHealthObjects[3].transform.localPosition = new Vector3(0, 1.6f, -0.15f);				
			
			UpdateHealthBar();
			// choose random between the two attacks
			if(Random.value < 0.5)
				jumpingAttack = true;	
		}
		
		public override void OnCollisionEnter(Collision collision) 
		{
			// A Death surface kills only a standing enemy that has already been hit.
			if(collision.gameObject.tag == "Death" && gameObject.tag != "EnemyMove" && wasHit)
			{
				dead = true;
			}
			if(collision.gameObject.tag == "Player")
			{
				// Damage and tail whip are checked separately, so one collision can trigger both
				// if the player is attacking and defending at once.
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
			// Because the tongue is not restarted while it plays, the attack sound plays once per
			// strike rather than every frame in range. Moving enemies never attack this way.
			if(!gameObject.GetComponent<Animation>().IsPlaying("J_AttackTongue") && gameObject.tag != "EnemyMove")
			{
				gameObject.GetComponent<Animation>().Play("J_AttackTongue");
				PlayAttackSounds();
			}
		}
		public override void SpecialAttack()
		{

			// The longer tail strike starts again only after the previous one has finished.
			if(!gameObject.GetComponent<Animation>().IsPlaying("J_AttackTailLonger"))
				gameObject.GetComponent<Animation>().Play("J_AttackTailLonger");
		}	
		public override void Move()
		{
			if(gameObject.tag == "EnemyMove")
			{
				// Speed is re-rolled each call between enemyMin and enemyMax; for example, speed 2
				// at deltaTime 0.02 adds 0.04 to enemyPosition.
				enemySpeed = Random.Range (enemyMin, enemyMax);
	
					velocity = gameObject.GetComponent<Rigidbody>().velocity.y;
					
					// The local direction forward + up points ahead at 45 degrees upward, and with
					// a range of 3 it only sees objects close in front.
					Vector3 forwardUp = transform.TransformDirection(Vector3.forward + Vector3.up);
					RaycastHit hit;
					if(Physics.Raycast(transform.position, forwardUp, out hit, 3))
					{
						// On an Obstacle or Death hit the chameleon jumps, spawning two particle
						// effects at its position (removed after 0.8 s), playing the tongue clip,
						// adding an impulse of 10 and a jump sound. This repeats on each call
						// while the ray still touches the object.
						if(hit.transform.tag == "Obstacle" || hit.transform.tag == "Death")
						{
							Vector3 pos = new Vector3(transform.position.x,transform.position.y,transform.position.z);
							ParticleSystem explosion = Instantiate(particles[(int)particle.jump1],
							                                                        pos, particles[(int)particle.jump1].transform.rotation);
							ParticleSystem attacksnow = Instantiate(particles[(int)particle.jump2],
							                                                         pos, particles[(int)particle.jump2].transform.rotation);
							explosion.Play();							
							attacksnow.Play();		
							Destroy(explosion.gameObject, 0.8f);
							Destroy(attacksnow.gameObject, 0.8f);
							gameObject.GetComponent<Animation>().Play("J_AttackTongue");
							gameObject.GetComponent<Rigidbody>().AddRelativeForce(gameObject.transform.up * 10f, ForceMode.Impulse);
							PlayJumpSound();
						}
					}
					// While neither the tongue nor the short tail clip plays, the tiptoe run plays
					// and a single running effect is created or snapped back to the template's
					// pose. During those attacks the effect is destroyed; because a destroyed
					// Unity object compares equal to null, a new one is made when running resumes.
					if(!gameObject.GetComponent<Animation>().IsPlaying("J_AttackTongue") &&
						!gameObject.GetComponent<Animation>().IsPlaying("J_AttackTail1"))
					{
						gameObject.GetComponent<Animation>().Play("J_TipToeStab1");
						if(running == null)
						{
							running = Instantiate(particles[(int)particle.run], particles[(int)particle.run].transform.position,
							                                      particles[(int)particle.run].transform.rotation);
							running.Play();
						}
						else
						{
							running.gameObject.transform.position = particles[(int)particle.run].transform.position;
							running.gameObject.transform.rotation = particles[(int)particle.run].transform.rotation;							
						}
					}	
					else
					{
						if(running != null)
						{
							Destroy (running.gameObject);
						}
					}
	
				// A dead chameleon stops advancing and is removed through Die.
				if(!dead)
				{
					enemyPosition += Time.deltaTime * enemySpeed;
				}
				else
				{
					Die();
				}
				
				// With x and z pinned, only the jump impulse and gravity change the height.
				transform.position = new Vector3(enemyfloorPosition.x, GetComponent<Rigidbody>().transform.position.y, 
				                                 enemyfloorPosition.z);
				PlayMovementSound();
			}
		}	

		void Update()
		{	
			// Being above deathHeight clears dead, but a delayed death more than 0.45 s after
			// delayDeath sets it again, because that check runs second.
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
	
			// Standing enemies tongue-attack when the player is within atkVal, and otherwise hold
			// the tongue stance.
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
					gameObject.GetComponent<Animation>().Play("J_TongueStance1");
				}
				
				if(dead)
				{
					Die();
				}	
				
				// teleporting to transform.LookTo huh!
				transform.LookAt(playerOne.transform.position);
				// Keeping only the yaw stops the chameleon from tilting toward a player above or
				// below it.
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			}
		}
	
		void Die() 
		{
			// Die may run again on later frames before Destroy takes effect, so this flag keeps
			// the kill count from doubling.
			if(!addedToKillList)
			{
				// only count it once
				addedToKillList = true;
				levelSettings.enemiesKilled +=1;
				
				GameObject[] enemyKill = GameObject.FindGameObjectsWithTag("EnemyKillCount");
				foreach(GameObject killCounter in enemyKill)
				{
					// Each EnemyKillCount object receives the kill with this enemy's level.
					killCounter.GetComponent<EnemiesKilled>().NewKill(enemyLevel);
				}
			}

			Vector3 pos = new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z);
			// The effect spawns half a unit above the chameleon as a separate object, so it
			// survives the Destroy below.
			ParticleSystem effect = Instantiate(particles[(int)particle.death], pos, Quaternion.identity);

			if(enemyDeathSound != null)
			{
				// The death sound lives on the effect, so it plays through the effect's 2 s
				// lifetime; with sounds off it is muted.
				effect.gameObject.AddComponent<AudioSource>();
				effect.gameObject.GetComponent<AudioSource>().clip = enemyDeathSound;
				effect.gameObject.GetComponent<AudioSource>().Play();
				if(!levelSettings.soundsPlay)
					effect.GetComponent<AudioSource>().mute = true;							
				effect.Play();
			}	
			effect.Play();
			Destroy(effect.gameObject, 2f);
			Destroy(gameObject);
			
			// The running dust is its own object and is removed together with the chameleon.
			if(running != null)
			{
				Destroy (running.gameObject);
			}
		}
}
