/*
 * Drives a two-phase boss that travels a looping path. Each frame Update first places the fox
 * under its path point, then advances it with MoveKart while in the cart or MoveEnemy once
 * running. Both movers share one clock, sceneTimer, and the throwtimer and droptimer marks to time
 * two attacks: a bomb throw that needs a collider behind the fox, and an obstacle drop. Each
 * attack plays a clip shortly before its object spawns just behind the fox, turned toward the
 * player. TakeHit lowers lives, switches phase when the cart's lives run out, and on the second
 * depletion calls Die and reports score; Start must run first.
 */
using UnityEngine;

[System.Serializable]
public class FoxBoss : MonoBehaviour
{
	/// <summary>
	/// Control points for iTween.PointOnPath; the fox's place is enemyPosition modulo 1, so the
	/// path is traversed again and again from its start.
	/// </summary>
	public System.Collections.Generic.List<Transform> enemyPath;
	public GameObject enemyModel;
	public GameObject animationControl;
	public GameObject animationControl2;

	private int number_of_attacks;
	private int health;

	private float sceneTimer;
	public CharacterClass playerOne;
	/// <summary>
	/// Hit points of the current phase; TakeHit subtracts damage and SetHealthBarRenderer turns the
	/// whole part into a texture index.
	/// </summary>
	public float lives = 10;
	// The running phase's lives, given when the cart is destroyed.
	public float runLives = 10;
	public float EnemySpeed;
    /// <summary>
    /// Seconds on sceneTimer between throws, counted from throwtimer; the throw clip starts one
    /// second earlier.
    /// </summary>
    public float rateoffire = 5.0f; 
    public float droptimer;
    public float throwtimer;
    /// <summary>
    /// Seconds between drops, counted from droptimer; the drop clip starts half a second earlier.
    /// </summary>
    public float rateofdrop = 2.0f;
    public bool bombThrow;
    /// <summary>
    /// enemyDrop and enemyFire are raised by the timers and cleared when the matching object is
    /// spawned later in the same mover call.
    /// </summary>
    public bool enemyDrop;
    public bool bombReady = true;
    public bool enemyFire;
    /// <summary>
    /// Path fraction between the fox and the point it faces; at 0.995 the target wraps to (0.995 +
    /// 0.01) % 1 = 0.005.
    /// </summary>
    private float lookAheadAmount = 0.01f;
	
	
	/// <summary>
	/// Reach of the downward ground ray; when nothing is hit within it, the previous floor point is
	/// kept.
	/// </summary>
	private float rayLength = 5.0f;
	
	public bool firstBoss = true;
	/// <summary>
	/// Level-load times after which the cart may throw (attackAfter) or drop (attack2After);
	/// MoveEnemy ignores both.
	/// </summary>
	public float attackAfter = 25.0f;
	public float attack2After = 25.0f;
	
	private string ENEMY_CONTROLS;
	
    public float enemySpeed; 
    public float enemyMin;
    public float enemyMax;
    /// <summary>
    /// Grows without limit; only its fractional part picks the point, so 1.25 and 0.25 give the
    /// same place.
    /// </summary>
    public float enemyPosition;
	private RaycastHit hit;
	/// <summary>
	/// Last ground hit below the path point; the movers copy its x and z onto the fox.
	/// </summary>
	private Vector3 enemyfloorPosition;
	
	private bool dead;
	
	public GameObject bombPlace;
	public GameObject bombPlace2;
	
	public Projectile bullet;
	public Projectile [] bullets;
	
	private float pathPercent;
	private float lookTargetPercent;
	private Vector3 coordinateOnPath;
	private Vector3 lookTarget;
	
	/// <summary>
	/// Each speed and time pair is copied into the matching AnimationState in Start.
	/// </summary>
	public float runAnimation_speed;
	public float runAnimation_time = 0f;

	public float dropAnimation_speed;
	public float dropAnimation_time = 0f;
	
	public float throwAnimation_speed;
	public float throwAnimation_time = 0f;
	
	public float hitAnimation_speed;
	public float hitAnimation_time = 0f;
	
	public float run2Animation_speed;
	public float run2Animation_time = 0f;	
	
	public float runAttackAnimation_speed;
	public float runAttackAnimation_time = 0f;	
	
	public float deathAnimation_time = 0f;	
	public float deathAnimation_speed;

