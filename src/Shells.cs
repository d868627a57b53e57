/*
 * Drives a shell. On Start, each shell not named Shell destroys any other shell sharing its
 * startingShellPosition, and its target is fixed 4 units above toadBoss. A collision with a
 * defending Player starts a per-frame slerp toward that target and one upward push; touching a
 * BossEnemy destroys it.
 */
using UnityEngine;

public class Shells : MonoBehaviour
{
	private Vector3 endPosition;
	
	public Transform[] shellPlaces;
	public int startingShellPosition = -1;
	
	bool gotime = false;
	public float attackSpeed = 0.0f;
	public Transform toadBoss;

	bool push = false;
	public float upForce = 0.0f;
	
    void Start()
    {
		if(this.name != "Shell")
		{
			GameObject[] shells = GameObject.FindGameObjectsWithTag("Shell");
			foreach (GameObject shell in shells)
			{
				
				if(shell == this.gameObject || shell.name == "Shell")
				{
					continue;
				}
		
				if(shell.GetComponent<Shells>().startingShellPosition == this.startingShellPosition)
				{
					Destroy(shell);
				}
			}
		}
		endPosition = new Vector3(toadBoss.position.x,toadBoss.position.y + 4.0f,toadBoss.position.z);
    }
	
	public void Deflected()
	{
		// Moves a fraction deltaTime*attackSpeed of the remaining way each frame, so it eases in;
		// attackSpeed 0 leaves it still.
		transform.position = Vector3.Slerp(transform.position, endPosition, Time.deltaTime*attackSpeed);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			if(collision.gameObject.GetComponent<CharacterClass>().isDefending)
			{
				gotime = true;
				push = true;
			}
		}
		
		if(collision.gameObject.tag == "BossEnemy")
		{
			gotime = false;
			Destroy(this.gameObject);
		}
	}

	void Update()
	{
		if(gotime)
		{
			Deflected();	
		}
		
		if(push)
		{
			transform.GetComponent<Rigidbody>().AddForce(0.0f, upForce, 0.0f);
			push = false;
		}
	}
}
