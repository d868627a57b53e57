/*
 * A bomb-style projectile that is either dropped at a fixed point or fired toward a target, and
 * can be knocked back toward a boss. Drop and Fire set the mode flags, and Update then places or
 * moves the object each frame. OnCollisionEnter decides between exploding on the player,
 * deflecting when the player defends, and damaging a boss once the projectile is tagged
 * PlayerProjectile. Two timers control its lifetime: one counts from spawn and one counts from a
 * hit.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {

	public GameObject model;
	//For simple projectiles
	public Vector3 position;
	public bool inUse;
	public bool collision;
	public bool placement;
	public bool simple = true; //If simple the projectile does not attempt to follow the boss.

	//For non-simple projectile
	public float speed = 1;
	public float angle = 1;

	//Sword deflection related variables
	public GameObject boss;
    public GameObject boss2;
    public FoxBoss bossOne;
    public FoxBoss bossTwo;
    /// <summary>
    /// Starts true and is cleared in Update once either boss reports firstBoss false; nothing in
    /// this class sets it back to true.
    /// </summary>
    private bool firstBoss=true;

    //Bomb Variables
    protected float timer;
    protected bool bombhit;
    protected float bombtimer;
    public ParticleSystem fire;
    public ParticleSystem smoke;
    protected bool grounded;
    public float bombUp = 50;
	private bool deflection;
	public Transform targetVector;
	private Vector3 targeted;
	public Projectile () {
	}

	// Use this for initialization
	public void Drop (Vector3 pos , bool gun, bool sim) {
		inUse = gun;
		simple = sim;
		position = pos;
		placement = true;
        // The particle systems stay paused until Explosion plays them.
        fire.Pause();
        smoke.Pause();
	}

	public void Deflection(){
		grounded = false;
		// Deflected projectiles skip the ground stop in OnCollisionEnter, so they keep flying
		// after being knocked up.
		deflection = true;
        // The kick is 3.5 times the launch force, e.g. 175 with the default bombUp of 50.
        GetComponent<Rigidbody>().AddForce(0, bombUp * 3.5f, 0);
	}

	public void Fire (Vector3 target, bool gun, bool sim) {
		this.angle = 1;
		inUse = gun;
		simple = sim;
		// Stored target used by the non-deflected Lerp in Update.
		targeted = target;
        GetComponent<Rigidbody>().AddForce(0, bombUp, 0);
	}

	public void Collide () {
		collision = true;
	}

	//Bomb Functions
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        if (bossOne.firstBoss != true || bossTwo.firstBoss != true)
        {
            firstBoss = false;
        }
        if (bombhit)
        {
            bombtimer += Time.deltaTime;
            Explosion();
        }
        if (gameObject.tag == "Destroyed")
        {
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().freezeRotation = true;
        }
		if (placement && inUse && simple) {
			gameObject.transform.position = position;
			placement = false;
		}
		if (inUse == true && simple == false && !deflection) {
			// Each frame the Lerp covers a share of the remaining gap equal to deltaTime*speed, so
			// the projectile slows as it nears the target; at speed 1 and 60 fps that is about
			// 1/60 of the gap.
			this.transform.position = Vector3.Lerp (this.transform.position,targeted, Time.deltaTime * speed);
		} else if (inUse == true && simple == false && deflection == true) {
            if (firstBoss != true)
            {
                // Aims 2 units above boss, and only after firstBoss is cleared; until then
                // targetVector keeps its scene position.
                targetVector.position = new Vector3(boss.transform.position.x, boss.transform.position.y + 2, boss.transform.position.z);
            }
			this.transform.position = Vector3.Lerp (this.transform.position, targetVector.position, Time.deltaTime * speed);
		}
        // Projectiles not named DropBomb or ThrowBomb play the explosion from 2 s after spawn and
        // are destroyed at 3 s.
        if (timer >= 2 && name != "DropBomb" && name != "ThrowBomb")
        {
            Explosion();
        }
        if (timer >= 3 && name != "ThrowBomb" && name != "DropBomb")
        {
            DestroyBomb();
        }
        float destroyDelay = 1.0f;
        if(name == "ThrowBomb"){
            destroyDelay = 2;
        }
        // bombtimer runs only after a hit; destruction follows 1 s later, or 2 s for ThrowBomb.
        if(bombtimer > destroyDelay) {
            DestroyBomb();
        }
	}

    void Explosion()
    {
        fire.Play();
        smoke.Play();
    }
    void DestroyBomb()
    {
        fire.Stop();
        smoke.Stop();
        Destroy(gameObject);
    }

	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "Player") {
			// A player who is attacking or defending does not set off the hit.
			if (!collision.gameObject.GetComponent<CharacterClass>().isAttacking &&
                !collision.gameObject.GetComponent<CharacterClass>().isDefending)
            {
                bombhit = true;
                gameObject.tag = "Destroyed";
            }
            if (collision.gameObject.GetComponent<CharacterClass>().isDefending)
            {
				gameObject.tag = "PlayerProjectile";
				Deflection();
			}
		}

        if (collision.gameObject.tag == "BossEnemy" && gameObject.tag == "PlayerProjectile")
        {
            bombhit = true;
                (collision.gameObject == boss2 ? bossTwo : bossOne).TakeHit(1);
            GetComponent<Collider>().enabled = false;
            gameObject.tag = "Destroyed";
        }
        if (collision.gameObject.tag == "Obstacle")
        {
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().freezeRotation = true;
        }
        // Only the first ground contact of a non-deflected projectile stops it.
        if (collision.gameObject.tag == "Ground" && grounded == false && deflection != true)
        {
            grounded = true;
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().freezeRotation = true;
        }
	}
}