	private AnimationState runState;
	private AnimationState run2State;
	private AnimationState dropState;
	private AnimationState throwState;
	private AnimationState hitState;
	private AnimationState runAttackState;
	private AnimationState deadState;
	
	public GameObject healthBar;
	/// <summary>
	/// Indexed by lives minus one, so it needs as many entries as the highest lives value, e.g. 10
	/// entries for lives = 10.
	/// </summary>
	public Texture[] healthBarStates;
	
	public	AudioClip wagonMove;
	public	AudioClip wagonDestroyed;
	public	AudioClip wagonBump;
	public	AudioClip foxRun;
	public	AudioClip foxJump;
	public	AudioClip foxHit;
	public	AudioClip foxTaunt;
	public	AudioClip foxTossOne;
	public	AudioClip foxTossTwo;
	public	AudioClip foxDefeat;

	
	/// <summary>
	/// movingSource loops the travel sound, soundSource plays single clips and idleSource plays
	/// taunts; Start creates all three.
	/// </summary>
	private AudioSource movingSource;
	private AudioSource soundSource;
	private AudioSource idleSource;
	
	/// <summary>
	/// Time.time of the last taunt; taunts wait 10 to 19 seconds after it.
	/// </summary>
	private float lastTauntAt;
	
	public GameObject cartExplosion;
	
    public GameObject [] obstacle;
	public GameObject bomb;

	/// <summary>
	/// Spawned bombs and obstacles are turned to face this transform.
	/// </summary>
	private Transform playerMesh;

    void Start()
    { 
		playerOne = (CharacterClass)GameObject.FindObjectOfType (typeof(CharacterClass));
		bombPlace = GameObject.Find("PlacedBomb");
		bombPlace2 = GameObject.Find("PlacedBomb2");

		// Loop clips keep the ride or run going, while Once clips play a single attack or hit and
		// then stop, which the movers detect with IsPlaying.
		runState = animationControl.GetComponent<Animation>()["J_FoxRide1"];
		runState.speed = runAnimation_speed;
		runState.time = runAnimation_time;
		runState.wrapMode = WrapMode.Loop;
		runState.blendMode = AnimationBlendMode.Blend;
		animationControl.GetComponent<Animation>().Play("J_FoxRide1");  

		dropState = animationControl.GetComponent<Animation>()["J_AttackBump1"];
		dropState.speed = dropAnimation_speed;
		dropState.time = dropAnimation_time;
		dropState.wrapMode = WrapMode.Once;
		dropState.blendMode = AnimationBlendMode.Blend;

		throwState = animationControl.GetComponent<Animation>()["J_AttackDig1"];
		throwState.time = throwAnimation_time;
		throwState.speed = throwAnimation_speed;
		throwState.wrapMode = WrapMode.Once;
		throwState.blendMode = AnimationBlendMode.Blend;
	
		hitState = animationControl.GetComponent<Animation>()["J_FoxHit1"];
		hitState.time = hitAnimation_time;
		hitState.speed = hitAnimation_speed;
		hitState.wrapMode = WrapMode.Once;
		hitState.blendMode = AnimationBlendMode.Blend;


		run2State = animationControl2.GetComponent<Animation>()["J_FoxRun1"];
		run2State.speed = run2Animation_speed;
		run2State.time = run2Animation_time;
		run2State.wrapMode = WrapMode.Loop;
		run2State.blendMode = AnimationBlendMode.Blend;	

		throwState = animationControl2.GetComponent<Animation>()["J_AttackDig1"];
		throwState.time = throwAnimation_time;
		throwState.speed = throwAnimation_speed;
		throwState.wrapMode = WrapMode.Once;
		throwState.blendMode = AnimationBlendMode.Blend;
	
		runAttackState = animationControl2.GetComponent<Animation>()["J_FoxRunAttack1"];
		runAttackState.time = runAttackAnimation_time;
		runAttackState.speed = runAttackAnimation_speed;
		runAttackState.wrapMode = WrapMode.Once;
		runAttackState.blendMode = AnimationBlendMode.Blend;
	
		hitState = animationControl2.GetComponent<Animation>()["J_FoxHit1"];
		hitState.time = hitAnimation_time;
		hitState.speed = hitAnimation_speed;
		hitState.wrapMode = WrapMode.Once;
		hitState.blendMode = AnimationBlendMode.Blend;

		deadState = animationControl2.GetComponent<Animation>()["J_FoxRunHit2"];
		deadState.time = deathAnimation_time;
		deadState.speed = deathAnimation_speed;
		deadState.wrapMode = WrapMode.Once;
		deadState.blendMode = AnimationBlendMode.Blend;


		// Nothing plays after Start; the movers start the ride or run clip from the first Update
		// on.
		animationControl.GetComponent<Animation>().Stop();
		animationControl2.GetComponent<Animation>().Stop();
	
		movingSource = gameObject.AddComponent<AudioSource>();
		movingSource.clip = wagonMove;
		movingSource.loop = true;
		movingSource.Play();	
	
		soundSource = gameObject.AddComponent<AudioSource>();
		
		idleSource = gameObject.AddComponent<AudioSource>();
		idleSource.clip = foxTaunt;
		
		// soundsPlay is read here only, so muting follows its value when the fox starts.
		if (!GameObject.Find("Settings").GetComponent<Settings>().soundsPlay) {
			movingSource.mute = true;
			soundSource.mute = true;
			idleSource.mute = true;
		}
		
		playerMesh = GameObject.FindGameObjectWithTag("Player").transform;
    } 
	
