/*
 * Base behaviour for enemies that either run along a spline or stand and fight. Moving enemies
 * have their fraction along enemyPath advanced by the subclass Move; LateUpdate then turns that
 * fraction into a heading and a floor point. A hit through LoseHealth or GetTailWhiped retags the
 * enemy from "EnemyMove" to "EnemyStand", which ends path following and starts the subclass's
 * stand logic. Lazily created AudioSources play the sounds, and the shared isPaused flag gates
 * both movement and the subclass's Update.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EnemyClass : MonoBehaviour 
{
	public CharacterClass playerOne;
	public AnimationState runState;
	public float lookAheadAmount = .01f;
	public float enemySpeed = 0f;
	public float enemyPosition = 0;
	public float rayLength = 5f;
	public List<Transform> enemyPath;
	protected float velocity = 0f; 
	public RaycastHit hit;
	public Vector3 enemyfloorPosition = Vector3.zero;
	public bool dead = false;
	public int health = 1;
	public float enemyMin;
	public float enemyMax;
	private int number_of_attacks = 0;
	protected float deathHeight = 5.0f;
	public ParticleSystem  running = null;
	public Settings levelSettings;
	public ParticleSystem [] particles;
	/// <summary>
	/// Indexes into particles, so the inspector array must list its systems in this exact order.
	/// </summary>
	public enum particle {death, hardland, medland, slide, softland, jump2, jump1, run};
	public float atkVal;
	public AudioClip enemyDeathSound;
	public AudioClip[] enemyIdleSounds;
	public AudioClip enemyMovementSound;
	public AudioClip jumpSound;
	public AudioClip[] attackSounds;
	public AudioClip isHit;
	public AudioClip isTailWhiped;
	private AudioSource idleSoundPlayer;
	private AudioSource movementSoundPlayer;
	private AudioSource jumpSoundPlayer;
	private AudioSource attackSoundPlayer;
	private AudioSource hitSoundPlayer;
	/// <summary>
	/// Time the last idle clip started; the first call sets it in the future to stagger the first
	/// sound.
	/// </summary>
	private float lastIdleSoundAt;
	public float idleSoundFrequency = 5.0f;
	public float idleSoundIntervalVariation = 5.0f;
	public float maxSoundDistance = 20.0f;
	public bool isPaused;
	public float delayDeath = 0;
	public GameObject healthObject;
	protected GameObject[] myHealthObjects;
	protected bool jumpingAttack = false;
	public GameObject throwBackParticle;
	private float lastThrowTime;
	protected bool addedToKillList = false;
	protected bool wasHit = false;
	protected int enemyLevel = 0;
	
	private bool playedAttack = false;

		

	public virtual void OnCollisionEnter(Collision collision)
	{
	}

	public virtual void Move()
	{
	}

	public virtual void Attack()
	{
	}
	
	public virtual void SpecialAttack()
	{
	}
	
	/// <summary>
	/// Running enemies follow enemyPath each frame: the floor point and heading, then their kind's
	/// Move. LateUpdate, because the kinds' own Update would hide one here. Paused ones hold still.
	/// </summary>
	private void LateUpdate()
	{
		if(!isPaused && tag == "EnemyMove")
		{
			EnemyFloorAndRotation();
			Move();
		}
	}

	private void Awake()
	{
		// Each spawned enemy adds to the running total kept on the DatabaseAccess object.
		GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().enemyCount++;
		// Uses the inspector health before any damage, so starting health 1 gives level 0 and
		// health 4 gives level 3; Die reports this level to the kill counters.
		enemyLevel = health - 1;
	}

	public void EnemyFloorAndRotation() 
	{
		// enemyPosition is a 0 to 1 fraction along the path; the remainder keeps the sample point
		// inside that range.
		float getPosition = enemyPosition % 1;
		float getNextPosition;

		// Near the end, looking ahead could wrap past 1 back to the path start. So the target
		// becomes the end point instead, e.g. at 0.95 it faces point 1, while at 0.5 with
		// lookAheadAmount 0.01 it faces 0.51.
		if(getPosition < 0.9)
		{
			getNextPosition = (enemyPosition + lookAheadAmount) % 1;
		}
		else
		{
			getNextPosition = 1;
		}

		Vector3 position1 = iTween.PointOnPath(enemyPath, getPosition);
		Vector3 position2 = iTween.PointOnPath(enemyPath, getNextPosition);

		transform.LookAt(position2);

		// Keeps only the yaw so a slope in the path never tips the enemy forward or back.
		float yRot = transform.eulerAngles.y;
		transform.eulerAngles = new Vector3(0, yRot, 0);

		// Move copies x and z from the floor point it finds; on a miss within rayLength the
		// previous floor point stays.
		if(Physics.Raycast(position1, -Vector3.up, out hit, rayLength))
		{
			Debug.DrawRay(position1, -Vector3.up * hit.distance);
			enemyfloorPosition = hit.point;
		}

		// Past the end of the path the enemy is removed without going through any death handling.
		if(enemyPosition > 1)
		{
			Destroy(gameObject);
		}
	}

	//plays idle sounds
	public void PlayIdleSounds()
	{
		if(enemyIdleSounds.Length == 0)
		{
			return;
		}

		if(idleSoundPlayer == null)
		{
			idleSoundPlayer = gameObject.AddComponent<AudioSource>();
			lastIdleSoundAt = Time.time + Random.value * 10.0f;
			// Runs only once, when the source is created, so with the defaults each enemy settles
			// on an interval between 5 and 10 seconds.
			idleSoundFrequency += Random.Range(0.0f, idleSoundIntervalVariation);
			idleSoundPlayer.maxDistance = maxSoundDistance;
			if(!levelSettings.soundsPlay)
			{
				idleSoundPlayer.mute = true;
			}
		}

		if(Time.time - lastIdleSoundAt > idleSoundFrequency)
		{
			lastIdleSoundAt = Time.time;
			// The integer Random.Range excludes its upper bound, so every index is valid.
			idleSoundPlayer.clip = enemyIdleSounds[Random.Range(0, enemyIdleSounds.Length)];
			idleSoundPlayer.Play();
		}
	}

	//plays movement sounds
	public void PlayMovementSound()
	{
		if(enemyMovementSound == null)
		{
			return;
		}

		if(levelSettings == null)
		{
			return;
		}

		if(movementSoundPlayer == null)
		{
			movementSoundPlayer = gameObject.AddComponent<AudioSource>();
			movementSoundPlayer.clip = enemyMovementSound;
			movementSoundPlayer.maxDistance = maxSoundDistance;
			if(!levelSettings.soundsPlay)
			{
				movementSoundPlayer.mute = true;
			}
		}

		// Play is called every frame by Move; this check stops the loop restarting each time.
		if(!movementSoundPlayer.isPlaying)
		{
			movementSoundPlayer.Play();
			movementSoundPlayer.loop = true;
		}
	}

	public void StopMovementSound()
	{
		if(enemyMovementSound == null)
		{
			return;
		}

		if(movementSoundPlayer == null)
		{
			movementSoundPlayer = gameObject.AddComponent<AudioSource>();
			movementSoundPlayer.clip = enemyMovementSound;
		}

		if(movementSoundPlayer.isPlaying)
		{
			movementSoundPlayer.Pause();
		}
	}

	public void PlayJumpSound()
	{
		if(jumpSound == null)
		{
			return;
		}

		if(jumpSoundPlayer == null)
		{
			jumpSoundPlayer = gameObject.AddComponent<AudioSource>();
			jumpSoundPlayer.clip = jumpSound;
			if(!levelSettings.soundsPlay)
			{
				jumpSoundPlayer.mute = true;
			}
		}

		if(!jumpSoundPlayer.isPlaying)
		{
			jumpSoundPlayer.Play();
		}
	}

	protected void PlayAttackSounds()
	{
		if(attackSounds.Length == 0)
		{
			return;
		}
		// Only this class sets playedAttack and it never clears it, so each instance plays at most
		// one attack clip.
		if(playedAttack) return;
		
		if(attackSoundPlayer == null)
		{
			attackSoundPlayer = gameObject.AddComponent<AudioSource>();
			if(!levelSettings.soundsPlay)
			{
				attackSoundPlayer.mute = true;
			}
			attackSoundPlayer.loop = false;
		}

		if(!attackSoundPlayer.isPlaying)
		{
			attackSoundPlayer.clip = attackSounds[Random.Range(0, attackSounds.Length)];
			attackSoundPlayer.Play();
			playedAttack = true;
		}
	}

	public void PauseSound()
	{
		if(idleSoundPlayer != null)
		{
			idleSoundPlayer.Pause();
		}
		if(movementSoundPlayer != null)
		{
			movementSoundPlayer.Pause();
		}
		if(jumpSoundPlayer != null)
		{
			jumpSoundPlayer.Pause();
		}
		// Update and LateUpdate both return early while this is set; the attack and hit sources
		// are not paused.
		isPaused = true;
	}

	public void ResumeSound()
	{
		if(idleSoundPlayer != null)
		{
			idleSoundPlayer.Play();
		}
		if(movementSoundPlayer != null)
		{
			movementSoundPlayer.Play();
		}
		if(jumpSoundPlayer != null)
		{
			jumpSoundPlayer.Play();
		}
		isPaused = false;
	}

	protected void LoseHealth(Vector3 collisionPoint)
	{
		if(transform.tag == "EnemyMove")
		{
			// Switching to standing stops path following in LateUpdate and hands control to the
			// subclass's stand logic.
			transform.tag = "EnemyStand";
		}
		
		health -= levelSettings.GetWeaponDamage();
		
		// Knocks the enemy directly away from the contact point and upward.
		var forceVector = Vector3.Normalize(transform.position - collisionPoint) * 1500 + Vector3.up * 850 ;

		//fix for diving power
		if(GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().diving)
		{
			// While the player dives, the push takes a random direction with x and z each in 0 to
			// 2000, so it points only into the positive x/z quadrant.
			forceVector = (new Vector3(Random.value,0,Random.value)*2000)+ Vector3.up*750;//extra 750 added to remove friction losses and indicate the player has hit
		}
		transform.GetComponent<Rigidbody>().AddForce(forceVector);
		
		if(health <= 0)
		{
			// Records when health ran out; the subclass sets dead once 0.45 seconds have passed,
			// and a nonzero value is what marks the countdown as started.
			delayDeath = Time.time;

			if(GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().diving)
			{
				// Moving the time 10 seconds back means the subclass's 0.45-second check passes on
				// the next frame, so a diving kill is immediate.
				delayDeath -= 10;
			}
		}
		else
		{
			UpdateHealthBar();
		}
		
		//display hit effect
		var flash = Instantiate(throwBackParticle, collisionPoint, Quaternion.identity);
		Destroy(flash, 5);
		// Shared with GetTailWhiped, so a tail whip within 0.7 seconds of any hit does nothing.
		lastThrowTime = Time.time;
		wasHit = true;
		
		if(isHit != null && (GameObject.Find("Settings").GetComponent<Settings>().soundsPlay))
		{
			if(hitSoundPlayer == null)
			{
				hitSoundPlayer = gameObject.AddComponent<AudioSource>();
			}
			hitSoundPlayer.clip = isHit;
			if(!hitSoundPlayer.isPlaying)
			{
				hitSoundPlayer.Play();
			}
		}
	}

	protected void GetTailWhiped(Vector3 collisionPoint)
	{
		// A cooldown of 0.7 seconds since the last hit of either kind keeps one defensive contact
		// from dealing repeated damage.
		if(Time.time - lastThrowTime > 0.7f)
		{
			if(transform.tag == "EnemyMove")
			{
				transform.tag = "EnemyStand";
			}

			health -= levelSettings.GetWeaponDamage();
			
			// Pushes harder than LoseHealth, at 2500 away and 1250 up.
			transform.GetComponent<Rigidbody>().AddForce(Vector3.Normalize(transform.position - collisionPoint) * 2500 + Vector3.up * 1250 );

			if(health <= 0)
			{
				delayDeath = Time.time;
			}
			else
			{
				UpdateHealthBar();
			}
			
			//display hit effect
			var flash = Instantiate(throwBackParticle, collisionPoint, Quaternion.identity);
			Destroy(flash, 5);
			lastThrowTime = Time.time;
			wasHit = true;
			
			if(isTailWhiped != null && (GameObject.Find("Settings").GetComponent<Settings>().soundsPlay))
			{
				if(hitSoundPlayer == null)
				{
					hitSoundPlayer = gameObject.AddComponent<AudioSource>();
				}
				hitSoundPlayer.clip = isTailWhiped;
				if(!hitSoundPlayer.isPlaying)
				{
					hitSoundPlayer.Play();
				}
			}
		}
	}
	
	protected void UpdateHealthBar()
	{
		// Enables every pip first so a health value that has gone up shows them again;
		// myHealthObjects needs at least four entries.
		for(int i = 0; i < myHealthObjects.Length; i++)
		{
			myHealthObjects[i].GetComponent<Renderer>().enabled = true;
		}
		
		// Pips hide from the top down, so health 2 hides pips 3 and 2 and leaves 0 and 1 visible.
		if(health < 4)
		{
			myHealthObjects[3].GetComponent<Renderer>().enabled = false;
		}
		if(health < 3)
		{
			myHealthObjects[2].GetComponent<Renderer>().enabled = false;
		}
		if(health < 2)
		{
			myHealthObjects[1].GetComponent<Renderer>().enabled = false;
		}
		if(health < 1)
		{
			myHealthObjects[0].GetComponent<Renderer>().enabled = false;
		}
	}
}
