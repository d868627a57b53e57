/*
 * Runs the second boss fight. Start puts the player on the first module's path, sets gravity and
 * zeroes the attack clocks. Update then handles the pause key, the timed shell drops and three
 * toad attacks: a full-wave jump, a stomp that sends two small waves, and a tongue lash. The
 * attack clocks advance only once attackAfter seconds have passed since level load. Waves held in
 * firstWave and secondWave are moved every frame and destroyed after fixed lifetimes. BossDead,
 * ResetTimers, StartJump and EndGame let other objects stop, restart or trigger parts of this
 * loop.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Boss2Controller : MonoBehaviour {

	public List<Transform> controlsPath;
	public ObstacleClass[] obstacles;
	public ModuleClass[] modules;
	public CameraControl camera;
	public CharacterClass playerOne; 
	public TextAsset test;
	public ToadScript toadBoss;
	public ModuleController moduleController;
	public GameObject lilyPad;
	
	// Wave Attack
	public WaveAttack wave;
	// Fullwave Attack
	public WaveAttack bigwave;

	/// <summary>
	/// Holds either a stomp's first small wave or a landed full wave, and Update tells them apart
	/// by instance name.
	/// </summary>
	private WaveAttack firstWave;
	private WaveAttack secondWave;
	
	// Toad Rotation
	public float enemyRotation;

	// Player Gravity
	public float gravity;

	// Fullwave Timer
	private float fullWave;
	/// <summary>
	/// Seconds since the current jump sequence began; the jump, fall and land steps wait for more
	/// than 2, 3 and 4 seconds.
	/// </summary>
	private float bigwaveTimer;
	/// <summary>
	/// Lifetime of the full wave in firstWave; at 3 seconds the wave is destroyed and this goes
	/// back to 0.
	/// </summary>
	private float bigwaveAttack;
	/// <summary>
	/// Wind-up clock that runs only while a jump is triggered: the big wave starts at 1 second and
	/// the trigger clears at 1.5.
	/// </summary>
	private float fullWaveTimer;

	// Did fullwave attack
	public bool bigWaveAttack;

	// Wave Timer
	private float oneWave;
	private float smallwaveTimer;
	/// <summary>
	/// Lifetime of a small wave in firstWave, which is destroyed at 2 seconds.
	/// </summary>
	private float smallwaveAttack;
	private float oneWaveTimer;

	// Did wave attack
	public bool smallWaveAttack;

	// mediumWave Timer
	private float twoWave;
	/// <summary>
	/// Seconds stomp2 has been playing; it is reset whenever stomp2 is not playing.
	/// </summary>
	private float mediumwaveTimer;
	/// <summary>
	/// Lifetime of secondWave, which is destroyed at 2 seconds.
	/// </summary>
	private float mediumwaveAttack;
	/// <summary>
	/// Wind-up after twoWave reaches 20; the stomp is requested once this reaches 2 seconds.
	/// </summary>
	private float twoWaveTimer;
	
	// Did wave attack
	public bool mediumWaveAttack;
	
	// Tongue Timer
	private float theTongue;
	private float tongueTimer;
	private float tongueAttack;
	private float theTongueTimer;

	// Fullwave camera specific attributes
	public float camera_pos_animation_time = 0;
	public float camera_xAdjust            = 0;
	public float camera_yAdjust            = 0;
	public float camera_zAdjust            = 0;
	public float camera_axis_animation_time = 0;
	public float camera_xAxis_Rotation     = 0;
	public float camera_yAxis_Rotation     = 0;
	public float camera_zAxis_Rotation     = 0;
	public float camera_field_view;

	// Toad Speedrotate
	public bool speedUp;
	public bool normalSpeed;
	
	// Did tongue attack
	public bool tongue;

	// Game over
	private bool gameOver;

	// Fullwave Attack attributes
	private bool warning;
	private bool jump;
	private bool fall;
	private bool land;
	
	// Tongue control variables
	private bool tongued;

	/// <summary>
	/// Player position sampled once per tongue lash. Only its y is used, so the tongue keeps that
	/// height while it tracks the player's x and z.
	/// </summary>
	private Vector3 firsttarget = new Vector3(0,0,0);

	// Fullwave control variables
	private bool doJump;

	private Vector3 openMouth;

	public GameObject shell;
	/// <summary>
	/// Seconds after level load before the attack clocks start to run.
	/// </summary>
	public float attackAfter = 20.0f;
	public float shellInterval = 10.0f;

	private GameObject tempShell;

	private bool isDead;

	public AudioClip bigWaveSound;
	public AudioClip smallWaveSound;
	public AudioClip tongueSound;
	public AudioClip stompOneSound;
	public AudioClip stompTwoSound;

	private Settings levelSettings;

	public GameObject[] standingEnemy;
	public GameObject[] standingEnemyPoint;

	public GameObject shellParticleEffect;
	public Transform shellSpot1;
	public Transform shellSpot2;
	public Transform shellSpot3;

	/// <summary>
	/// Spot index 0 to 2 of a shell whose warning effect has appeared but which has not spawned
	/// yet; -1 when no shell is pending.
	/// </summary>
	private int spawnAt = -1;

	public float shellParticleDelay = 0.5f;
	private float lastShellSpawn;

	
	void OnDrawGizmos(){
		iTween.DrawPath (controlsPath, Color.blue);
	}

	// Use this for initialization
	void Start (){
		// Start needs a CharacterClass, a CameraControl and a Settings object in the scene, and it
		// loads the player's settings from the test XML asset.
		playerOne = FindObjectOfType (typeof (CharacterClass)) as CharacterClass;
		playerOne.gameObject.transform.localScale = new Vector3 (1,1,1);
		playerOne.GameAsset = test;
		playerOne.LoadXML ();
		playerOne.lookAheadAmount = .1f;
		camera = FindObjectOfType (typeof (CameraControl)) as CameraControl;
		
		controlsPath = new List<Transform>();
		// getPath must run before modules is read. The player then starts on the first node of the
		// first module's path.
		moduleController.getPath();
		modules = moduleController.modules;
		controlsPath = modules[0].pathList;
		playerOne.controlsPath = controlsPath;
		playerOne.transform.position = controlsPath[0].transform.position;
		// Physics.gravity is global, so every rigidbody in the scene that uses gravity, the shells
		// included, falls with this value.
		Physics.gravity = new Vector3(0, gravity,0);
		fullWave = 0;
		oneWave = 0;
		twoWave = 0;
		theTongue = 0;

		levelSettings = FindObjectOfType (typeof (Settings)) as Settings;
		levelSettings.SetSoundVolume();
	}
	
	// Update is called once per frame
	void Update () {
		// After EndGame nothing in Update runs, not even the pause key. After BossDead the pause
		// key still works but nothing below it does.
		if(gameOver || playerOne == null)
			return;

		// pause error crash check 
		if(Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Pause)) {
			// A timeScale of 0 also stops Time.time and Time.deltaTime, so the shell and attack
			// clocks freeze while the game is paused.
			if(Time.timeScale == 0) {
				Time.timeScale = 1.0f;
				
				if(GameObject.Find("PauseCamera") != null)
					GameObject.Find("PauseCamera").GetComponent<Camera>().enabled = false;
				
				GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().ResumeSound();
			}
			else {
				Time.timeScale = 0.0f;
				
				if(GameObject.Find("PauseCamera") != null)
					GameObject.Find("PauseCamera").GetComponent<Camera>().enabled = true;
				
				GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().PauseSound(); 
			}
		}

		if(isDead) {
			return;
		}

		// Shells drop in two stages: a warning effect appears at a random spot, and
		// shellParticleDelay later the shell falls there. With values of 10 and 0.5, the effect
		// appears after 10 s and the shell after 10.5 s. The next effect comes after 20.5 s,
		// because lastShellSpawn is taken when the shell spawns.
		if(Time.time - lastShellSpawn > shellInterval && spawnAt == -1) {
			// The int overload excludes the upper bound, so this gives 0, 1 or 2.
			int spawn = UnityEngine.Random.Range(0, 3);

			if(shellParticleEffect != null) {
				if(spawn == 0)
					Instantiate(shellParticleEffect, shellSpot1.position, Quaternion.identity);
				if(spawn == 1)
					Instantiate(shellParticleEffect, shellSpot2.position, Quaternion.identity);
				if(spawn == 2)
					Instantiate(shellParticleEffect, shellSpot3.position, Quaternion.identity);
			}

			spawnAt = spawn;
		}

		if(Time.time - lastShellSpawn > shellInterval + shellParticleDelay && spawnAt != -1) {
			// Spawn shell between 1-3
			if(spawnAt == 0)
				tempShell = Instantiate (shell,shellSpot1.position,Quaternion.identity);
			if(spawnAt == 1)
				tempShell = Instantiate (shell,shellSpot2.position,Quaternion.identity);
			if(spawnAt == 2)
				tempShell = Instantiate (shell,shellSpot3.position,Quaternion.identity);
			tempShell.GetComponent<Rigidbody>().useGravity = true;
			tempShell.GetComponent<Shells>().startingShellPosition = spawnAt;

			spawnAt = -1;
			lastShellSpawn = Time.time;
		}

		// Toad full wave timers
		if (Time.timeSinceLevelLoad > attackAfter) {
			fullWave += Time.deltaTime;
			oneWave += Time.deltaTime;
			twoWave += Time.deltaTime;
			theTongue += Time.deltaTime;
		}
		

		// A jump is started either by StartJump or by 59 seconds of the full-wave clock. While it
		// winds up, the stomp and tongue clocks are held at zero so those attacks do not overlap
		// it; a lash cut short goes back to the rest point.
		if(doJump || (fullWave >= 59))
		{	
			twoWave = 0;
			theTongue = 0;
			toadBoss.tongue.transform.position = toadBoss.originalTongue;
			tongued = false;
			fullWaveTimer += Time.deltaTime;			
		}
		
			normalSpeed = true;
			
			
			// For example, after a trigger the big wave starts 1 second later. fullWave,
			// fullWaveTimer and doJump clear at 1.5 seconds, so the wind-up ends while the jump
			// itself is still running.
			if(fullWaveTimer >= 1)
				bigWaveAttack = true;
			
			if(fullWaveTimer >= 1.5)
			{
				fullWaveTimer = 0;
				fullWave = 0;
				doJump = false;
			}
			
				//Wave down		

			
			if(bigWaveAttack)
			{
				// Each step fires only when the previous step succeeded, its own animation is not
				// already playing and bigwaveTimer has passed its mark. The toad's return value is
				// stored as that step's flag.
				bigwaveTimer += Time.deltaTime;
				if(!toadBoss.IsAnimationPlaying("BF_warning")&&warning==false)
				{
					warning = toadBoss.Warning();
				}
				if(!toadBoss.IsAnimationPlaying("BF_Jump") && warning == true && jump==false && bigwaveTimer > 2)
				{
					jump = toadBoss.Jump();
				}
				
				if(!toadBoss.IsAnimationPlaying("BF_FallLoop") && jump == true && fall == false && bigwaveTimer > 3)
				{
					fall = toadBoss.Fall();
				}
				
				if(!toadBoss.IsAnimationPlaying("BF_Land")&&fall==true&&land==false && bigwaveTimer > 4)
				{ 	
					
					// On landing, the full wave is stored in firstWave, which replaces any small wave
					// reference still held there.
					firstWave = Instantiate(bigwave);
					firstWave.isInitial = false;
					firstWave.Setup();
					firstWave.GetComponent<AudioSource>().clip = bigWaveSound;
					firstWave.GetComponent<AudioSource>().Play();
					
					// land is set and then cleared with the other flags in the same frame, so the
					// sequence can start over. Clearing bigWaveAttack also zeroes bigwaveTimer on
					// the next frame.
					land = toadBoss.Land();
					warning = false;
					jump = false;
					fall = false;
					land = false;
					twoWave = 0;
					bigWaveAttack = false;
					
					// Spawn shell between 1-3
					int newShellPos = UnityEngine.Random.Range(0, shell.GetComponent<Shells>().shellPlaces.Length);
					tempShell = Instantiate (shell, shell.GetComponent<Shells>().shellPlaces[newShellPos].position, shell.transform.rotation);
					tempShell.GetComponent<Rigidbody>().useGravity = true;
					tempShell.GetComponent<Shells>().startingShellPosition = newShellPos;

					// A standing enemy, picked at random from standingEnemy, appears only at
					// points more than 10 units from the player.
					foreach (GameObject enemyPoint in standingEnemyPoint) {
						if(Vector3.Distance(playerOne.transform.position, enemyPoint.transform.position) > 10) {
							Instantiate (standingEnemy[UnityEngine.Random.Range(0, standingEnemy.Length)], enemyPoint.transform.position, Quaternion.identity);
						}
					}
				}
			}
			else
			{
				bigwaveTimer = 0;
			}
			
			// From 20 seconds on twoWave, the toad spins fast and the tongue clock is held at 0
			// until the stomp is requested.
			if(twoWave >= 20)
			{
				mediumwaveTimer = 0;
				twoWaveTimer +=Time.deltaTime;
				speedUp = true;
				normalSpeed = false;
				theTongue = 0;
				
			}else
			{
				speedUp = false;
				normalSpeed = true;
			}
				if(twoWaveTimer >= 2)
				{				
					mediumWaveAttack = true;
					speedUp = false;
					normalSpeed = false;
					twoWaveTimer = 0;
					twoWave = 0;
				}
				
				// The request is cleared in the same frame, so if stomp2 is already playing the
				// request is dropped rather than queued.
				if(mediumWaveAttack)
				{	
					if(!toadBoss.IsAnimationPlaying("stomp2"))
					{
						toadBoss.Stomp2();
						mediumwaveTimer = 0;
					}
					mediumWaveAttack = false;
				}
				
				if(toadBoss.IsAnimationPlaying("stomp2"))
				{
					mediumwaveTimer += Time.deltaTime;
					// While stomp2 plays, the first small wave appears after 2 seconds in firstWave and
					// the second after 4 seconds in secondWave. The null checks ensure each wave is
					// created only once per stomp.
					if(mediumwaveTimer > 4&& secondWave == null)
					{
						secondWave = GameObject.Instantiate(wave);
						secondWave.isInitial = false;
						secondWave.Setup();
						secondWave.GetComponent<AudioSource>().clip = smallWaveSound;
						secondWave.GetComponent<AudioSource>().Play();
						mediumWaveAttack = false;
						GetComponent<AudioSource>().clip = stompTwoSound;
						if(!GetComponent<AudioSource>().isPlaying)
							GetComponent<AudioSource>().Play();
					}
					else if (mediumwaveTimer > 2 && firstWave == null && secondWave == null ) 
					{
						firstWave = GameObject.Instantiate(wave);
						firstWave.isInitial = false;
						firstWave.Setup();
						firstWave.GetComponent<AudioSource>().clip = smallWaveSound;
						firstWave.GetComponent<AudioSource>().Play();
						GetComponent<AudioSource>().clip = stompOneSound;
						if(!GetComponent<AudioSource>().isPlaying)
							GetComponent<AudioSource>().Play();
					}
					
				}
				else
				{
					mediumwaveTimer = 0;
				}
			
			// The tongue cycle runs on theTongue and is checked from the latest stage down, so one
			// stage runs per frame. The toad idles at 6.8 s, the mouth opens from 7 to 8, the
			// tongue chases the player from 8 to 8.5 and retracts from 8.5 to 9.5, and then the
			// clock restarts.
			if(theTongue >= 9.5f){
				theTongue = 0;
				tongued = false;
				toadBoss.Idle();
				
			}
			else if(theTongue >= 8.50f)
			{
				// Slerp by Time.deltaTime*8 moves the tongue a fraction of the remaining distance
				// each frame, about 13% at 60 fps.
				toadBoss.tongue.transform.position = Vector3.Slerp( toadBoss.tongue.transform.position,toadBoss.originalTongue,Time.deltaTime*8); 
			}
			else if(theTongue >= 8.0f)
			{
				if(!tongued)
				{
					firsttarget = new Vector3(playerOne.transform.position.x, playerOne.transform.position.y, playerOne.transform.position.z);
					tongued = true;
				}
				Vector3 target = new Vector3(playerOne.transform.position.x, firsttarget.y, playerOne.transform.position.z);
				toadBoss.tongue.transform.position = Vector3.Slerp( toadBoss.tongue.transform.position, target, Time.deltaTime*8);
				
				GetComponent<AudioSource>().clip = tongueSound;
				if(!GetComponent<AudioSource>().isPlaying)
					GetComponent<AudioSource>().Play();
				
			}
			else if(theTongue >= 7.0f)
			{ 
				// The target is offset from the mouth's current position, so for that whole second
				// the mouth keeps drifting toward +x and -y.
				openMouth = new Vector3(toadBoss.mouth.transform.position.x+.01f,toadBoss.mouth.transform.position.y-.1f, toadBoss.mouth.transform.position.z);
				toadBoss.mouth.transform.position = Vector3.Slerp( toadBoss.mouth.transform.position,openMouth,Time.deltaTime*10); 
				toadBoss.GetComponent<Animation>().Stop();
			}
			else if(theTongue >= 6.8f)
				toadBoss.Idle();
		
		if(speedUp)
		{ toadBoss.SpeedRotate(); }
		if(normalSpeed)
		{ toadBoss.EnemyRotation(); }
			
		//Checking for existing waves.
		if(firstWave != null && firstWave.name.Contains("FullWave"))
		{
			bigwaveAttack+= Time.deltaTime;
			firstWave.FullWave ();
		}
		else if(firstWave != null && firstWave.name.Contains("Wave"))
		{
			smallwaveAttack+= Time.deltaTime;
			firstWave.Wave();
		}
			
		if(secondWave != null)
		{
			mediumwaveAttack+=Time.deltaTime;				
			secondWave.Wave();
		}
		
		//Time to destroy those waves.
		if(bigwaveAttack >= 3 && firstWave != null && firstWave.name.Contains("FullWave"))
		{
			firstWave.Destroy();
			bigwaveAttack = 0;
		}
		else if(smallwaveAttack >= 2 && firstWave != null && firstWave.name.Contains("Wave"))
		{
			firstWave.Destroy();
			smallwaveAttack = 0;
		}
		if(secondWave != null && mediumwaveAttack >= 2)
		{
			secondWave.Destroy();
			mediumwaveAttack = 0;
		}
			
		
		
	}

	// Called by the toad controller.
	public void BossDead() {
		// Everything in Update after the pause key stops running from here on.
		isDead = true;
		return;
	}
	
	/// <summary>
	/// Switches to the Boss2Post camera view and mutes this object and the toad; gameOver halts
	/// Update completely.
	/// </summary>
	public void EndGame() {
		camera.Select ("Boss2Post");
		gameOver = true;
		GetComponent<AudioSource>().mute = true;
		toadBoss.GetComponent<AudioSource>().mute = true;
	}
	/// <summary>
	/// Starts the full-wave wind-up without waiting for the 59-second clock. The flag clears when
	/// the wind-up ends.
	/// </summary>
	public void StartJump()
	{
		doJump = true;
	}
	
	/// <summary>
	/// Called by the toad after each hit: the attack clocks start over, as at Start, and a lash cut
	/// short goes back to the rest point.
	/// </summary>
	public void ResetTimers()
	{
		// fullWaveTimer, twoWaveTimer and doJump are left as they are, so a wind-up already under
		// way still finishes.
		fullWave = 0;
		oneWave = 0;
		twoWave = 0;
		theTongue = 0;
		toadBoss.tongue.transform.position = toadBoss.originalTongue;
		tongued = false;
	}
}