	/// <summary>
	/// Worked case: in phase one with lives 2 and damage 3, lives reach -1, phase two starts with
	/// runLives, and the surplus damage is not carried over.
	/// </summary>
	public void TakeHit(int damage) {
		if (firstBoss) {
			animationControl.GetComponent<Animation>().Play("J_FoxHit1");
		} else {
			animationControl2.GetComponent<Animation>().Play("J_FoxHit1");
		}
		
		lives-= damage;
		if (lives<=0 && firstBoss) {
			soundSource.clip = wagonDestroyed;	
			if (!soundSource.isPlaying) { soundSource.Play(); }
			Instantiate(cartExplosion, transform.position, Quaternion.identity);
			// Phase two begins on the same object, with its own lives.
			firstBoss = false;
			lives = runLives;
		} else if (lives<=0 && !firstBoss) {
			soundSource.clip = foxDefeat;	
			if (!soundSource.isPlaying) { soundSource.Play(); }
			// Removing the Rigidbody and Collider takes the defeated fox out of physics contacts.
			Destroy(this.GetComponent<Rigidbody>());
			Destroy(this.GetComponent<Collider>());
			Die();
			GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().NewKillScore(200);
			GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().EndLevelFast();
		}
		
		// Called after the phase switch, so the bar shows the new phase's full lives rather than
		// hiding.
		SetHealthBarRenderer();
		
		// Assigned only when nothing plays, so a destroyed or defeat clip that is already playing
		// is not cut by the hit sound.
		if (!soundSource.isPlaying) { soundSource.clip = foxHit; soundSource.Play(); }
	}
	
	// Update moves the fox along its path: in the cart until the cart is destroyed, then running.
	void Update() {
		// The floor point comes from enemyPosition before the mover advances it, so placement uses
		// the previous frame's progress.
		EnemyFloorAndRotation();
		if (firstBoss) {
			MoveKart();
		} else {
			MoveEnemy();
		}
	}
	
	public void PauseMovementSound() {
		movingSource.Pause();
	}
	
	public void ResumeMovementSound() {
		movingSource.Play();
	}

	public void SetHealthBarRenderer() {
		if (lives > 0) {
			// The cast truncates: lives 3.5 selects index 2, the same as lives 3.
			healthBar.GetComponent<Renderer>().material.mainTexture = healthBarStates[((int) lives)-1];
			healthBar.GetComponent<Renderer>().enabled = true;
		} else {
			healthBar.GetComponent<Renderer>().enabled = false;
		}
	}

	public void EnemyFloorAndRotation() {
		// pathPercent stays in [0, 1) for non-negative enemyPosition and is what both movers use
		// for their seam check and spawn points.
		pathPercent = enemyPosition % 1.0f;
		lookTargetPercent = (pathPercent + lookAheadAmount)%1.0f;
		coordinateOnPath = iTween.PointOnPath(enemyPath, pathPercent);
		lookTarget = iTween.PointOnPath(enemyPath, lookTargetPercent);

		transform.LookAt(lookTarget);
		float y = transform.eulerAngles.y;
		float x = transform.eulerAngles.x;
		float z = transform.eulerAngles.z;
		
		transform.eulerAngles = new Vector3(x, y, z);

         // The ray starts at the path point itself and looks straight down; its hit becomes the
         // fox's x and z in the mover.
         if (Physics.Raycast(coordinateOnPath, -Vector3.up , out hit, rayLength))
         {
			enemyfloorPosition = hit.point;
         }	
	}
	
