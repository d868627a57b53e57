/*
 * Drives a player character that runs along a path of transforms, reading its tuning from an XML
 * text asset at start and writing it back on request. Each frame Update checks the camera, the
 * pause flag and a start-up delay, then resolves combo attacks, deaths, landings, animations and
 * particles, reads swipe or arrow-key input, and finally moves the body along the path. Collision
 * and trigger callbacks change Lives, the jump and dive flags and the death flag, which the next
 * Update turns into effects, a camera pause and a restart from the path start. Attack, slide and
 * spin windows run as coroutines that set and clear shared flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class CharacterClass : MonoBehaviour
{

	// Character Animations 
	public Animation kittyAnim;

	public GameObject[] clawWeapons = null;
	public GameObject[] swordWeapons = null;
	public GameObject[] staffWeapons = null;
	public GameObject[] twinWeapons = null;
	/// <summary>
	/// Renderers of these objects are switched off once, by Update, when Lives first reaches five
	/// or below; nothing here switches them back on.
	/// </summary>
	public GameObject[] armPieces = null;

	/// <summary>
	/// XML text read by LoadXML in Start; its asset name also names the file that SaveXML rewrites
	/// under Application.dataPath.
	/// </summary>
	public TextAsset GameAsset;
	/// <summary>
	/// Waypoints passed to iTween.PointOnPath; MoveCharacter does nothing when the list is empty or
	/// its first entry is null.
	/// </summary>
	public List<Transform> controlsPath;
	private string PLAYER_CONTROLS;
	/// <summary>
	/// Path fraction advanced per second: MoveCharacter adds Time.deltaTime * speed to
	/// pathPosition, so a speed of 0.02 covers the whole path in 50 seconds. LoadXML sets it first,
	/// then Start replaces it from Settings outside the boss scenes.
	/// </summary>
	public float speed;
	// Speed of the character along curve
	private float tempspeed;
	// Temp store for player's speed to restore after forcing it to a stop
	public float hangForce;
	// Force of the upward push of a projected attack
	public float hangTime;
	// Duration of the projected attack
	public float slideTime;
	// Duration of the slide attack
	public float tailTime;
	// Duration of the spin attack
	public float jumpForce;
	// Speed of upward jump
	public float doubleJumpForce;
	// Speed of 2nd upward jump
	public float diveSpeed;
	// Speed of downward dive
	public float gravity;
	// Gravity of the character
	public float runAnimation_speed;
	public float runAnimation_time;
	public float jumpAnimation_speed;
	public float jumpAnimation_time;
	public float landAnimation_speed;
	public float landAnimation_time;
	public float land2Animation_speed;
	public float land2Animation_time;
	public float land3Animation_speed;
	public float land3Animation_time;
	public float diveAnimation_speed;
	public float diveAnimation_time;
	public float slideAnimation_speed;
	public float slideAnimation_time;
	public float fallAnimation_speed;
	public float fallAnimation_time;
	public float doubleAnimation_speed;
	public float doubleAnimation_time;
	public float swordAnimation_speed;
	public float swordAnimation_time;
	public float swordAnimation2_speed;
	public float swordAnimation2_time;
	public float swordAnimation3_speed;
	public float swordAnimation3_time;
	public float clawAnimation_speed;
	public float clawAnimation_time;
	public float clawAnimation2_speed;
	public float clawAnimation2_time;
	public float clawAnimation3_speed;
	public float clawAnimation3_time;
	public float staffAnimation_speed;
	public float staffAnimation_time;
	public float staffAnimation2_speed;
	public float staffAnimation2_time;
	public float staffAnimation3_speed;
	public float staffAnimation3_time;
	public float twinAnimation_speed;
	public float twinAnimation_time;
	public float twinAnimation2_speed;
	public float twinAnimation2_time;
	public float twinAnimation3_speed;
	public float twinAnimation3_time;
	public float attackAnimation_speed;
	public float attackAnimation_time;
	public float tailAnimation_speed;
	public float tailAnimation_time;
	public float sheathAnimation_speed;
	public float sheathAnimation_time;
	public float sheath2Animation_speed;
	public float sheath2Animation_time;
	public float sheath3Animation_speed;
	public float sheath3Animation_time;
	public float sheath4Animation_speed;
	public float sheath4Animation_time;

	/// <summary>
	/// Set at runtime in the inspector to make Update call SaveXML once; Update clears it straight
	/// after, so each toggle saves a single time.
	/// </summary>
	public bool SAVE_CHANGES = false;

	private string COMBO_CONTROLS;
	public float lastSwing = 0;
	// Time of the last swing input
	public float nextSwing = 0;
	// Time of the next swing input (allowing combo to work)
	private float sceneTimer = 0;
	// The time value that is accessed by other scripts.
	private bool swing = false;
	// Whether the character is swinging the ring-gourd or not
	private float firstone = 0;
	// Records the time at which the first sheild swing (left or right)
	private float secondone = 0;
	// Records the time at which the second sheild swing (left or right)
	public float pathPosition;
	/// <summary>
	/// Maximum downward ray distance from the path point; if no floor lies within 10 units,
	/// floorPosition keeps its previous value.
	/// </summary>
	private float rayLength = 10.0f;
	/// <summary>
	/// Path fraction added to pathPosition to get the point the character faces; 0.1 means a tenth
	/// of the whole path ahead.
	/// </summary>
	public float lookAheadAmount = 0.1f;
	private RaycastHit hit;
	/// <summary>
	/// Last floor point hit under the current path point; it is the horizontal target MoveCharacter
	/// moves toward.
	/// </summary>
	private Vector3 floorPosition;
	/// <summary>
	/// Vertical Rigidbody velocity cached near the top of each gameplay Update; Jump and the
	/// falling test read this cached value rather than a fresh one.
	/// </summary>
	private float velocity;

	private float distToGround;

	/// <summary>
	/// Values index the particles array, so the inspector order of particles must follow this
	/// order: death is 0, run is 7 and armordeath is 8.
	/// </summary>
	enum particle
	{
		death,
		hardland,
		medland,
		slide,
		softland,
		jump2,
		jump1,
		run,
		armordeath
	}

	enum weapon
	{
		sword,
		spear,
		sai,
		claws
	}

	private bool attacking = false;
	// Whether or not the character is in an attack ani
				   
	private bool doubleJumping = false;
	// Whether or not the character has double jumped in air during the rise, not a factor on falling from ledge
	private bool jumping = false;
	// Whether the character has jumped or not.  Watch out when you tie this to all attack controls
	private bool falling = false;
	// Whether the character is  moving downwards
	private bool sliding = false;
	/// <summary>
	/// Set by Dive and cleared only by landing on an Obstacle or Ground collision; while it is set
	/// and the character is airborne, Update replays the dive animation every frame.
	/// </summary>
	public bool diving = false;
	// Whether or not the character is diving
	private bool tailspin = false;
	public bool unarmed = false;
	/// <summary>
	/// Cleared by a ground jump and set again by landing collisions or while sliding; it chooses
	/// Slide or Dive for down input and running or airborne handling in Update.
	/// </summary>
	private bool grounded = true;
	// Whether or not the character is grounded

	public string attack1 = String.Empty;
	public string attack2 = string.Empty;
	public string attack3 = String.Empty;
	public string sheath1 = String.Empty;


	private AnimationState runState;
	private AnimationState jumpState;
	private AnimationState slideState;

	private AnimationState doubleState;

	private AnimationState fallingState;

	private AnimationState landrollState;

	private AnimationState diveState;

	private AnimationState landsoftState;
	private AnimationState landmedState;


	private AnimationState swordState;
	private AnimationState swordState2;
	private AnimationState swordState3;
	private AnimationState clawState;
	private AnimationState clawState2;
	private AnimationState clawState3;
	private AnimationState staffState;
	private AnimationState staffState2;
	private AnimationState staffState3;

	private AnimationState twinState;
	private AnimationState twinState2;
	private AnimationState twinState3;

	private AnimationState tailState;

	/// <summary>
	/// Recomputed on every characterAttack call: true whenever none of the three attack animations
	/// is playing.
	/// </summary>
	private bool sheathing = true;

	private AnimationState sheathState;
	private AnimationState sheathState2;
	private AnimationState sheathState3;
	private AnimationState sheathState4;


	// Score columns
	public int Score;
	public int Health;
	public int Stamina;
	/// <summary>
	/// Current lives, armor included; UpdateLives sets it to MaxLives plus Armor. Hits lower it
	/// except in the tutorial scene, values of five or more count as armored, and zero or less ends
	/// the game.
	/// </summary>
	public int Lives;
	/// <summary>
	/// Base lives read from the Lives element of the XML; SaveXML writes this value back, not the
	/// current Lives.
	/// </summary>
	public int MaxLives;
	/// <summary>
	/// Copied from Settings.GetArmor by UpdateLives and added on top of MaxLives.
	/// </summary>
	public int Armor;

	/// <summary>
	/// Set by fatal collisions; the next gameplay Update spawns the death effect, restarts the path
	/// and clears it again.
	/// </summary>
	public bool death = false;
	// Whether the character has died or not

	public float pathPercent;
	/// <summary>
	/// True while movement is halted after a death or outside gameplay; Update clears it once
	/// sceneTimer passes pause, except in Boss1Scene.
	/// </summary>
	public bool cameraPause = false;
	// Whether the camera has been paused (after death)
	private float pause = 0;
	// The timer that determines whether the camera pause program will load

	// Character Sounds and Particles
	private ParticleSystem running;
	/// <summary>
	/// running and slider hold live clones of the run and slide particle templates; each is created
	/// on first need and destroyed when its state ends.
	/// </summary>
	private ParticleSystem slider;
	/// <summary>
	/// Set by a ground jump so that the next Update plays the jump animation and burst particles
	/// exactly once.
	/// </summary>
	private bool liftoff = false;
	/// <summary>
	/// Particle templates indexed by the particle enum; clones are spawned from them, and the run
	/// and slide clones copy their template's transform every frame.
	/// </summary>
	public ParticleSystem[] particles;

	/// <summary>
	/// Weapon hit collider, enabled only while an attack animation plays. OnCollisionEnter ignores
	/// Death contacts made through this collider.
	/// </summary>
	public Collider weapons;
	/// <summary>
	/// Only the first trail is touched here, switched off when the weapon is sheathed.
	/// </summary>
	public TrailRenderer[] trails;

	/// <summary>
	/// Particle systems found under currentWeapon and currentWeapon2, collected by Update while the
	/// first list is empty. characterAttack reads weaponParticles2 at the same index, so when it is
	/// non-empty it needs at least as many entries as weaponParticles.
	/// </summary>
	public Component[] weaponParticles;
	public Component[] weaponParticles2;

	/// <summary>
	/// The weapon's tag, Claw, Staff, Sword or Twin, chooses the attack and sheath animation names
	/// and the default attack sounds.
	/// </summary>
	public GameObject currentWeapon;
	public GameObject currentWeapon2;

	/// <summary>
	/// Carries the looping run sound and landing sounds; the component's own AudioSource plays
	/// attacks, jumps and hits.
	/// </summary>
	public AudioSource characterSounds;
	public AudioClip run;
	public AudioClip jump;
	public AudioClip jump2;
	public AudioClip land;
	public AudioClip landSoftClip;
	public AudioClip landMediumClip;
	public AudioClip rollClip;
	public AudioClip attack;
	public AudioClip slideClip;
	public AudioClip diveClip;
	public AudioClip dieClip;
	public AudioClip armorDieClip;
	public AudioClip tailWhipClip;

	public AudioClip claw1Clip;
	public AudioClip staff1Clip;
	public AudioClip sword1Clip;
	public AudioClip twin1Clip;

	public AudioClip claw2Clip;
	public AudioClip staff2Clip;
	public AudioClip sword2Clip;
	public AudioClip twin2Clip;

	public AudioClip claw3Clip;
	public AudioClip staff3Clip;
	public AudioClip sword3Clip;
	public AudioClip twin3Clip;

	/// <summary>
	/// Per-weapon combo sounds indexed by combo step 0, 1 and 2, so each array in use needs at
	/// least three entries.
	/// </summary>
	public AudioClip[] woodenSwordClip, twinClubsClip, moonScytheClip, darkKatanaClip, clawsOfTheBeast;

	/// <summary>
	/// Pool for PlayRandomSound, played through the AudioSource that Start adds.
	/// </summary>
	public AudioClip[] randomSounds;
	public AudioSource randomSoundPlayer;

	/// <summary>
	/// False until Update has chosen the attack names and turned on gravity and the collider; the
	/// menu branch resets it so this setup repeats on return to gameplay.
	/// </summary>
	public bool placed = false;

	private Settings gameSettings;

	public GameObject spotlight = null;

	public GameObject kittyMesh;

	/// <summary>
	/// Set by PauseSound and cleared by ResumeSound; while set, Update skips all gameplay.
	/// </summary>
	private bool pauseCalled = false;

	/// <summary>
	/// Shared cooldown stamp for tongue and Wave triggers: either one sets it, so both are ignored
	/// for one second after any hit from them.
	/// </summary>
	private float lastTongueHit;

	/// <summary>
	/// Makes the end-of-game handling run once even though Lives stays at or below zero on later
	/// frames.
	/// </summary>
	private bool endGameCalled = false;

	/// <summary>
	/// Time of the last counted hit; Death contacts need 0.3 seconds after it, enemy and
	/// EnemyObstacle hits need 2 seconds.
	/// </summary>
	private float invincibleStart;

	/// <summary>
	/// isAttacking and isDefending together protect from enemy contacts and turn a tongue hit back
	/// on the boss; attacks and dives set the first, the spin sets the second.
	/// </summary>
	public bool isAttacking;

	public GameObject deathParticle;
	public GameObject doubleJumpParticle;

	/// <summary>
	/// Screen position where the current touch began; the swipe direction is measured from it.
	/// </summary>
	private Vector2 touchStartPos;
	private bool touching;

	public GameObject mesh;
	public GameObject leftEye, rightEye;

	/// <summary>
	/// Time and position at the end of the previous MoveCharacter call, the start point of this
	/// frame's horizontal lerp.
	/// </summary>
	private float lastTime;
	private Vector3 lastPos;
	public bool isDefending;
	public GameObject spawnParticle;

	private int count = 0;

	/// <summary>
	/// Set once a swipe has fired and cleared only when no finger touches, so one touch gives at
	/// most one action.
	/// </summary>
	private bool hasCommitedTouch = false;

	/// <summary>
	/// Ensures the arm pieces are hidden only once.
	/// </summary>
	private bool armorIsHidden;

	private CameraControl cameraControlls;

	/// <summary>
	/// Real time when a level with build index above 1 loaded; Update measures its 2.7 and 3.5
	/// second start-up delays from it.
	/// </summary>
	private float startUpTime;

	/// <summary>
	/// Read from DatabaseUsage in Start; when false only the arrow keys give input.
	/// </summary>
	private bool swypeControl = true;

	/// <summary>
	/// Lets the spawn particle appear once per load during the pause phase.
	/// </summary>
	private bool showSpawnParticle = true;

	// Use this for initialization
	private void Start()
	{
		// The weapon hit collider starts off; characterAttack turns it on only while an attack
		// plays.
		weapons.enabled = false;
		// LoadXML has to run before the animation states are set up, since their speed and start
		// time come from the values it parses.
		LoadXML();
		// Layers decide which clip wins when several play: run and slide on 0, fall and dive on 1,
		// jumps and landings on 2, attacks, tail whip and sheaths on 3, so a higher layer
		// overrides the lower ones while it plays. Only the run loops; every other clip plays
		// once.
		runState = GetComponent<Animation>()["J_Run1"];
		runState.layer = 0;
		runState.speed = runAnimation_speed;
		runState.time = runAnimation_time;
		runState.wrapMode = WrapMode.Loop;
		runState.blendMode = AnimationBlendMode.Blend;

		jumpState = GetComponent<Animation>()["J_Jump1"];
		jumpState.layer = 2;
		jumpState.speed = jumpAnimation_speed;
		jumpState.time = jumpAnimation_time;
		jumpState.wrapMode = WrapMode.Once;
		jumpState.blendMode = AnimationBlendMode.Blend;
		
		slideState = GetComponent<Animation>()["J_Slide1"];
		slideState.layer = 0;
		slideState.time = slideAnimation_time;
		slideState.speed = slideAnimation_speed;
		slideState.wrapMode = WrapMode.Once;
		slideState.blendMode = AnimationBlendMode.Blend;

		doubleState = GetComponent<Animation>()["J_DoubleJump1"];
		doubleState.layer = 2;
		doubleState.speed = doubleAnimation_speed;
		doubleState.time = doubleAnimation_time;
		doubleState.wrapMode = WrapMode.Once;
		doubleState.blendMode = AnimationBlendMode.Blend;

		fallingState = GetComponent<Animation>()["J_FallLoop"];
		fallingState.layer = 1;
		fallingState.speed = fallAnimation_speed;
		fallingState.time = fallAnimation_time;
		fallingState.wrapMode = WrapMode.Once;
		fallingState.blendMode = AnimationBlendMode.Blend;

		landrollState = GetComponent<Animation>()["J_LandRoll1"];
		landrollState.layer = 2;
		landrollState.speed = landAnimation_speed;
		landrollState.time = landAnimation_time;
		landrollState.wrapMode = WrapMode.Once;
		landrollState.blendMode = AnimationBlendMode.Blend;

		landmedState = GetComponent<Animation>()["J_LandMed1"];
		landmedState.layer = 2;
		landmedState.speed = land2Animation_speed;
		landmedState.time = land2Animation_time;
		landmedState.wrapMode = WrapMode.Once;
		landmedState.blendMode = AnimationBlendMode.Blend;

		landsoftState = GetComponent<Animation>()["J_LandSoft1"];
		landsoftState.layer = 2;
		landsoftState.speed = land3Animation_speed;
		landsoftState.time = land3Animation_time;
		landsoftState.wrapMode = WrapMode.Once;
		landsoftState.blendMode = AnimationBlendMode.Blend;

		diveState = GetComponent<Animation>()["J_Dive1"];
		diveState.layer = 1;
		diveState.speed = diveAnimation_speed;
		diveState.time = diveAnimation_time;
		diveState.wrapMode = WrapMode.Once;
		diveState.blendMode = AnimationBlendMode.Blend;

		swordState = GetComponent<Animation>()["J_AttackSwordC1"];
		swordState.layer = 3;
		swordState.speed = swordAnimation_speed;
		swordState.time = swordAnimation_time;
		swordState.wrapMode = WrapMode.Once;
		swordState.blendMode = AnimationBlendMode.Blend;

		swordState2 = GetComponent<Animation>()["J_AttackSwordC2"];
		swordState2.layer = 3;
		swordState2.speed = swordAnimation2_speed;
		swordState2.time = swordAnimation2_time;
		swordState2.wrapMode = WrapMode.Once;
		swordState2.blendMode = AnimationBlendMode.Blend;

		swordState3 = GetComponent<Animation>()["J_AttackSwordC3"];
		swordState3.layer = 3;
		swordState3.speed = swordAnimation3_speed;
		swordState3.time = swordAnimation3_time;
		swordState3.wrapMode = WrapMode.Once;
		swordState3.blendMode = AnimationBlendMode.Blend;

		staffState = GetComponent<Animation>()["J_AttackStaffC1"];
		staffState.layer = 3;
		staffState.speed = staffAnimation_speed;
		staffState.time = staffAnimation_time;
		staffState.wrapMode = WrapMode.Once;
		staffState.blendMode = AnimationBlendMode.Blend;

		staffState2 = GetComponent<Animation>()["J_AttackStaffC2"];
		staffState2.layer = 3;
		staffState2.speed = staffAnimation2_speed;
		staffState2.time = staffAnimation2_time;
		staffState2.wrapMode = WrapMode.Once;
		staffState2.blendMode = AnimationBlendMode.Blend;

		staffState3 = GetComponent<Animation>()["J_AttackStaffC3"];
		staffState3.layer = 3;
		staffState3.speed = staffAnimation3_speed;
		staffState3.time = staffAnimation3_time;
		staffState3.wrapMode = WrapMode.Once;
		staffState3.blendMode = AnimationBlendMode.Blend;

		clawState = GetComponent<Animation>()["J_AttackUnarmedC1"];
		clawState.layer = 3;
		clawState.speed = clawAnimation_speed;
		clawState.time = clawAnimation_time;
		clawState.wrapMode = WrapMode.Once;
		clawState.blendMode = AnimationBlendMode.Blend;

		clawState2 = GetComponent<Animation>()["J_AttackUnarmedC2"];
		clawState2.layer = 3;
		clawState2.speed = clawAnimation2_speed;
		clawState2.time = clawAnimation2_time;
		clawState2.wrapMode = WrapMode.Once;
		clawState2.blendMode = AnimationBlendMode.Blend;

		clawState3 = GetComponent<Animation>()["J_AttackUnarmedC3"];
		clawState3.layer = 3;
		clawState3.speed = clawAnimation3_speed;
		clawState3.time = clawAnimation3_time;
		clawState3.wrapMode = WrapMode.Once;
		clawState3.blendMode = AnimationBlendMode.Blend;

		twinState = GetComponent<Animation>()["J_AttackSaiC1"];
		twinState.layer = 3;
		twinState.speed = twinAnimation_speed;
		twinState.time = twinAnimation_time;
		twinState.wrapMode = WrapMode.Once;
		twinState.blendMode = AnimationBlendMode.Blend;

		twinState2 = GetComponent<Animation>()["J_AttackSaiC2"];
		twinState2.layer = 3;
		twinState2.speed = twinAnimation2_speed;
		twinState2.time = twinAnimation2_time;
		twinState2.wrapMode = WrapMode.Once;
		twinState2.blendMode = AnimationBlendMode.Blend;

		twinState3 = GetComponent<Animation>()["J_AttackSaiC3"];
		twinState3.layer = 3;
		twinState3.speed = twinAnimation3_speed;
		twinState3.time = twinAnimation3_time;
		twinState3.wrapMode = WrapMode.Once;
		twinState3.blendMode = AnimationBlendMode.Blend;

		tailState = GetComponent<Animation>()["J_TailWhip1"];
		tailState.layer = 3;
		tailState.speed = tailAnimation_speed;
		tailState.time = tailAnimation_time;
		tailState.wrapMode = WrapMode.Once;
		tailState.blendMode = AnimationBlendMode.Blend;

		sheathState = GetComponent<Animation>()["J_SheathSword"];
		sheathState.layer = 3;
		sheathState.speed = sheathAnimation_speed;
		sheathState.time = sheathAnimation_time;
		sheathState.wrapMode = WrapMode.Once;
		sheathState.blendMode = AnimationBlendMode.Blend;

		sheathState2 = GetComponent<Animation>()["J_SheathStaff"];
		sheathState2.layer = 3;
		sheathState2.speed = sheath2Animation_speed;
		sheathState2.time = sheath2Animation_time;
		sheathState2.wrapMode = WrapMode.Once;
		sheathState2.blendMode = AnimationBlendMode.Blend;

		sheathState3 = GetComponent<Animation>()["J_SheathUnarmed"];
		sheathState3.layer = 3;
		sheathState3.speed = sheath3Animation_speed;
		sheathState3.time = sheath3Animation_time;
		sheathState3.wrapMode = WrapMode.Once;
		sheathState3.blendMode = AnimationBlendMode.Blend;

		sheathState4 = GetComponent<Animation>()["J_SheathSai"];
		sheathState4.layer = 3;
		sheathState4.speed = sheath4Animation_speed;
		sheathState4.time = sheath4Animation_time;
		sheathState4.wrapMode = WrapMode.Once;
		sheathState4.blendMode = AnimationBlendMode.Blend;

        // Stops every clip so nothing plays until Update starts the run.
        GetComponent<Animation>().Stop();

		// Child particle systems stop emitting at start unless their object's name contains
		// "character"; weapon effects are turned back on only during attacks.
		foreach (Component p in GetComponentsInChildren (typeof(ParticleSystem))) {
			if(p.name.Contains("character") == false)
			p.GetComponent<ParticleSystem>().enableEmission = false;
		}
		// Settings supplies speed, armor and the weapon sound flags; characterAttack reads it
		// directly, so a Settings object has to be in the scene.
		gameSettings = FindObjectOfType(typeof(Settings)) as Settings;
		lastPos = transform.position;
		// Needs an object named DatabaseAccess carrying DatabaseUsage in the scene.
		swypeControl = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().GetSwypeControl();

		// A separate source lets random sounds play over the attack and jump sounds on the main
		// AudioSource.
		randomSoundPlayer = gameObject.AddComponent<AudioSource>();
		// Boss scenes keep the speed parsed from the XML; other scenes take it from Settings.
		if (SceneManager.GetActiveScene().name != "Boss1Scene" && SceneManager.GetActiveScene().name != "Boss2Scene")
			speed = gameSettings.GetSpeed();

		// tempspeed is the speed restored after a death pause; anything that changes speed for
		// good must change tempspeed too, as IncreaseSpeed does.
		tempspeed = speed;
	}

	/// <summary>
	/// Called at the end of each gameplay Update. It wraps pathPosition into a 0 to 1 fraction,
	/// faces the character toward a point further along the path, pulls its horizontal position
	/// toward the floor under the current path point and then advances pathPosition by speed;
	/// height is left to physics.
	/// </summary>
	public void MoveCharacter()
	{
		// Program for moving the character along the path, as well as specifying the direction he faces

		pathPercent = pathPosition % 1f;
		// Example: pathPosition 2.35 with lookAheadAmount 0.1 gives pathPercent 0.35 and a
		// look-ahead of 0.45; at pathPercent 0.95 the look-ahead is fixed at 1.0, the path's end,
		// so it never wraps back to the start.
		float lookAheadPosition;
		// Parameter for the position ahead of the character, where the character will face
		if (pathPercent < 0.9)
		{
			// Automatically update the parameter to a value just ahead of the character
			lookAheadPosition = (pathPosition + lookAheadAmount) % 1f;
		} else {
			// Locks the position of the character just before the end of the level
			lookAheadPosition = 1.0f;
		}
		// Secures that there is a path for the character to follow
		if (controlsPath.Count == 0)
			return;

		// A destroyed or unassigned first waypoint also stops movement for the frame, before any
		// path point is sampled.
		if (controlsPath [0] == null)
			return;

		// Sets the dimensions of a point along the path
		Vector3 pathPoint = iTween.PointOnPath (controlsPath, pathPercent);
		// Sets the poistion along the look ahead path
		Vector3 lookAheadPoint = iTween.PointOnPath (controlsPath, lookAheadPosition);
		// Points the character towards the look ahead position
		transform.LookAt (lookAheadPoint);
		// Keeps only the yaw from LookAt, so slopes in the path never tilt the character.
		transform.eulerAngles = new Vector3 (0f, transform.eulerAngles.y, 0f);

		// If the character can detect the track it will move locked onto the path
		if (Physics.Raycast (pathPoint, -Vector3.up, out hit, rayLength)) {
			// If the ray misses, floorPosition keeps the last hit and the character keeps steering
			// toward the previous floor point.
			floorPosition = hit.point;
		}
		// Special case for the boss battle
		if (SceneManager.GetActiveScene ().name == "Boss1Scene" || SceneManager.GetActiveScene ().name == "Boss2Scene") {
			// Move along the locked position in forced motion
			Vector3 horizontalAdjustPos = Vector3.Lerp(new Vector3(lastPos.x, transform.position.y, lastPos.z), 
				new Vector3(floorPosition.x, transform.position.y, floorPosition.z), (Time.time - lastTime) * 5);
			// Boss scenes always use the gradual lerp and never the snap below.
			transform.position = horizontalAdjustPos;
			
			}
		else if (transform.position.x - floorPosition.x > 3) {
			// Only a lead of more than 3 units along positive x snaps at once; a gap toward
			// negative x or along z goes through the lerp.
			transform.position = new Vector3 (floorPosition.x, transform.position.y, floorPosition.z);
		} else {
						// The lerp factor is five times the time since the previous call: at 50
						// frames per second that is 0.1, closing a tenth of the gap each frame.
						// Vector3.Lerp clamps it at 1, so gaps of 0.2 seconds or more snap
						// straight to the floor point; height is kept from the current position.
						Vector3 horizontalAdjustPos = Vector3.Lerp (new Vector3 (lastPos.x, transform.position.y, lastPos.z), 
								new Vector3 (floorPosition.x, transform.position.y, floorPosition.z), (Time.time - lastTime) * 5); // Slides between steep jumps
						transform.position = horizontalAdjustPos; //Moves kitty properly along path
				}
		count++;
		// Move the character along the path with a position updater
		pathPosition += Time.deltaTime * speed;

		// Saved after moving so the next frame's lerp starts from here and measures its elapsed
		// time from now.
		lastTime = Time.time;
		lastPos = transform.position;
	}

	/// <summary>
	/// Public entry points that repeat the arrow-key actions for callers outside this class.
	/// </summary>
	public void PressUp(){
		// Clearing sliding ends a running SlideTimer early, since its loop waits on this flag.
		if (sliding) {
			sliding = false;
		}
		Jump();
	}

	public void PressDown() {
		// Activates if the character is pressing down, and performing an attack
		if (grounded) {
			Slide ();
		} else {
			// If he is already in the air, it will initiate the projected attack
			Dive (); 
			// Clearing attacking stops the upward hang force Update applies while falling and
			// attacking, so the dive is not slowed.
			attacking = false;
		}
	}

	public void PressLeft() {
		// Program that activates the character's special ability
		sliding = false;
		SpinAttack ();
	}

	public void PressRight() {
		// Activates when the character is doing an attack
		swing = true;
		sliding = false;
		// swing is consumed by characterAttack on the next gameplay Update; HangTimer opens the
		// attack window that also drives the mid-air hang force.
		StartCoroutine (HangTimer (hangTime));
	}

	/// <summary>
	/// Reads at most one swipe per touch when swipe control is on, then the arrow keys, which work
	/// in either mode; both paths trigger the same actions as the Press methods.
	/// </summary>
	public void DetectKeys()
	{
		if (swypeControl) {
			if (Input.touchCount > 0) {
				if (!touching) {
					touching = true;
					// Only the first finger is tracked, and its start point stays fixed for the
					// whole touch.
					touchStartPos = Input.GetTouch (0).position;
				}
			
				float touchPosX = 0;
				float touchPosY = 0;

				bool enterInput = false;
			
				if(touching && !hasCommitedTouch){
					// Start minus current: a positive X means the finger moved left and a positive
					// Y means it moved down, in screen pixels.
					touchPosX = touchStartPos.x - Input.GetTouch(0).position.x;
					touchPosY = touchStartPos.y - Input.GetTouch(0).position.y;
					// A swipe counts once either axis has moved more than 7 pixels.
					if(Mathf.Abs(touchPosX)>7 || Mathf.Abs(touchPosY)>7){
						enterInput = true;
					}
				}
			
				// Example: start (100, 200) and now (88, 205) give X 12 and Y -5; horizontal wins
				// and X is positive, so the left swipe spins. Equal magnitudes fall through to the
				// vertical branches.
				if(enterInput){
					// Comitting to only one touch to prevent repeated touches from registering only one touch
					if (Mathf.Abs(touchPosX) > Mathf.Abs(touchPosY)){
						// Activates when the character is doing an attack
						if (touchPosX > 0) {
							sliding = false;
							SpinAttack();
						} else {
							swing = true;
							sliding = false;
							StartCoroutine (HangTimer (hangTime));
						}
					}else if (touchPosY > 0){
						if (grounded) {
							Slide ();
						} else {
							// If he is already in the air, it will initiate the projected attack
							Dive (); 
							attacking = false;
						}
					}else{
						// Upward swipe, with a negative Y: leaves any slide and jumps.
						if (sliding) {sliding = false;}
						Jump();
					}
					enterInput = false;
					// Blocks further actions from this touch until touchCount returns to zero.
					hasCommitedTouch = true;
				}
			
		}else{
			// With no touches the state resets so the next touch starts a new swipe.
			touching = false;
			hasCommitedTouch = false;
		}
		}
		if (Input.GetKeyDown (KeyCode.UpArrow))
		{
			if (sliding) {sliding = false;}
			Jump();
		}
		if (Input.GetKeyDown (KeyCode.RightArrow))
		{
			swing = true;
			sliding = false;
			StartCoroutine(HangTimer(hangTime));
		}
		if (Input.GetKeyDown (KeyCode.LeftArrow))
		{
			sliding = false;
			SpinAttack();
		}
		// The down arrow slides on the ground and dives in the air.
		if (Input.GetKeyDown (KeyCode.DownArrow) && grounded)
		{
			Slide();
		}
		else if (Input.GetKeyDown (KeyCode.DownArrow))
		{
			Dive();
			attacking = false;
		} 
	}

	/// <summary>
	/// Enables the main collider, disables the collider on NK_Armature, then holds attacking true
	/// for delay seconds by polling Time.time each frame. Update reads attacking for the mid-air
	/// hang force, and it also reassigns both colliders every frame.
	/// </summary>
	private IEnumerator HangTimer(float delay)
	{
		// Timer that triggers activation of melee attacks
		GetComponent<Collider> ().enabled = true;
		transform.Find ("NK_Armature").GetComponent<Collider>().enabled = false;
		attacking = true;
		float timer = Time.time + delay;
		while (Time.time < timer)
		{
			yield return null;
		}
		attacking = false;
	}

	/// <summary>
	/// Spin window: tailspin drives the tail whip crossfade, while isDefending with isAttacking
	/// false shields the character from enemy contacts and turns tongue hits back on the boss. All
	/// four flags are cleared after delay seconds.
	/// </summary>
	private IEnumerator TailTimer(float delay)
	{
		// Timer that detects the spin attack
		GetComponent<Collider> ().enabled = true;
		transform.Find ("NK_Armature").GetComponent<Collider> ().enabled = false;
		tailspin = true;
		isAttacking = false;
		isDefending = true;
		attacking = true;
		float timer = Time.time + delay;
		while (Time.time < timer)
		{
			yield return null;
		}
		tailspin = false;
		attacking = false;
		isAttacking = false;
		isDefending = false;
	}

	/// <summary>
	/// Slide window of delay seconds that ends early if anything clears sliding, such as jump or
	/// attack input. Update forces grounded while sliding, so down input during a slide starts
	/// another slide rather than a dive.
	/// </summary>
	private IEnumerator SlideTimer(float delay)
	{
		// Timer that activates the slide attack
		sliding = true;
		attacking = true;
		float timer = Time.time + delay;
		while (Time.time < timer && sliding)
		{
			yield return null;
		}
		sliding = false;
		attacking = false;
	}

	/// <summary>
	/// Starts the spin timer and its sound; the sound only starts when the main source is idle.
	/// </summary>
	private void SpinAttack() {
		// Activates the spinning special ability (if the character has an ability within his reach)
		StartCoroutine(TailTimer(tailTime));
		GetComponent<AudioSource>().clip = tailWhipClip;
		if (GetComponent<AudioSource>().isPlaying == false) {
			GetComponent<AudioSource>().Play ();
		}
	}

	/// <summary>
	/// With a 0.25 chance plays one random clip; Random.Range with int bounds excludes the upper
	/// bound, so any index from 0 to Length - 1 can come up. An empty pool plays nothing.
	/// </summary>
	private void PlayRandomSound() {
		if (UnityEngine.Random.value < 0.25 && randomSounds.Length > 0) {
			randomSoundPlayer.clip = randomSounds[UnityEngine.Random.Range(0,randomSounds.Length)];
			randomSoundPlayer.Play();
		}
	}

	/// <summary>
	/// Runs once per gameplay Update. It turns a pending swing into one of three combo steps by
	/// comparing sceneTimer with the windows in firstone and secondone, then enables the weapon
	/// collider and particles while an attack animation plays. On the first frame after the attacks
	/// stop it plays the sheath animation and switches them off, and it shows the weapon renderers
	/// only while an attack or sheath plays.
	/// </summary>
	private void characterAttack(){
		//Character Attack Animations
		if (swing && secondone > sceneTimer)  {
			// Activates the melee attack animation							  
			GetComponent<Animation>().Play(attack3);
			swing = false;
			PlayRandomSound();	
			// Play play the right sound depending on what weapon the character is equipped with
			if (gameSettings.swords1) {
				GetComponent<AudioSource>().clip = woodenSwordClip[2];}
			else if (gameSettings.swords4) {
				GetComponent<AudioSource>().clip = darkKatanaClip[2];}
			else if (gameSettings.staves4) {
				GetComponent<AudioSource>().clip = moonScytheClip[2];}
			else if (gameSettings.twins4) {
				GetComponent<AudioSource>().clip = twinClubsClip[2];}
			else if (gameSettings.claw4) {
				GetComponent<AudioSource>().clip = clawsOfTheBeast[2];}
			else if (currentWeapon.tag == "Claw"){
				GetComponent<AudioSource>().clip = claw3Clip;}
			else if (currentWeapon.tag == "Staff"){
				GetComponent<AudioSource>().clip = staff3Clip;}
			else if (currentWeapon.tag == "Sword"){
				GetComponent<AudioSource>().clip = sword3Clip;}
			else if (currentWeapon.tag == "Twin"){
				GetComponent<AudioSource>().clip = twin3Clip;}
				// Settings flags for particular weapons take priority over the tag-based clips,
				// with index 2 for this step; the sound starts only when the source is idle.
				if (GetComponent<AudioSource>().isPlaying == false) {
					GetComponent<AudioSource>().Play ();
				}
		}else if (swing && firstone > sceneTimer) {	
			// Second step: opens the 0.7 second window for the third.
			secondone = sceneTimer + 0.7f;
			GetComponent<Animation>().Play(attack2);
			swing = false;	
			PlayRandomSound();	
			// Play play the right sound depending on what weapon the character is equipped with
			if (gameSettings.swords1) {
				GetComponent<AudioSource>().clip = woodenSwordClip[1];}
			else if (gameSettings.swords4) {
				GetComponent<AudioSource>().clip = darkKatanaClip[1];}
			else if (gameSettings.staves4) {
				GetComponent<AudioSource>().clip = moonScytheClip[1];}
			else if (gameSettings.twins4) {
				GetComponent<AudioSource>().clip = twinClubsClip[1];}
			else if (gameSettings.claw4) {
				GetComponent<AudioSource>().clip = clawsOfTheBeast[1];}
			else if (currentWeapon.tag == "Claw"){
				GetComponent<AudioSource>().clip = claw2Clip;}
			else if (currentWeapon.tag == "Staff"){
				GetComponent<AudioSource>().clip = staff2Clip;}
			else if (currentWeapon.tag == "Sword"){
				GetComponent<AudioSource>().clip = sword2Clip;}
			else if (currentWeapon.tag == "Twin"){
				GetComponent<AudioSource>().clip = twin2Clip;}
			if (GetComponent<AudioSource>().isPlaying == false) {
				GetComponent<AudioSource>().Play ();
			}
			} else if(swing){
				// Without a weapon the swing stays pending, and the rest of this call, sheathing
				// and renderer updates included, is skipped for the frame.
				if(currentWeapon == null){
					return;
				}
				// First step: opens the 0.7 second window for the second.
				firstone = sceneTimer + 0.7f;	
				GetComponent<Animation>().Play(attack1);
				swing = false;	
				PlayRandomSound();
				// Play play the right sound depending on what weapon the character is equipped with
				if (gameSettings.swords1) {
					GetComponent<AudioSource>().clip = woodenSwordClip[0];}
				else if (gameSettings.swords4) {
					GetComponent<AudioSource>().clip = darkKatanaClip[0];}
				else if (gameSettings.staves4) {
					GetComponent<AudioSource>().clip = moonScytheClip[0];}
				else if (gameSettings.twins4) {
					GetComponent<AudioSource>().clip = twinClubsClip[0];}
				else if (gameSettings.claw4) {
					GetComponent<AudioSource>().clip = clawsOfTheBeast[0];}
				else if (currentWeapon.tag == "Claw"){
					GetComponent<AudioSource>().clip = claw1Clip;}
				else if (currentWeapon.tag == "Staff"){
					GetComponent<AudioSource>().clip = staff1Clip;}
				else if (currentWeapon.tag == "Sword"){
					GetComponent<AudioSource>().clip = sword1Clip;}
				else if (currentWeapon.tag == "Twin"){
					GetComponent<AudioSource>().clip = twin1Clip;}
				// Unlike the later steps, the first step always restarts the sound, cutting off
				// any clip still playing.
				GetComponent<AudioSource>().Play ();
				}
		// Checked every frame, not only on a new swing, so the weapon stays live for the whole
		// animation.
		if (GetComponent<Animation>().IsPlaying(attack1)||GetComponent<Animation>().IsPlaying(attack2)
			||GetComponent<Animation>().IsPlaying(attack3)) {
			weapons.enabled = true;
			for (int i = 0; i < weaponParticles.Length; i++) {
				weaponParticles[i].GetComponent<ParticleSystem>().enableEmission = true;
				weaponParticles[i].GetComponent<ParticleSystem>().enableEmission = true;
				// weaponParticles2 is read at the same index, so it must be at least as long as
				// weaponParticles when it has entries.
				if (weaponParticles2.Length != 0) {
					weaponParticles2[i].GetComponent<ParticleSystem>().enableEmission = true;
					weaponParticles2[i].GetComponent<ParticleSystem>().enableEmission = true;
				}
			}
			isAttacking = true;
			isDefending = false;
			sheathing = false;
		} else {
			sheathing = true;
		}
		if (sheathing == true) {
			// weapons.enabled acts as an edge flag here: it is still true only on the first frame
			// after the attacks end, so the sheath animation plays once per attack sequence.
			if (weapons.enabled == true) {
				isAttacking = false;
				isDefending = false;
				weapons.enabled = false;
				if(trails[0] != null)
					trails[0].enabled = false;
				GetComponent<Animation> ().Play (sheath1);
				for (int i = 0; i < weaponParticles.Length; i++) {
					weaponParticles[i].GetComponent<ParticleSystem>().enableEmission = false;
					weaponParticles[i].GetComponent<ParticleSystem>().enableEmission = false;
					if (weaponParticles2.Length != 0) {
						weaponParticles2[i].GetComponent<ParticleSystem>().enableEmission = false;
						weaponParticles2[i].GetComponent<ParticleSystem>().enableEmission = false;
					}
				}
			}
		}
		Debug.Log("SCENE NAME: " + SceneManager.GetActiveScene().name);
		Debug.Log("Weapon animation start || sheath1: " + sheath1 + ", attack2: " + attack2 + ", atttack3: " + attack3);
		// The weapon stays visible through the sheath as well as the attacks and is hidden
		// otherwise; with no currentWeapon the first test fails and both are hidden.
		if ((GetComponent<Animation> ().IsPlaying (sheath1) || GetComponent<Animation> ().IsPlaying (attack1)||
			(GetComponent<Animation> ().IsPlaying (attack2) || GetComponent<Animation> ().IsPlaying (attack3))) && currentWeapon != null) {
				currentWeapon.GetComponent<Renderer>().enabled = true;
				if(currentWeapon2 != null)
					currentWeapon2.GetComponent<Renderer>().enabled = true;
		} else{ 
			if (currentWeapon != null) {
				currentWeapon.GetComponent<Renderer>().enabled = false;
			}
			if(currentWeapon2 != null)
			currentWeapon2.GetComponent<Renderer>().enabled = false;
    }
        Debug.Log("Weapon animation end");
}

	
	/// <summary>
	/// Build indices 0 and 1 are skipped; for later levels the load time starts Update's start-up
	/// delays. realtimeSinceStartup ignores Time.timeScale.
	/// </summary>
	private void OnLevelWasLoaded(int level)
	{
		if (level > 1)
			startUpTime = Time.realtimeSinceStartup;
	}

	// Update is called once per frame
	void Update() {
		// Nothing runs until a CameraControls object exists; its CameraControl is cached on the
		// first find.
		if (GameObject.Find ("CameraControls") == null)
						return;

		if (cameraControlls == null)
						cameraControlls = GameObject.Find ("CameraControls").GetComponent<CameraControl> ();

        // While paused by PauseSound, gameplay is skipped. Outside boss scenes the character is
        // held at a fixed position while the main camera's HealthDisplay counts down, and 2.7 real
        // seconds after the level loaded one spawn particle appears at the path start.
        if (pauseCalled) {
            if (SceneManager.GetActiveScene().name != "Boss1Scene" && SceneManager.GetActiveScene().name != "Boss2Scene") {
                if ((cameraControlls.GetCurrentCamera() != null) && cameraControlls.GetCurrentCamera().name == "Main Camera" &&
                                                        cameraControlls.GetCurrentCamera().GetComponent<HealthDisplay>().countingDown == true) {
                    // Program that moves the character independently if the player has died
                    transform.position = new Vector3(36.894f, -76.25f, -675.54f);
                }

                if ((Time.realtimeSinceStartup - startUpTime) > 2.7f && showSpawnParticle) {
                    showSpawnParticle = false;
                    Vector3 pathStart = iTween.PointOnPath(controlsPath, 0f);
                    Instantiate(spawnParticle, pathStart, Quaternion.identity);
                }
            }
            return;
        }

        // Outside boss scenes gameplay waits 3.5 real seconds after the load; being real time,
        // this delay still runs when timeScale is 0.
        if ((Time.realtimeSinceStartup - startUpTime) < 3.5f &&
		    (SceneManager.GetActiveScene ().name != "Boss1Scene" && SceneManager.GetActiveScene ().name != "Boss2Scene"))
						return;

		// Weapon animation names are filled from the weapon tag every frame until a known tag sets
		// them.
		if (attack1 == string.Empty)
						SetWeapon ();

	// Gameplay runs only outside the menu and opening scenes while the main camera is current;
	// otherwise the else branch freezes the body.
	if (SceneManager.GetActiveScene().name != "MenuScreen" && SceneManager.GetActiveScene().name != "OpeningScene" && 
			(cameraControlls.GetCurrentCamera().name == "Main Camera")) {
			// Example: with MaxLives 3 and Armor 3, Lives starts at 6; the first counted hit drops
			// it to 5, which hides the arm pieces while that same death still uses the armored
			// effect and sound, since those test Lives >= 5.
			if (Lives <= 5 && !armorIsHidden) {
				
				for (int i = 0; i < armPieces.Length; i++) {
					armPieces[i].GetComponent<Renderer>().enabled = false;
				}
				armorIsHidden = true;
			}
			// Dropping below y -10, except in Boss1Scene, sends the character back to the path
			// start at height 0.5.
			if ((transform.position.y < -10f) && (SceneManager.GetActiveScene().name != "Boss1Scene"))
			{
				// Program that handles falling off a platform and moving back onto the path
				pathPosition = 0;
				transform.position = new Vector3(transform.position.x, .5f, transform.position.z);
			}
			if (GetComponent<Rigidbody>().IsSleeping())
					GetComponent<Rigidbody>().WakeUp();

			// Weapon particles are collected here, with the weapon renderers hidden until an
			// attack shows them; if the weapon has no particle systems the list stays empty and
			// this runs again every frame.
			if(weaponParticles.Length == 0){
				if(currentWeapon != null){
					currentWeapon.GetComponent<Renderer>().enabled = false;
					weaponParticles = currentWeapon.GetComponentsInChildren(typeof(ParticleSystem));
				}
				if(currentWeapon2 != null){
					currentWeapon2.GetComponent<Renderer>().enabled = false;
					weaponParticles2 = currentWeapon2.GetComponentsInChildren(typeof(ParticleSystem));
				}
				}
				
		Debug.Log("placed: " + placed + ", currentWeapon: " + (currentWeapon != null ? currentWeapon.tag : "none"));

			// One-time setup after entering gameplay: repeats SetWeapon's tag mapping, then
			// enables gravity and the main collider that the menu branch turned off.
			if(placed == false){
				if(currentWeapon != null){
					switch(currentWeapon.tag){
					case "Claw": attack1 = "J_AttackUnarmedC1";
								 attack2 = "J_AttackUnarmedC2";
								 attack3 = "J_AttackUnarmedC3";
								 sheath1 = "J_SheathUnarmed";
							break;
					
					case "Staff": attack1 = "J_AttackStaffC1";
								  attack2 = "J_AttackStaffC2";
								  attack3 = "J_AttackStaffC3";
								  sheath1 = "J_SheathStaff";
							break;
					
					case "Sword": attack1 = "J_AttackSwordC1";
								  attack2 = "J_AttackSwordC2";
								  attack3 = "J_AttackSwordC3";
								  sheath1 = "J_SheathSword";
							break;
					
					case "Twin": attack1 = "J_AttackSaiC1";
								 attack2 = "J_AttackSaiC2";
								 attack3 = "J_AttackSaiC3";
								 sheath1 = "J_SheathSai";
							  break;
					
					default: break;
					}
					
				}
				
				
				GetComponent<Rigidbody>().useGravity = true;
				GetComponent<Collider>().enabled = true;
				placed = true;
			}

			// Cached before any handler reads it this frame. sceneTimer uses scaled time, so when
			// timeScale is 0 it stops and the combo windows and death pause freeze with it.
			velocity = GetComponent<Rigidbody> ().velocity.y;
			sceneTimer += Time.deltaTime;

			if (SAVE_CHANGES) {
				SaveXML ();
				SAVE_CHANGES = false;
			}

    Debug.Log("sheath1: " + sheath1);

			// Runs before input is read, so a swing pressed this frame is played on the next
			// Update.
			characterAttack();

			// During the roll and slide the NK_Armature collider takes over from the main one;
			// every other frame restores the main collider, overriding the switch the attack
			// timers make.
			if (GetComponent<Animation> ().IsPlaying ("J_LandRoll1") || GetComponent<Animation>().IsPlaying("J_Slide1")) {
				GetComponent<Collider>().enabled = false;
				transform.Find ("NK_Armature").GetComponent<Collider>().enabled = true;
			} else {
				GetComponent<Collider>().enabled = true;
				transform.Find ("NK_Armature").GetComponent<Collider>().enabled = false;
			}

			// Turns the death flag from a collision into effects and a restart: movement stops,
			// pathPosition returns to 0 and pause is set half a second of sceneTimer ahead.
			if (death == true) {
				// Instantiates a particle death explosion if the character has died
				Vector3 particlePosition = new Vector3(transform.position.x, 
				                                                 transform.position.y + .5f, transform.position.z);
				ParticleSystem deathP;
				if (Lives >= 5) {
					deathP = Instantiate (particles[(int)particle.armordeath], particlePosition, Quaternion.identity);
				} else {
				deathP = Instantiate(particles[(int)particle.death], particlePosition, Quaternion.identity);
				}
					deathP.Play();
					deathP.GetComponent<AudioSource>().Play();
				// Character dies, pauses, then respawns
				cameraPause = true;
				pathPosition = 0f;
				speed = 0;
				pause = sceneTimer + .5f;
				death = false;
				Destroy(deathP.gameObject, .5f);
				// Restarts the hit window, so contacts within the next 0.3 or 2 seconds are
				// ignored by OnCollisionEnter.
				invincibleStart = Time.time;
			}
			// Checked every frame, so speed is reset from tempspeed continuously once the pause
			// has passed; in Boss1Scene speed is never restored here.
			if (SceneManager.GetActiveScene().name != "Boss1Scene") {
				// Handles the time that the camera pauses before restarting
				if (sceneTimer > pause) {
					speed = tempspeed;
					cameraPause = false;
					}
			}
			// Runs on the first frame with no lives left: freezes scaled time and switches
			// CameraControl to a post-game view that depends on the scene; in Boss2Scene and
			// Boss3Scene it also mutes the boss audio and removes every Wave object.
			if (Lives <= 0 && !endGameCalled) {
				endGameCalled = true;
				Time.timeScale = 0;
				if (SceneManager.GetActiveScene().name == "Dojo Endless") {
					GameObject.Find("CameraControls").GetComponent<CameraControl>().Select("PostGameEndless");
					(FindObjectOfType(typeof(PostGameEndless)) as PostGameEndless).ShowFinal();
				} else if (SceneManager.GetActiveScene().name == "1_bamboo tutorial") {
					GameObject.Find("CameraControls").GetComponent<CameraControl>().Select("PostGameTutorialFail");
				} else {
					GameObject.Find("CameraControls").GetComponent<CameraControl>().Select("PostGameFail");
				}
				if(SceneManager.GetActiveScene().name == "Boss2Scene" || SceneManager.GetActiveScene().name == "Boss3Scene"){
					GameObject.Find("BossController").GetComponent<AudioSource>().mute = true;
					foreach(GameObject go in GameObject.FindGameObjectsWithTag("Wave"))
						Destroy(go);
				}
			}
			// Falling means moving down faster than 0.7 units per second while airborne, so the
			// slow top of a jump arc does not count.
			if (velocity < -.7 && grounded == false) {
				falling = true;
			} else {
				falling = false;
			}
			// While falling inside an attack window after a jump, an upward force is added every
			// frame, slowing the descent until HangTimer ends.
			if (jumping == true || doubleJumping == true) {
				if (falling == true && attacking == true) {
						
						GetComponent<Rigidbody>().AddRelativeForce (transform.up * hangForce);
				}
			}
			
			// While running, the run loop sound and animation play and one run particle clone
			// follows its template each frame; any other state stops characterSounds and removes
			// the clone.
			if (grounded == true && sliding == false) {
				characterSounds.clip = run;
				GetComponent<Animation>().CrossFade("J_Run1");
				characterSounds.loop = true;
				characterSounds.pitch = 1;
				if (characterSounds.isPlaying == false) {
					characterSounds.Play ();
				}
				
				if (running == null) {
					running = Instantiate (particles[(int)particle.run], particles[(int)particle.run].transform.position,particles[(int)particle.run].transform.rotation);
					running.Play();
				}else{
					running.gameObject.transform.position = particles[(int)particle.run].transform.position;
					running.gameObject.transform.rotation = particles[(int)particle.run].transform.rotation;
				}
			} else {
				// Stops character movement sounds if neither grounded or sliding
				characterSounds.Stop();
				if (running != null) {Destroy(running.gameObject);}			
			}
			// liftoff is set only by a ground jump and cleared here, so the burst and jump
			// animation happen once per jump, on the next Update.
			if (liftoff == true) {
				// Does the jump animation at the beginning of the jump
				// ...Also activates the jump particles
				Vector3 burstPosition = new Vector3(transform.position.x, 
			                                    transform.position.y, transform.position.z);
				ParticleSystem jump1Particle = Instantiate(particles[(int)particle.jump1], burstPosition, particles[(int)particle.jump1].transform.rotation);
				ParticleSystem jump2Particle = Instantiate(particles[(int)particle.jump2], burstPosition, particles[(int)particle.jump2].transform.rotation);
				jump1Particle.Play();
				jump2Particle.Play ();
				Destroy (jump1Particle.gameObject, .8f);
				Destroy (jump2Particle.gameObject, .8f);
				GetComponent<Animation>().Play("J_Jump1");
				liftoff = false;
			}
				
			if (jumping == true || doubleJumping == true) {
				// Activates the jump animaation
				// ...Relies on the gravity script to determine when kitty finally lands
				if (falling == true) {
					GetComponent<Animation>().CrossFade ("J_FallLoop");
				}
			} 
			// While rising after a double jump its animation holds; once falling starts the fall
			// loop above takes over.
			if (doubleJumping == true && falling == false) {
				// Slightly different animation if kitty double jumped
				GetComponent<Animation>().CrossFade ("J_DoubleJump1");
			}
		
			if (sliding == true) {
				// Activates slide animation and particles as kitty slides along ground
				// ...very beautiful in my opinion
				jumping = false;
				// Sliding counts as grounded, so a jump during a slide is a ground jump and down
				// input repeats the slide.
				grounded = true;

				GetComponent<Animation>().CrossFade ("J_Slide1");
				// The slide particle clone is created once per slide and follows its template
				// until sliding ends.
				if (slider == null) {
					slider = Instantiate (particles[(int)particle.slide],particles[(int)particle.slide].transform.position,particles[(int)particle.slide].transform.rotation);
					slider.Play();
				}else{
					slider.gameObject.transform.position = particles[(int)particle.slide].transform.position;
					slider.gameObject.transform.rotation = particles[(int)particle.slide].transform.rotation;
				}
			} else {
				// Destroys the particle system if sliding is turned off
				if(slider != null){
					Destroy(slider.gameObject);
				}
			}
			// The dive counts as an attack for enemy collisions until a landing clears diving.
			if (diving == true && grounded == false) {
				// activates dive animation (projected motion) if neither grounded or falling
				isAttacking = true;
				isDefending = false;
				GetComponent<Animation>().Play("J_Dive1");

			}
			if (tailspin == true) {
				// Initiates special ability
				GetComponent<Animation>().CrossFade("J_TailWhip1");
			}
			// Input runs after the state handling, so flags it sets take effect on the next
			// Update; movement always comes last.
			DetectKeys();
			MoveCharacter();
	} else {
		// Default action if the cameraControlls detect the character is in the opening cutscene, or the menu
		// ...When the character is not attached to a camera
		
		GetComponent<Rigidbody>().useGravity = false;
		GetComponent<Collider>().enabled = false;
		placed = false;
		speed = 0;
		cameraPause = true;
		GetComponent<Rigidbody>().Sleep();
		GetComponent<Animation>().Stop();
	}
	}

	/// <summary>
	/// Maps the current weapon's tag to its three combo animation names and sheath name. A null
	/// weapon or an unknown tag leaves the names unchanged, so while attack1 is empty Update calls
	/// this again every frame.
	/// </summary>
	void SetWeapon(){
		if(currentWeapon != null){
			switch(currentWeapon.tag){
			case "Claw": attack1 = "J_AttackUnarmedC1";
				attack2 = "J_AttackUnarmedC2";
				attack3 = "J_AttackUnarmedC3";
				sheath1 = "J_SheathUnarmed";
				break;
				
			case "Staff": attack1 = "J_AttackStaffC1";
				attack2 = "J_AttackStaffC2";
				attack3 = "J_AttackStaffC3";
				sheath1 = "J_SheathStaff";
				break;
				
			case "Sword": attack1 = "J_AttackSwordC1";
				attack2 = "J_AttackSwordC2";
				attack3 = "J_AttackSwordC3";
				sheath1 = "J_SheathSword";
				break;
				
			case "Twin": attack1 = "J_AttackSaiC1";
				attack2 = "J_AttackSaiC2";
				attack3 = "J_AttackSaiC3";
				sheath1 = "J_SheathSai";
				break;
				
			default: break;
			}
			
		}
	}
	
	/// <summary>
	/// Pauses the run sound and stops gameplay updates; ResumeSound restarts the sound and lets
	/// Update continue.
	/// </summary>
	public void PauseSound() {
		characterSounds.Pause();
        pauseCalled = true;
	}

	public void ResumeSound() {
		characterSounds.Play ();
        pauseCalled = false;
	}

	void RangedAttack() {
	}

	void NinpoAttack() {

	}

	/// <summary>
	/// Starts the slide window and plays the slide clip on both audio sources.
	/// </summary>
	void Slide() {
		PlayRandomSound();	
		StartCoroutine (SlideTimer (slideTime));
		characterSounds.clip = slideClip;
		characterSounds.Play();
		GetComponent<AudioSource>().clip = slideClip;
		GetComponent<AudioSource>().Play ();
	}

	/// <summary>
	/// Pushes the body down with an impulse of diveSpeed and clears both jump flags, so no double
	/// jump can follow before landing and the next Obstacle or Ground contact plays the roll
	/// landing.
	/// </summary>
	void Dive() {
		PlayRandomSound();	
		GetComponent<Rigidbody>().AddRelativeForce(transform.up*-diveSpeed,ForceMode.Impulse);
		diving = true;
		jumping = false;
		doubleJumping = false;
		GetComponent<AudioSource>().clip = diveClip;
		GetComponent<AudioSource>().Play ();

	}
	/// <summary>
	/// A call in the air after a single jump double-jumps; a call on the ground jumps. The double
	/// jump is tested first: testing the ground jump first would set jumping and let the same call
	/// double-jump at once.
	/// </summary>
	void Jump() {
		if (jumping == true && doubleJumping == false) {
						characterSounds.loop = false;
						characterSounds.Pause ();
						// Initializes a noise used for both first and second jump animations
							GetComponent<AudioSource>().clip = jump2;
							GetComponent<AudioSource>().Play ();
							PlayRandomSound();
							// Subtracting the cached vertical velocity cancels it: with a mass of
							// 1, falling at -3 and a doubleJumpForce of 8, the impulse is 11 and
							// the new upward speed is 8, whatever the speed was before.
							GetComponent<Rigidbody>().AddRelativeForce (transform.up * (doubleJumpForce - velocity), ForceMode.Impulse);
							doubleJumping = true;
							
							// The effect clone appears at its template's position and is destroyed
							// after one second.
							GameObject doubleJumpParticleEffect = Instantiate (doubleJumpParticle, doubleJumpParticle.transform.position, Quaternion.identity);
							doubleJumpParticleEffect.GetComponent<ParticleSystem>().enableEmission = true;
							doubleJumpParticleEffect.GetComponent<ParticleSystem>().Play ();
							Destroy (doubleJumpParticleEffect, 1f);
				}
				if (grounded == true) {
					// Pausing characterSounds stops the looping run sound for the jump.
					if (characterSounds) {characterSounds.loop = false;characterSounds.Pause ();}
						
							GetComponent<AudioSource>().clip = jump;
							GetComponent<AudioSource>().Play ();
							PlayRandomSound();
							GetComponent<Rigidbody>().AddRelativeForce (transform.up * jumpForce, ForceMode.Impulse);
							// grounded stays false until an Obstacle or Ground collision or a
							// slide sets it again.
							jumping = true;
							liftoff = true;
							grounded = false;
						}
	}

/// <summary>
/// Landing after a double jump: medium land animation, a particle clone kept for 0.8 seconds, and
/// land sounds on both sources.
/// </summary>
void LandMedium() {
						characterSounds.clip = land;
						characterSounds.loop = false;
						GetComponent<Animation>().Play("J_LandMed1");
						characterSounds.Play ();
						Vector3 burstPosition = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
						ParticleSystem landParticle = Instantiate (particles[(int)particle.medland], burstPosition, particles[(int)particle.medland].transform.rotation);
						landParticle.Play ();
						Destroy (landParticle.gameObject, .8f);
						// Sound clip for bouncing on platforms
						GetComponent<AudioSource>().clip = landMediumClip;
						GetComponent<AudioSource>().Play ();
					}

/// <summary>
/// Landing from a single jump: soft land animation, a particle clone kept for 0.8 seconds, and land
/// sounds on both sources.
/// </summary>
void LandSoft() {
						characterSounds.clip = land;
						characterSounds.loop = false;
						GetComponent<Animation>().Play("J_LandSoft1");
						characterSounds.Play ();
						Vector3 burstPosition = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
						ParticleSystem landParticle = Instantiate (particles[(int)particle.softland], burstPosition, particles[(int)particle.softland].transform.rotation);
						landParticle.Play ();
						Destroy (landParticle.gameObject, .8f);
						// Sound clip for landing flat footed
						GetComponent<AudioSource>().clip = landSoftClip;
						GetComponent<AudioSource>().Play ();
					}
					
/// <summary>
/// Landing from a dive; while its animation plays the NK_Armature collider replaces the main one
/// and IsDiving reports true.
/// </summary>
void LandRoll() {
						characterSounds.clip = land;
						characterSounds.loop = false;
						characterSounds.Play ();
						GetComponent<Animation>().Play("J_LandRoll1");
						Vector3 burstPosition = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
						ParticleSystem landParticle = Instantiate (particles[(int)particle.hardland], burstPosition, particles[(int)particle.hardland].transform.rotation);
						landParticle.Play ();
						Destroy (landParticle.gameObject, .8f);
						// Sound clip for rolling off a platform
						GetComponent<AudioSource>().clip = rollClip;
						GetComponent<AudioSource>().Play ();
					}

	/// <summary>
	/// Dispatches on the other object's tag. Damage tags lower Lives except in the tutorial scene
	/// and pick the armored or plain death sound by the lives left, and some also set death so
	/// Update restarts the path; Obstacle and Ground contacts pick the landing and reset the jump
	/// flags.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		// Code for collisions between the state machine
	if (collision.gameObject.tag == "FoxObstacle" && !collision.gameObject.GetComponent<FoxObstacle> ().IsHit ()) {
		// Each FoxObstacle counts once, since it is marked hit below and skipped afterwards. This
		// hit neither sets death nor checks the hit window.
		if ((SceneManager.GetActiveScene().name != "1_bamboo tutorial"))
			Lives--;

		// The life is taken first, so 5 or more lives left after the hit select the armored clip,
		// when one is assigned.
		if (Lives >= 5 && armorDieClip != null){
			GetComponent<AudioSource>().clip = armorDieClip;
		}else{
			GetComponent<AudioSource>().clip = dieClip;
		}
		GetComponent<AudioSource>().Play ();
		collision.gameObject.GetComponent<FoxObstacle> ().Hit ();
		GameObject deathParticleEffect = Instantiate (deathParticle, this.transform.position, Quaternion.identity);
		Destroy (deathParticleEffect, 5f);

	}
		// Death contacts count only 0.3 seconds after the last hit and only through a collider
		// other than the weapon collider; the first such contact ends the loop, so one collision
		// costs one life.
		if (collision.gameObject.tag == "Death") {
			// Restarts the level if collided with section other than character
				if(Time.time - invincibleStart > .3f){
					foreach (ContactPoint contact in collision.contacts){
           			if(contact.thisCollider != weapons){
					death = true;
					if ((SceneManager.GetActiveScene().name != "1_bamboo tutorial")) {Lives--;}
					transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);
					if (Lives >= 5 && armorDieClip != null){
						GetComponent<AudioSource>().clip = armorDieClip;
					}else{
						
						GetComponent<AudioSource>().clip = dieClip;
					}
					GetComponent<AudioSource>().Play ();
					invincibleStart = Time.time;
						break;
					}
				}
			}
		}
		// Enemy contact hurts only while not attacking, defending, sliding or rolling, and at most
		// once per 2 seconds.
		if ((collision.gameObject.tag == "EnemyStand") || collision.gameObject.tag == "EnemyMove") {
			if((isAttacking == false) && (isDefending == false) && (sliding == false) && (IsDiving() == false)){
			if(Time.time - invincibleStart >2){
			death = true;
			if ((SceneManager.GetActiveScene().name != "1_bamboo tutorial")) {Lives--;}
			transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);
				if (Lives >= 5 && armorDieClip != null){
					GetComponent<AudioSource>().clip = armorDieClip;
				}else{
					
					GetComponent<AudioSource>().clip = dieClip;
				}
			invincibleStart = Time.time;
			GetComponent<AudioSource>().Play ();
				}
			}
		}
		// Same rule without the roll check; it costs a life but leaves death unset, so the path is
		// not restarted.
		if (collision.gameObject.tag == "EnemyObstacle" && (isAttacking == false) 
		    && (isDefending == false) && (sliding == false) && Time.time - invincibleStart > 2){
			if ((SceneManager.GetActiveScene().name != "1_bamboo tutorial"))
				Lives--;
			if (Lives >= 5 && armorDieClip != null){
				GetComponent<AudioSource>().clip = armorDieClip;
			}else{
				GetComponent<AudioSource>().clip = dieClip;
			}
			GetComponent<AudioSource>().Play ();
			GameObject deathParticleEffect = Instantiate (deathParticle, this.transform.position, Quaternion.identity);
			Destroy (deathParticleEffect, 5f);
			invincibleStart = Time.time;
		}
	// The dive test comes first and the other two require no dive and differ on doubleJumping, so
	// at most one landing plays; the flags are then reset on every Obstacle contact.
	if (collision.gameObject.tag == "Obstacle") {
						if (diving == true) {
					LandRoll ();
					isAttacking = false;
					isDefending = false;
				}
				
				if (doubleJumping == true && falling == true && diving == false) {
					LandMedium ();
				}
				
				if (doubleJumping == false && jumping == true &&  falling == true && diving == false) {
					LandSoft ();
				}
						grounded = true;
						jumping = false;
						doubleJumping = false;
						diving = false;
				} 
						
						// As for Obstacle, but the flags are reset only when the character was
						// airborne.
						if (collision.gameObject.tag == "Ground") {
				if (diving == true) {
					isAttacking = false;
					isDefending = false;
					LandRoll ();
				}
								
								if (doubleJumping == true && falling == true && diving == false) {
									LandMedium ();
								}
								
								if (doubleJumping == false && jumping == true && falling == true && diving == false) {
									LandSoft ();
								}
								if (grounded == false) {
					grounded = true;
					jumping = false;
					doubleJumping = false;
					diving = false;
								}
						}
		// Projectiles kill without checking the hit window; BossProjectile costs a life but keeps
		// the run going.
		if (collision.gameObject.tag == "Projectile") {
			death = true;
			if ((SceneManager.GetActiveScene().name != "1_bamboo tutorial"))
				Lives--;
			transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);
			invincibleStart = Time.time;
		}
		if (collision.gameObject.tag == "BossProjectile") {
			if ((SceneManager.GetActiveScene().name != "1_bamboo tutorial"))
				Lives--;
			invincibleStart = Time.time;
		}
		if (collision.gameObject.tag == "BossEnemy") {
		}
		if (collision.gameObject.tag == "BossDeath") {
		}
		
	}

	/// <summary>
	/// Lives becomes MaxLives plus the armor from Settings, so 3 and 2 give 5. LoadXML calls this
	/// during Start before Start assigns gameSettings, which is why it looks Settings up by tag
	/// itself.
	/// </summary>
	void UpdateLives(){
		if (gameSettings == null && GameObject.FindGameObjectWithTag("Settings") != null) {
				gameSettings = GameObject.FindGameObjectWithTag("Settings").GetComponent<Settings>();
						}
				if (GameObject.FindGameObjectWithTag("Settings") != null || gameSettings != null) {
					Armor = gameSettings.GetArmor ();
					Lives = MaxLives + Armor;
				}
	}

	/// <summary>
	/// The tongue trigger, matched by object name, is sent back to the ToadScript on the BossEnemy
	/// when the character is attacking or defending, and otherwise costs a life. Wave triggers cost
	/// a life; both share the one-second cooldown in lastTongueHit.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.name == "Tounge" && Time.time - lastTongueHit > 1) {
			lastTongueHit = Time.time;
			if (isAttacking || isDefending) {
						GameObject.FindGameObjectWithTag ("BossEnemy").GetComponent<ToadScript> ().TakeTongueHit (other.transform.position);
			} else {
				if ((SceneManager.GetActiveScene().name != "1_bamboo tutorial"))
					Lives--;
			}
		}

		if (other.tag == "Wave" && Time.time - lastTongueHit > 1) {
			lastTongueHit = Time.time;
			if ((SceneManager.GetActiveScene().name != "1_bamboo tutorial"))
				Lives--;
		}

	}

	/// <summary>
	/// Lets other scripts take a life; no hit window applies.
	/// </summary>
	public void TakeHit(){
		if ((SceneManager.GetActiveScene().name != "1_bamboo tutorial"))
			Lives--;
	}

	/// <summary>
	/// Dojo Endless only: raises both speed and the restore value by 0.0025, so a death pause does
	/// not undo it; a speed of 0.02 becomes 0.0225.
	/// </summary>
	public void IncreaseSpeed(){
		if(SceneManager.GetActiveScene().name == "Dojo Endless"){
			speed = speed + .0025f;
			tempspeed = tempspeed + .0025f;
		}
	}

	/// <summary>
	/// Parses GameAsset with external resolution turned off, takes the children of the last
	/// top-level node, and sets each field whose element name matches; unknown elements are ignored
	/// and missing ones leave the inspector value. Floats parse with the invariant culture,
	/// integers with the current one, and malformed text throws.
	/// </summary>
	public void LoadXML() {
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(GameAsset.text);
		XmlNodeList nodeList = xmlDoc.ChildNodes;
		XmlNodeList nodes = null; 
		
		// With an XML declaration before the root element, this loop ends on the root, so the
		// root's children are the settings read below.
		foreach (XmlNode item in nodeList)
		{
			nodes = item.ChildNodes;
		}

		foreach (XmlNode node in nodes)
		{
			if (node.Name == "Speed") {
				speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}

			if (node.Name == "HangForce") {
				hangForce = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "HangTime") {
				hangTime = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "SlideTime") {
				slideTime = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "TailTime") {
				tailTime = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "JumpForce") {
				jumpForce = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "DoubleJumpForce") {
				doubleJumpForce = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "DiveSpeed") {
				diveSpeed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "Gravity") {
				gravity = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "RunAnimation_speed") {
				runAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "RunAnimation_time") {
				runAnimation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "JumpAnimation_speed") {
				jumpAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "JumpAnimation_time") {
				jumpAnimation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "SlideAnimation_time") {
				slideAnimation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "SlideAnimation_speed") {
				slideAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "DoubleAnimation_speed") {
				doubleAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "DoubleAnimation_time") {
				doubleAnimation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "FallAnimation_speed") {
				fallAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "FallAnimation_time") {
				fallAnimation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "LandAnimation_speed") {
				landAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "LandAnimation_time") {
				landAnimation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "Land2Animation_speed") {
				land2Animation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "Land2Animation_time") {
				land2Animation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "Land3Animation_speed") {
				land3Animation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "Land3Animation_time") {
				land3Animation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "DiveAnimation_speed") {
				diveAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "DiveAnimation_time") {
				diveAnimation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "SwordAnimation_speed") {
				swordAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "SwordAnimation_time") {
				swordAnimation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "SwordAnimation2_speed") {
				swordAnimation2_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "SwordAnimation2_time") {
				swordAnimation2_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "SwordAnimation3_speed") {
				swordAnimation3_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "SwordAnimation3_time") {
				swordAnimation3_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "StaffAnimation_speed") {
				staffAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "StaffAnimation_time") {
				staffAnimation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "StaffAnimation2_speed") {
				staffAnimation2_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "StaffAnimation2_time") {
				staffAnimation2_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "StaffAnimation3_speed") {
				staffAnimation3_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "StaffAnimation3_time") {
				staffAnimation3_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "ClawAnimation_speed") {
				clawAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "ClawAnimation_time") {
				clawAnimation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "ClawAnimation2_speed") {
				clawAnimation2_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "ClawAnimation2_time") {
				clawAnimation2_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "ClawAnimation3_speed") {
				clawAnimation3_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "ClawAnimation3_time") {
				clawAnimation3_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "TwinAnimation_speed") {
				twinAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "TwinAnimation_time") {
				twinAnimation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "TwinAnimation2_speed") {
				twinAnimation2_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "TwinAnimation2_time") {
				twinAnimation2_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "TwinAnimation3_speed") {
				twinAnimation3_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "TwinAnimation3_time") {
				twinAnimation3_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "AttackAnimation_speed") {
				attackAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "AttackAnimation_time") {
				attackAnimation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "TailAnimation_speed") {
				tailAnimation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "TailAnimation_time") {
						tailAnimation_time = float.Parse (node.InnerText, CultureInfo.InvariantCulture);
						}
			if (node.Name == "SheathAnimation_speed") {
						sheathAnimation_speed = float.Parse (node.InnerText, CultureInfo.InvariantCulture);
						}
			if (node.Name == "SheathAnimation_time") {
						sheathAnimation_time = float.Parse (node.InnerText, CultureInfo.InvariantCulture);
						}
			if (node.Name == "Sheath2Animation_speed") {
				sheath2Animation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "Sheath2Animation_time") {
				sheath2Animation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "Sheath3Animation_speed") {
				sheath3Animation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "Sheath3Animation_time") {
				sheath3Animation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "Sheath4Animation_speed") {
				sheath4Animation_speed = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "Sheath4Animation_time") {
				sheath4Animation_time = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
			if (node.Name == "Score") {
						Score = Int32.Parse (node.InnerText);
						}
			if (node.Name == "Health") {
						Health = Int32.Parse (node.InnerText);
						}
			if (node.Name == "Stamina") {
						Stamina = Int32.Parse (node.InnerText);
						}
			// Lives sets the base count and then recomputes the current Lives with armor.
			if (node.Name == "Lives") {
						MaxLives = Int32.Parse (node.InnerText);
						UpdateLives ();
						}
					}
			}

	/// <summary>
	/// Rewrites the tuning file under Application.dataPath with the current values, and only when
	/// that file already exists. The root's children are removed and replaced in a fixed order with
	/// an empty Character element last; LoadXML matches by name, so the order does not affect
	/// reading.
	/// </summary>
	private void SaveXML() {
		string filePath = Application.dataPath + "/" + GameAsset.name + ".txt"; //txt file
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		if (File.Exists (filePath)) {
			xmlDoc.Load (filePath);
			XmlElement rootNode = xmlDoc.DocumentElement;
			
			// RemoveAll clears the root's attributes as well as its children.
			rootNode.RemoveAll ();
			
			XmlElement root = xmlDoc.CreateElement ("Character");
			
			XmlElement speedL = xmlDoc.CreateElement ("Speed");
			speedL.InnerText = speed.ToString (CultureInfo.InvariantCulture);
				
			XmlElement hangForceL = xmlDoc.CreateElement ("HangForce");
			hangForceL.InnerText = hangForce.ToString (CultureInfo.InvariantCulture);
			XmlElement hangTimeL = xmlDoc.CreateElement ("HangTime");
			hangTimeL.InnerText = hangTime.ToString (CultureInfo.InvariantCulture);
			
			XmlElement slideTimeL = xmlDoc.CreateElement ("SlideTime");
			slideTimeL.InnerText = slideTime.ToString (CultureInfo.InvariantCulture);
			
			XmlElement tailTimeL = xmlDoc.CreateElement ("TailTime");
			tailTimeL.InnerText = tailTime.ToString (CultureInfo.InvariantCulture);
			
			XmlElement jumpForceL = xmlDoc.CreateElement ("JumpForce");
			jumpForceL.InnerText = jumpForce.ToString (CultureInfo.InvariantCulture);
			
			XmlElement doubleJumpForceL = xmlDoc.CreateElement ("DoubleJumpForce");
			doubleJumpForceL.InnerText = doubleJumpForce.ToString (CultureInfo.InvariantCulture);
			
			XmlElement diveSpeedL = xmlDoc.CreateElement ("DiveSpeed");
			diveSpeedL.InnerText = diveSpeed.ToString (CultureInfo.InvariantCulture);

			XmlElement gravityL = xmlDoc.CreateElement ("Gravity");
			gravityL.InnerText = gravity.ToString(CultureInfo.InvariantCulture);

			XmlElement runAnimation_speedL = xmlDoc.CreateElement ("RunAnimation_speed");
			runAnimation_speedL.InnerText =  runAnimation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement runAnimation_timeL = xmlDoc.CreateElement ("RunAnimation_time");
			runAnimation_timeL.InnerText =  runAnimation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement jumpAnimation_speedL = xmlDoc.CreateElement ("JumpAnimation_speed");
			jumpAnimation_speedL.InnerText =  jumpAnimation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement jumpAnimation_timeL = xmlDoc.CreateElement ("JumpAnimation_time");
			jumpAnimation_timeL.InnerText =  jumpAnimation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement slideAnimation_timeL = xmlDoc.CreateElement ("SlideAnimation_time");
			slideAnimation_timeL.InnerText =  slideAnimation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement slideAnimation_speedL = xmlDoc.CreateElement ("SlideAnimation_speed");
			slideAnimation_speedL.InnerText = slideAnimation_speed.ToString(CultureInfo.InvariantCulture);
			
			XmlElement doubleAnimation_speedL = xmlDoc.CreateElement ("DoubleAnimation_speed");
			doubleAnimation_speedL.InnerText =  doubleAnimation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement doubleAnimation_timeL = xmlDoc.CreateElement ("DoubleAnimation_time");
			doubleAnimation_timeL.InnerText =  doubleAnimation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement fallAnimation_speedL = xmlDoc.CreateElement ("FallAnimation_speed");
			fallAnimation_speedL.InnerText =  fallAnimation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement fallAnimation_timeL = xmlDoc.CreateElement ("FallAnimation_time");
			fallAnimation_timeL.InnerText =  fallAnimation_time.ToString (CultureInfo.InvariantCulture);
			
			XmlElement landAnimation_speedL = xmlDoc.CreateElement ("LandAnimation_speed");
			landAnimation_speedL.InnerText =  landAnimation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement landAnimation_timeL = xmlDoc.CreateElement ("LandAnimation_time");
			landAnimation_timeL.InnerText =  landAnimation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement land2Animation_speedL = xmlDoc.CreateElement ("Land2Animation_speed");
			land2Animation_speedL.InnerText =  land2Animation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement land2Animation_timeL = xmlDoc.CreateElement ("Land2Animation_time");
			land2Animation_timeL.InnerText =  land2Animation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement land3Animation_speedL = xmlDoc.CreateElement ("Land3Animation_speed");
			land3Animation_speedL.InnerText =  land3Animation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement land3Animation_timeL = xmlDoc.CreateElement ("Land3Animation_time");
			land3Animation_timeL.InnerText =  land3Animation_time.ToString (CultureInfo.InvariantCulture);
						
			XmlElement diveAnimation_speedL = xmlDoc.CreateElement ("DiveAnimation_speed");
			diveAnimation_speedL.InnerText =  diveAnimation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement diveAnimation_timeL = xmlDoc.CreateElement ("DiveAnimation_time");
			diveAnimation_timeL.InnerText =  diveAnimation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement swordAnimation_speedL = xmlDoc.CreateElement ("SwordAnimation_speed");
			swordAnimation_speedL.InnerText =  swordAnimation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement swordAnimation_timeL = xmlDoc.CreateElement ("SwordAnimation_time");
			swordAnimation_timeL.InnerText =  swordAnimation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement swordAnimation2_speedL = xmlDoc.CreateElement ("SwordAnimation2_speed");
			swordAnimation2_speedL.InnerText =  swordAnimation2_speed.ToString (CultureInfo.InvariantCulture);
			
			XmlElement swordAnimation2_timeL = xmlDoc.CreateElement ("SwordAnimation2_time");
			swordAnimation2_timeL.InnerText =  swordAnimation2_time.ToString (CultureInfo.InvariantCulture);

			XmlElement swordAnimation3_speedL = xmlDoc.CreateElement ("SwordAnimation3_speed");
			swordAnimation3_speedL.InnerText =  swordAnimation3_speed.ToString (CultureInfo.InvariantCulture);
			
			XmlElement swordAnimation3_timeL = xmlDoc.CreateElement ("SwordAnimation3_time");
			swordAnimation3_timeL.InnerText =  swordAnimation3_time.ToString (CultureInfo.InvariantCulture);

			XmlElement staffAnimation_speedL = xmlDoc.CreateElement ("StaffAnimation_speed");
			staffAnimation_speedL.InnerText =  staffAnimation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement staffAnimation_timeL = xmlDoc.CreateElement ("StaffAnimation_time");
			staffAnimation_timeL.InnerText =  staffAnimation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement staffAnimation2_speedL = xmlDoc.CreateElement ("StaffAnimation2_speed");
			staffAnimation2_speedL.InnerText =  staffAnimation2_speed.ToString (CultureInfo.InvariantCulture);
			
			XmlElement staffAnimation2_timeL = xmlDoc.CreateElement ("StaffAnimation2_time");
			staffAnimation2_timeL.InnerText =  staffAnimation2_time.ToString (CultureInfo.InvariantCulture);
			
			XmlElement staffAnimation3_speedL = xmlDoc.CreateElement ("StaffAnimation3_speed");
			staffAnimation3_speedL.InnerText =  staffAnimation3_speed.ToString (CultureInfo.InvariantCulture);
			
			XmlElement staffAnimation3_timeL = xmlDoc.CreateElement ("StaffAnimation3_time");
			staffAnimation3_timeL.InnerText =  staffAnimation3_time.ToString (CultureInfo.InvariantCulture);

			XmlElement clawAnimation_speedL = xmlDoc.CreateElement ("ClawAnimation_speed");
			clawAnimation_speedL.InnerText =  clawAnimation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement clawAnimation_timeL = xmlDoc.CreateElement ("ClawAnimation_time");
			clawAnimation_timeL.InnerText =  clawAnimation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement clawAnimation2_speedL = xmlDoc.CreateElement ("ClawAnimation2_speed");
			clawAnimation2_speedL.InnerText =  clawAnimation2_speed.ToString (CultureInfo.InvariantCulture);
			
			XmlElement clawAnimation2_timeL = xmlDoc.CreateElement ("ClawAnimation2_time");
			clawAnimation2_timeL.InnerText =  clawAnimation2_time.ToString (CultureInfo.InvariantCulture);
			
			XmlElement clawAnimation3_speedL = xmlDoc.CreateElement ("ClawAnimation3_speed");
			clawAnimation3_speedL.InnerText =  clawAnimation3_speed.ToString (CultureInfo.InvariantCulture);
			
			XmlElement clawAnimation3_timeL = xmlDoc.CreateElement ("ClawAnimation3_time");
			clawAnimation3_timeL.InnerText =  clawAnimation3_time.ToString (CultureInfo.InvariantCulture);

			XmlElement twinAnimation_speedL = xmlDoc.CreateElement ("TwinAnimation_speed");
			twinAnimation_speedL.InnerText =  twinAnimation_speed.ToString (CultureInfo.InvariantCulture);
			
			XmlElement twinAnimation_timeL = xmlDoc.CreateElement ("TwinAnimation_time");
			twinAnimation_timeL.InnerText =  twinAnimation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement twinAnimation2_speedL = xmlDoc.CreateElement ("TwinAnimation2_speed");
			twinAnimation2_speedL.InnerText =  twinAnimation2_speed.ToString (CultureInfo.InvariantCulture);
			
			XmlElement twinAnimation2_timeL = xmlDoc.CreateElement ("TwinAnimation2_time");
			twinAnimation2_timeL.InnerText =  twinAnimation2_time.ToString (CultureInfo.InvariantCulture);

			XmlElement twinAnimation3_speedL = xmlDoc.CreateElement ("TwinAnimation3_speed");
			twinAnimation3_speedL.InnerText =  twinAnimation3_speed.ToString (CultureInfo.InvariantCulture);
			
			XmlElement twinAnimation3_timeL = xmlDoc.CreateElement ("TwinAnimation3_time");
			twinAnimation3_timeL.InnerText =  twinAnimation3_time.ToString (CultureInfo.InvariantCulture);

			XmlElement attackAnimation_speedL = xmlDoc.CreateElement ("AttackAnimation_speed");
			attackAnimation_speedL.InnerText =  attackAnimation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement attackAnimation_timeL = xmlDoc.CreateElement ("AttackAnimation_time");
			attackAnimation_timeL.InnerText =  attackAnimation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement tailAnimation_speedL = xmlDoc.CreateElement ("TailAnimation_speed");
			tailAnimation_speedL.InnerText =  tailAnimation_speed.ToString (CultureInfo.InvariantCulture);

			XmlElement tailAnimation_timeL = xmlDoc.CreateElement ("TailAnimation_time");
			tailAnimation_timeL.InnerText =  tailAnimation_time.ToString (CultureInfo.InvariantCulture);

			XmlElement sheathAnimation_speedL = xmlDoc.CreateElement ("SheathAnimation_speed");
			sheathAnimation_speedL.InnerText = sheathAnimation_speed.ToString (CultureInfo.InvariantCulture);
			
			XmlElement sheathAnimation_timeL = xmlDoc.CreateElement ("SheathAnimation_time");
			sheathAnimation_timeL.InnerText = sheathAnimation_time.ToString (CultureInfo.InvariantCulture);
			
			XmlElement Score = xmlDoc.CreateElement ("Score");
			Score.InnerText =  this.Score.ToString ();
			XmlElement Stamina = xmlDoc.CreateElement ("Stamina");
			Stamina.InnerText =  this.Stamina.ToString ();
			XmlElement Lives = xmlDoc.CreateElement ("Lives");
			// The base count is saved, not the current Lives, so losses during play are not
			// written back.
			Lives.InnerText =  this.MaxLives.ToString ();
			XmlElement Health = xmlDoc.CreateElement ("Health");
			Health.InnerText =  this.Health.ToString ();
			
			rootNode.AppendChild (speedL);

			rootNode.AppendChild (hangForceL);
			rootNode.AppendChild (hangTimeL);
			rootNode.AppendChild (slideTimeL);
			rootNode.AppendChild (tailTimeL);
			rootNode.AppendChild (jumpForceL);
			rootNode.AppendChild (doubleJumpForceL);
			rootNode.AppendChild (diveSpeedL);
			rootNode.AppendChild (gravityL);
			rootNode.AppendChild (runAnimation_speedL);
			rootNode.AppendChild (runAnimation_timeL);
			rootNode.AppendChild (jumpAnimation_speedL);
			rootNode.AppendChild (jumpAnimation_timeL);
			rootNode.AppendChild (slideAnimation_timeL);
			rootNode.AppendChild (slideAnimation_speedL);
			rootNode.AppendChild (doubleAnimation_speedL);
			rootNode.AppendChild (doubleAnimation_timeL);
			rootNode.AppendChild (fallAnimation_speedL);
			rootNode.AppendChild (fallAnimation_timeL);
			rootNode.AppendChild (landAnimation_speedL);
			rootNode.AppendChild (landAnimation_timeL);
			rootNode.AppendChild (land2Animation_speedL);
			rootNode.AppendChild (land2Animation_timeL);
			rootNode.AppendChild (land3Animation_speedL);
			rootNode.AppendChild (land3Animation_timeL);
			rootNode.AppendChild (diveAnimation_speedL);
			rootNode.AppendChild (diveAnimation_timeL);
			rootNode.AppendChild (swordAnimation_speedL);
			rootNode.AppendChild (swordAnimation_timeL);
			rootNode.AppendChild (swordAnimation2_speedL);
			rootNode.AppendChild (swordAnimation2_timeL);
			rootNode.AppendChild (swordAnimation3_speedL);
			rootNode.AppendChild (swordAnimation3_timeL);
			rootNode.AppendChild (attackAnimation_speedL);
			rootNode.AppendChild (attackAnimation_timeL);
			rootNode.AppendChild (tailAnimation_speedL);
			rootNode.AppendChild (tailAnimation_timeL);
			foreach (XmlElement element in new XmlElement[] { staffAnimation_speedL, staffAnimation_timeL, staffAnimation2_speedL,
				staffAnimation2_timeL, staffAnimation3_speedL, staffAnimation3_timeL, clawAnimation_speedL, clawAnimation_timeL,
				clawAnimation2_speedL, clawAnimation2_timeL, clawAnimation3_speedL, clawAnimation3_timeL, twinAnimation_speedL,
				twinAnimation_timeL, twinAnimation2_speedL, twinAnimation2_timeL, twinAnimation3_speedL, twinAnimation3_timeL,
				sheathAnimation_speedL, sheathAnimation_timeL })
				rootNode.AppendChild (element);
			// Sheath2 to Sheath4, speed then time, under the names LoadXML reads.
			float[] sheaths = { sheath2Animation_speed, sheath2Animation_time, sheath3Animation_speed, sheath3Animation_time, sheath4Animation_speed, sheath4Animation_time };
			// For i = 3, i / 2 + 2 is 3 and i is odd, giving Sheath3Animation_time; i = 4 gives
			// Sheath4Animation_speed.
			for (int i = 0; i < sheaths.Length; i++) {
				XmlElement sheathL = xmlDoc.CreateElement ("Sheath" + (i / 2 + 2) + "Animation_" + (i % 2 == 0 ? "speed" : "time"));
				sheathL.InnerText = sheaths[i].ToString (CultureInfo.InvariantCulture);
				rootNode.AppendChild (sheathL);
			}
			rootNode.AppendChild (Score);
			rootNode.AppendChild (Stamina);
			rootNode.AppendChild (Lives);
			rootNode.AppendChild (Health);
			rootNode.AppendChild (root);

			xmlDoc.Save (filePath);
		}
	}

	public bool IsSliding() {
		return sliding;
	}

	/// <summary>
	/// Reports whether the roll landing animation plays, not the diving flag; enemy collisions use
	/// it to spare the character while rolling.
	/// </summary>
	public bool IsDiving() {
		return GetComponent<Animation> ().IsPlaying ("J_LandRoll1");
	}
}
