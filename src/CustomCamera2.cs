using UnityEngine;

/// <summary>
/// Second follow camera that smooth-damps behind the player and runs the same aim and shuriken
/// system against the boss.
/// </summary>
public class CustomCamera2 : MonoBehaviour {
	
	//store a referece to the target object
	public Transform target;
	
	//store a reference to the source object
	public Transform source;
	
	//whether the camera should rotate smoothly or simply face in the direction of the player
	public bool smoothRotation = false;
	
	//the current velocity of the camera, used to smoothly follow the player
	Vector3 velocity;

 	//the player object
	public CharacterClass playerOne;
	
	//how smoothly the camera follows the player
	private float damping = 0.1f;
	
	//how speedily the camera turns to face the player when rotating smoothly
	private float rotationDamping = 0.2f;
	
	//how far to offset the camera
	public float offset = 6;
	
	//how far the camera should remain back of the character
	public float distance = -3;
	
	//how high the camera should remain
	public float height = 2;
	
	//store the sprites that determine the shuriken location in relation to the boss and the shurikencount
	public GameObject shuriken;
	
	/// <summary>
	/// Starts at zero, so nothing can be thrown until PickUpShuriken is called.
	/// </summary>
	int shurikenCount;
	
	//the variable that holds the shuriken in gui sprites the represent the shuriken system
	public GameObject shuriken1;
	public GameObject shuriken2;
	public GameObject shuriken3;
	public GameObject shuriken4;
	public GameObject shuriken5;
	
	//the red bar system
	public GameObject targettingBar;
	public GameObject targettingPoint;
	public GameObject overallBar;
	
	//whether the target system should move left or right
	bool moveLeft;
	
	//store the transform to place when the button has been pressed to fire the shuriken
	public Transform fireShurikenObject;
	
	//store the gui camera
	public Camera guiCamera;
	
	//store the boss transform
	Transform boss;
	
	//store whether the target system should be showing or not showing
	bool showing = true;
	
	// Use this for initialization
	void Start () {
		
		//find the player and store it in the reference
        playerOne = FindObjectOfType(typeof(CharacterClass)) as CharacterClass;
		// Fails at Start if no CharacterClass is in the scene.
		source = playerOne.transform;
		
		//find the boss object
		boss = GameObject.Find("ToadAnimations3").transform;
		
		//update the shuriken gui
		UpdateShurikenGUI();
	}
	
	// Update is called once per frame
	void Update () {
		
		//do not update if the game is paused or the level has only just loaded
		if (Time.timeScale == 0 || Time.timeSinceLevelLoad < 0.4f)
			return;
		
		//if there is no source then grab the player again andset it to the source
		if (source == null){
			// Looks the player up again by tag when the source transform has been destroyed.
			source = GameObject.FindGameObjectWithTag("Player").transform;
		}
		
		//set the desired position of the player
		Vector3 wantedPosition = source.TransformPoint(offset, height, -distance);
		
		//set the velocity of the move of the camera
		transform.position = Vector3.SmoothDamp(new Vector3(transform.position.x, transform.position.y, transform.position.z), new Vector3(wantedPosition.x, wantedPosition.y, wantedPosition.z), ref velocity, damping);
		
		//rotate the camera to face the player
		if(smoothRotation) {
			//set the wanted rotation
			Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			
			//lerp between the wanted rotation
			transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}
		//otherwise just look at the player
		else transform.LookAt(target);
		
		//update the target system
		MoveTargettingPoint();
		// Aiming and firing stop while paused and during the first 0.4 seconds after a level
		// loads.
		Fire ();
		ShowTargettingSystem();
	}
	
	/********** Update the Shuriken and the gui targetting system ********/
	
	//move the target system
	void MoveTargettingPoint(){
		
		//if the point should move left, then move the system to the left at a speed of 5
		if (moveLeft) {	
			targettingPoint.transform.Translate(-5 * Time.deltaTime,0 ,0);
			//if the point is less than the boundary then move right now
			if (targettingPoint.transform.localPosition.x < -4.5){
				moveLeft = false;
			}
		//otherwise move the system to the right
		}else{
			targettingPoint.transform.Translate(5 * Time.deltaTime,0 ,0);
			//if the point is higher than the boundary then move now to the left
			if (targettingPoint.transform.localPosition.x > 4.5){
				moveLeft = true;
			}	
		}
	}
	