    public void MoveKart() {
        // A new random speed is drawn every frame, so the pace varies between enemyMin and
        // enemyMax.
        enemySpeed = Random.Range(enemyMin,enemyMax);
		sceneTimer += Time.deltaTime;

		if (!dead) { enemyPosition += Time.deltaTime * enemySpeed; }	
		
		// Only x and z follow the floor; the fox keeps its current height.
		transform.position = new Vector3(enemyfloorPosition.x, transform.position.y, enemyfloorPosition.z);
		
        // Near the seam (last and first 3% of the path) attacks pause and both timers restart;
        // with attack2After 30 and attackAfter 25, droptimer is set 5 seconds ahead, delaying
        // drops by that much.
        if (pathPercent >= 0.97f || pathPercent < 0.03f)
        {
            throwtimer = sceneTimer;
            droptimer = sceneTimer + attack2After-attackAfter; 
            return;
        }
		
        // The throw needs a collider within 10 units along the fox's local back direction.
        Vector3 forward = transform.TransformDirection(Vector3.back);

        // With rateoffire 5 the dig clip starts at 4 seconds and the throw fires at 5, when
        // throwtimer resets.
        if (sceneTimer - throwtimer >= (rateoffire-1.0f) && Physics.Raycast(transform.position,forward,10) && Time.timeSinceLevelLoad > attackAfter)
        {
			animationControl.GetComponent<Animation>().Play("J_AttackDig1");  
        }
		
        if (sceneTimer - throwtimer >= rateoffire && Physics.Raycast(transform.position,forward,10) && Time.timeSinceLevelLoad > attackAfter) 
        {
            throwtimer = sceneTimer;
            enemyFire = true;           
            bombThrow = false;
        }

        // With rateofdrop 2 the bump clip starts at 1.5 seconds and the drop fires at 2.
        if (sceneTimer - droptimer >= (rateofdrop - 0.5f) && Time.timeSinceLevelLoad > attack2After)
        {
			animationControl.GetComponent<Animation>().Play("J_AttackBump1");  
        }
		
        if (sceneTimer - droptimer >= rateofdrop && Time.timeSinceLevelLoad > attack2After)
        {
            droptimer = sceneTimer;
            enemyDrop = true; 
            bombReady = false;
        }	
		
		// The ride resumes while neither attack clip plays.
		if (!animationControl.GetComponent<Animation>().IsPlaying("J_AttackBump1") && !animationControl.GetComponent<Animation>().IsPlaying("J_AttackDig1"))
		{

				// Random.Range with ints excludes its upper bound, so the wait is 10 to 19
				// seconds, redrawn each frame; the check holds just after an attack clip ends,
				// before the ride is replayed.
				if (!animationControl.GetComponent<Animation>().IsPlaying("J_FoxRide1") && Time.time - lastTauntAt > 10 +Random.Range(0,10)) {
					idleSource.clip = foxTaunt;	
					if (!idleSource.isPlaying) { idleSource.Play(); }
					lastTauntAt = Time.time;
				}
	
				
				animationControl.GetComponent<Animation>().Play("J_FoxRide1");  
		}
        // If both flags are raised in one frame, the drop spawns first and the throw waits,
        // because enemyFire stays set until a later call.
        if (enemyDrop)
        {
            if (enemyPath != null) 
            {
                // The integer Random.Range picks any index of obstacle, which must hold at least
                // one prefab.
                int f = Random.Range(0, obstacle.Length);
                // The seam check keeps pathPercent at 0.03 or more here, so pathPercent - 0.01
                // stays at 0.02 or higher.
                Vector3 oPosition = iTween.PointOnPath(enemyPath, pathPercent - 0.01f) + new Vector3(0f, 1, 0f);
                GameObject ob = Instantiate(obstacle[f], oPosition, Quaternion.identity);
				ob.transform.LookAt(playerMesh);
                enemyDrop = false;
				
				soundSource.clip = foxTossOne;	
				if (!soundSource.isPlaying) { soundSource.Play(); }
            }
        }
        else if (enemyFire)
        {
            if (enemyPath != null) 
            {
                Vector3 bPosition = iTween.PointOnPath(enemyPath, pathPercent - 0.01f) + new Vector3(0f, 1, 0f);
                GameObject bb = Instantiate(bomb, bPosition, Quaternion.identity);
				bb.transform.LookAt(playerMesh);

                enemyFire = false;

				soundSource.clip = foxTossTwo;	
				if (!soundSource.isPlaying) { soundSource.Play(); }

           }
        }  
    }
	
