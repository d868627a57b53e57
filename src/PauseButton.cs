/*
 * Toggles the game's pause when this button is pressed, swapping between the pressed and released
 * materials. OnMouseDown flips Time.timeScale between 0 and 1 and shows or hides the PauseCamera.
 * It also pauses or resumes the sounds of the player, the fox boss and every tagged enemy whose
 * name matches one of the known kinds. Update handles touches: a raycast from myCamera that hits
 * another object, or a touch that ends on this button, restores the released material.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {
	
	
	
public Material pressed;
public Material released;
public Camera myCamera;	

void Update() 
{
		
		if (Input.touchCount > 0)
		{
			if(myCamera == null)
			{
				// Touch handling is skipped until a camera is assigned.
				return;
			}
			Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
		    RaycastHit vHit;
		    if (Physics.Raycast(ray.origin, ray.direction * 10, out vHit)){
		    	if (vHit.transform == this.transform){
		    		// A touch that begins on the button changes nothing here; the pressed look
		    		// comes from OnMouseDown.
		    		if (Input.GetTouch(0).phase == TouchPhase.Began){
		    		
		    		} else if (Input.GetTouch(0).phase == TouchPhase.Ended){
		    			OnMouseExit();
		    		}
		    	} else {
		    		OnMouseExit();
		    	}
		    }
		}
}	

void OnMouseUp()
{
		GetComponent<Renderer>().material = released;
}

void OnMouseExit()
{
		GetComponent<Renderer>().material = released;
}



void OnMouseDown()
{
		Debug.Log("Show Menu");
		GetComponent<Renderer>().material = pressed;
		// A timeScale of 0 means the game is paused, so this branch resumes it.
		if(Time.timeScale == 0)
		{
			Time.timeScale = 1;
			if(GameObject.Find("PauseCamera") != null)
			{
				GameObject.Find("PauseCamera").GetComponent<Camera>().enabled = false;
			}
			if(GameObject.FindGameObjectWithTag("Player") != null)
			{
				GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().ResumeSound();
			}
			// The fox's wagon or running sound goes with the player's.
			FoxBoss fox = FindObjectOfType(typeof(FoxBoss)) as FoxBoss;
			if(fox != null)
			{
				fox.ResumeMovementSound();
			}
			
			// Moving and standing enemies are found by tag and then told apart by exact object
			// name, so an instance whose name differs, such as one with a "(Clone)" suffix, gets
			// no sound call.
			foreach(GameObject item in GameObject.FindGameObjectsWithTag("EnemyMove"))
			{
				if(item.name == "EnemyChameleon")
				{
					item.GetComponent<ChameleonEnemy>().ResumeSound();
				}

				if(item.name == "EnemyBird")
				{
					item.GetComponent<BirdEnemy>().ResumeSound();
				}

				if(item.name == "EnemyPig")
				{
					item.GetComponent<PigEnemy>().ResumeSound();
				}

				if(item.name == "EnemyRat")
				{
					item.GetComponent<RatEnemy>().ResumeSound();
				}
			}
			
			foreach(GameObject item in GameObject.FindGameObjectsWithTag("EnemyStand"))
			{
				if(item.name == "StandChameleon")
				{
					item.GetComponent<ChameleonEnemy>().ResumeSound();
				}

				if(item.name == "StandBird")
				{
					item.GetComponent<BirdEnemy>().ResumeSound();
				}

				if(item.name == "StandPig")
				{
					item.GetComponent<PigEnemy>().ResumeSound();
				}

				if(item.name == "StandRat")
				{
					item.GetComponent<RatEnemy>().ResumeSound();
				}
			}
		}
		else
		{
			// Setting timeScale to 0 freezes time-scaled movement and physics, and the sounds are
			// paused separately below.
			Time.timeScale = 0;
			if(GameObject.Find("PauseCamera") != null)
			{
				GameObject.Find("PauseCamera").GetComponent<Camera>().enabled = true;
			}
			if(GameObject.FindGameObjectWithTag("Player") != null)
			{
				GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().PauseSound();
			}
			// The fox's wagon or running sound goes with the player's.
			FoxBoss fox = FindObjectOfType(typeof(FoxBoss)) as FoxBoss;
			if(fox != null)
			{
				fox.PauseMovementSound();
			}
			
			foreach(GameObject item in GameObject.FindGameObjectsWithTag("EnemyMove"))
			{
				if(item.name == "EnemyChameleon")
				{
					item.GetComponent<ChameleonEnemy>().PauseSound();
				}

				if(item.name == "EnemyBird")
				{
					item.GetComponent<BirdEnemy>().PauseSound();
				}

				if(item.name == "EnemyPig")
				{
					item.GetComponent<PigEnemy>().PauseSound();
				}

				if(item.name == "EnemyRat")
				{
					item.GetComponent<RatEnemy>().PauseSound();
				}
			}
			
			foreach(GameObject item in GameObject.FindGameObjectsWithTag("EnemyStand"))
			{
				if(item.name == "StandChameleon")
				{
					item.GetComponent<ChameleonEnemy>().PauseSound();
				}

				if(item.name == "StandBird")
				{
					item.GetComponent<BirdEnemy>().PauseSound();
				}

				if(item.name == "StandPig")
				{
					item.GetComponent<PigEnemy>().PauseSound();
				}

				if(item.name == "StandRat")
				{
					item.GetComponent<RatEnemy>().PauseSound();
				}
			}
		}
}	
}