	//fire a shuriken
	void Fire(){
		//if the user has pressed space, then fire a shuriken
		if (Input.GetKeyDown(KeyCode.Space)){
			
			//and there are enough shuriken
			if (shurikenCount > 0){
				
				//take a shuriken away
				TakeShuriken();
				
				//instantiate a new shuriken and provide it with the location of the boss
				GameObject shurikenObject = Instantiate(shuriken, source.TransformPoint(new Vector3(0,0,1)), Quaternion.identity);
				// Unlike the other camera, the aim offset is used unmirrored here.
				shurikenObject.GetComponent<Shuriken>().SetTarget(boss.TransformPoint(targettingPoint.transform.localPosition.x, 1, 0));
			}
		}
		
		//if the user has touched the screen
		if (Input.touchCount > 0) {
			
			//check the transform is still there
			if (fireShurikenObject == null)
				return;
			
			//find where the user is touching and try to find if a transform has been collided with
			Ray ray = guiCamera.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction * 10, out hit)) {

				//if the transform is the same
				if (hit.transform == fireShurikenObject){
					
					//and the user has released it
					if (Input.GetTouch(0).phase == TouchPhase.Ended){
						
						//create the shuriken and take a shuriken away
						if (shurikenCount > 0){
							TakeShuriken();
							// Fires only when the touch ends over the button, giving one throw per
							// tap.
							GameObject shurikenObject = Instantiate(shuriken, source.TransformPoint(new Vector3(0,0,1)), Quaternion.identity);
							shurikenObject.GetComponent<Shuriken>().SetTarget(boss.TransformPoint(targettingPoint.transform.localPosition.x, 1, 0));
						}
					}
					
				}
				
			}
		}
	}
	
	//show the targetting system
	void ShowTargettingSystem(){	
		
		//if the boss is dead then return out
		if (GameObject.Find("ToadAnimations3").GetComponent<ToadScript>().lives <= 0)
			return;

		//orientate the targetting system so that it is facting the player
		overallBar.transform.LookAt(transform);
		// Skipped once the boss has no lives left, leaving the bar in its last state.
		overallBar.transform.Rotate(90, 0, 0);
		
		//if there are enough shurikens available and the system should be shown
		if (shurikenCount > 0){
			
			if (!showing){
				
				//show the system
				targettingBar.GetComponent<Renderer>().enabled = true;
				targettingPoint.GetComponent<Renderer>().enabled = true;
				showing = true;
			}
			
			//or if not enough shurikenss and the system should'nt be shown
		}else if (showing){
			
			//hide the system
			targettingBar.GetComponent<Renderer>().enabled = false;
			targettingPoint.GetComponent<Renderer>().enabled = false;
			showing = false;
		}
		
	}
	
	/*************** Shuriken Gui *****************/
	
	//take the shuriken away
	void TakeShuriken(){
		
		//take a shuriken away
		shurikenCount --;
		
		//if there are less than 0 shuriken then clamp it to 0
		if (shurikenCount < 0)
			shurikenCount = 0;
		
		// The clamp keeps the count from going below zero, which would match no image state.
		UpdateShurikenGUI();
		
	}
	
	//pick up a shuriken
	public void PickUpShuriken(int count){
		
		//add to the current shuriken count
		shurikenCount += count;
		
		//if there are memore than 5 shuriken, then clamp it to 5
		if (shurikenCount > 5)
			shurikenCount = 5;
		
		// Pickups above five are dropped, since only five images exist.
		UpdateShurikenGUI();
		
	}
	
	//update the shuriken gui
	void UpdateShurikenGUI(){
		
		//if the current shurikencount is 5 then enable 5 shuriken gui objects
		if (shurikenCount == 5){
			shuriken1.GetComponent<Renderer>().enabled = true;
			shuriken2.GetComponent<Renderer>().enabled = true;
			shuriken3.GetComponent<Renderer>().enabled = true;
			shuriken4.GetComponent<Renderer>().enabled = true;
			shuriken5.GetComponent<Renderer>().enabled = true;
			
		}
		
		//if the current shurikencount is 4 then enable 4 shuriken gui objects
		if (shurikenCount == 4){
			shuriken1.GetComponent<Renderer>().enabled = true;
			shuriken2.GetComponent<Renderer>().enabled = true;
			shuriken3.GetComponent<Renderer>().enabled = true;
			shuriken4.GetComponent<Renderer>().enabled = true;
			shuriken5.GetComponent<Renderer>().enabled = false;
			
		}
		
		//if the current shurikencount is 3 then enable 3 shuriken gui objects
		if (shurikenCount == 3){
			shuriken1.GetComponent<Renderer>().enabled = true;
			shuriken2.GetComponent<Renderer>().enabled = true;
			shuriken3.GetComponent<Renderer>().enabled = true;
			shuriken4.GetComponent<Renderer>().enabled = false;
			shuriken5.GetComponent<Renderer>().enabled = false;
			
		}
		
		//if the current shurikencount is 2 then enable 2 shuriken gui objects
		if (shurikenCount == 2){
			shuriken1.GetComponent<Renderer>().enabled = true;
			shuriken2.GetComponent<Renderer>().enabled = true;
			shuriken3.GetComponent<Renderer>().enabled = false;
			shuriken4.GetComponent<Renderer>().enabled = false;
			shuriken5.GetComponent<Renderer>().enabled = false;
			
		}
		
		//if the current shurikencount is 1 then enable 1 shuriken gui objects
		if (shurikenCount == 1){
			shuriken1.GetComponent<Renderer>().enabled = true;
			shuriken2.GetComponent<Renderer>().enabled = false;
			shuriken3.GetComponent<Renderer>().enabled = false;
			shuriken4.GetComponent<Renderer>().enabled = false;
			shuriken5.GetComponent<Renderer>().enabled = false;
			
		}
		
		//if the current shurikencount is 0 then disable all shuriken gui objects
		if (shurikenCount == 0){
			shuriken1.GetComponent<Renderer>().enabled = false;
			shuriken2.GetComponent<Renderer>().enabled = false;
			shuriken3.GetComponent<Renderer>().enabled = false;
			shuriken4.GetComponent<Renderer>().enabled = false;
			shuriken5.GetComponent<Renderer>().enabled = false;
			
		}
	}
}