    /// <summary>
    /// Same timers and spawning as MoveKart, but with no level-time gate, one clip for both
    /// attacks, and animationControl2.
    /// </summary>
    public void MoveEnemy() {
		// After Die the running fox no longer moves, attacks or changes sound.
		if (dead) { return; }
		
		// The first call after the cart falls swaps the loop to the run sound and plays the
		// cart-destroyed clip; the clip check keeps this to one time.
		if (movingSource.clip != foxRun) { 
			soundSource.clip = wagonDestroyed;	
			soundSource.Play();
			movingSource.clip = foxRun;
			movingSource.Play();
		}
	
        enemySpeed = Random.Range(enemyMin,enemyMax);
		sceneTimer += Time.deltaTime;

		if (!dead) { enemyPosition += Time.deltaTime * enemySpeed; }	
		
		transform.position = new Vector3(enemyfloorPosition.x, transform.position.y, enemyfloorPosition.z);
		
        if (pathPercent >= 0.97f || pathPercent < 0.03f)
        {
            throwtimer = sceneTimer;
            droptimer = sceneTimer + attack2After-attackAfter; 
            return;
        }
		
        Vector3 forward = transform.TransformDirection(Vector3.back);

        if (sceneTimer - throwtimer >= (rateoffire-1.0f) && Physics.Raycast(transform.position,forward,10))
        {
			animationControl2.GetComponent<Animation>().Play("J_FoxRunAttack1");  
        }
		
        if (sceneTimer - throwtimer >= rateoffire && Physics.Raycast(transform.position,forward,10)) 
        {
            throwtimer = sceneTimer;
            enemyFire = true;           
            bombThrow = false;
        }

        // The drop clip is not started while the dig state is enabled.
        if (sceneTimer - droptimer >= (rateofdrop - 0.5f) && !animationControl2.GetComponent<Animation>()["J_AttackDig1"].enabled)
        {
			animationControl2.GetComponent<Animation>().Play("J_FoxRunAttack1");  
        }
		
        if (sceneTimer - droptimer >= rateofdrop)
        {
            droptimer = sceneTimer;
            enemyDrop = true; 
            bombReady = false;
        }	
		
		
		
		// The run clip resumes only while the run attack clip is not playing.
		if (!animationControl2.GetComponent<Animation>().IsPlaying("J_FoxRunAttack1"))
		{
				if (!animationControl.GetComponent<Animation>().IsPlaying("J_FoxRide1") && Time.time - lastTauntAt > 10+ Random.Range(0,10)) {
					idleSource.clip = foxTaunt;	
					if (!idleSource.isPlaying) { idleSource.Play(); }
					lastTauntAt = Time.time;
				}
	
		animationControl2.GetComponent<Animation>().Play("J_FoxRun1");  
		}	

        if (enemyDrop)
        {
            if (enemyPath != null) 
            {
                int f = Random.Range(0, obstacle.Length);
                Vector3 oPosition = iTween.PointOnPath(enemyPath, pathPercent - 0.01f) + new Vector3(0f, 1, 0f);
                GameObject ob = Instantiate(obstacle[f], oPosition, Quaternion.identity);
				ob.transform.LookAt(playerMesh);
                enemyDrop = false;
				
				soundSource.clip = foxTossOne;	
				if (!soundSource.isPlaying) { soundSource.Play(); }
            }
        }
        else if (enemyFire)
        {
            if (enemyPath != null) 
            {
                Vector3 bPosition = iTween.PointOnPath(enemyPath, pathPercent - 0.01f) + new Vector3(0f, 1, 0f);
                GameObject bb = Instantiate(bomb, bPosition, Quaternion.identity);
				bb.transform.LookAt(playerMesh);

                enemyFire = false;

				soundSource.clip = foxTossTwo;	
				if (!soundSource.isPlaying) { soundSource.Play(); }
           }
        }	
    }

	
	/// <summary>
	/// Setting dead halts advance in both movers and plays the death clip on the running model.
	/// </summary>
	public void Die() {
		dead = true;
		animationControl2.GetComponent<Animation>().Play("J_FoxRunHit2");
	}
	
}
