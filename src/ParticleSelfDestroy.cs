/*
 * Destroys its object, and its parent if it has one, once its particle system has been alive and
 * has since finished.
 */
using UnityEngine;

public class ParticleSelfDestroy : MonoBehaviour {
	
	void Update () 
	{
		if(GetComponent<ParticleSystem>().IsAlive())
		{
			// Waiting until the system has been alive keeps one that has not started yet from
			// being destroyed at once.
			canDestroy = true; 
		}
		if(canDestroy && !GetComponent<ParticleSystem>().IsAlive())
		{
			if(transform.parent != null)
			{
				Destroy(transform.parent.gameObject);
			}
			Destroy(gameObject);
		}
	
	}
	bool canDestroy = false;
}
