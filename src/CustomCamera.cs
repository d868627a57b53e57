using UnityEngine;

/// <summary>
/// Follow camera behind the player that also runs the aim bar and up to five shurikens thrown at
/// the Boss object.
/// </summary>
public class CustomCamera : MonoBehaviour {

	//Transform target is a third person Mesh/Object
	public Transform target;
    
    //player one object
	CharacterClass playerOne;
	
	//texture reference to the Cross hair
	public Texture crossHair;
	
	//how much the camera lags behind the target
	private float damping = 0.2f;
	
	//determine whether to follow the target's local orientation
	bool smoothRotation = true;
	
	//how quickly the camera rotates
	float rotationDamping = 0.2f;
	
	//how much to offset in 3 dimensions
	public float offset = 4;
	
	//whether the shuriken firing system is on or off
	bool showing = true;
	
	//store the boss transform
	Transform boss;
	
	//the gameobjects required to show the targetting sytem
	public GameObject shuriken;
	/// <summary>
	/// These five images are enabled left to right to show the current shuriken count.
	/// </summary>
	public GameObject shuriken1;
	public GameObject shuriken2;
	public GameObject shuriken3;
	public GameObject shuriken4;
	public GameObject shuriken5;
	public GameObject targettingBar;
	public GameObject targettingPoint;
	
	//the actual red bar
	public GameObject actualBar;
	
	//which direction the targetting point should move in
	bool moveLeft;
	
	//how much unlocked distance to keep away from the target
	public float distance = 3;
	
	//how high above to keep the camera
	public float height = 4;
	
	//store a reference to the transform being touched
	public Transform fireShurikenObject;
	
	//store a reference to the gui camera, so when touching the screen the transform can be found correctly
	public Camera guiCamera;
	
	//store the shuriken count
	public int shurikenCount = 5;
	
	// Use this for initialization
	void Start () {
		
		//find the player gameobject
        playerOne = FindObjectOfType(typeof(CharacterClass)) as CharacterClass;
        // Fails at Start if no CharacterClass is in the scene.
        target = playerOne.transform;
		
		//find the boss gameobject
		boss = GameObject.Find("Boss").transform;
		
		//update the shuriken gui
		UpdateShurikenGUI();
	}
	
	// Update is called once per frame
	void Update () {
		
		//control the targetting system
		MoveTargettingPoint();
		Fire ();
		ShowTargettingSystem();
	}
	
	//after the update function, then update the postion and rotation of the camera
	void LateUpdate()
	{	
		
		//set the target position of the camera
		Vector3 wantedPosition;
		
		if (target != null){
			// Goal point in the player's local space, for example four right, four up and three
			// behind.
			wantedPosition = target.TransformPoint(offset, height, -distance);
		}else{
			return;	
		}
		
		//smoothly move the camera behind the character using the target position, and the damping as the speed
		transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);
		
		//if the camera should be smoothly rotating with the player
		if (smoothRotation)
		{
			//calculate the rotation to face the player
			Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			
			//spin the camera around using the player as the axis of rotation
			transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
			
		//otherwise if rotation without smooth, then simply rotate the camera to face the player
		}
		else transform.LookAt(target, target.up);
	}
	
	//move the targetting system
	void MoveTargettingPoint(){
		
		//if the system should move left keep subtracing the position
		
		if (moveLeft) {	
			// The aim point sweeps at five units per second and reverses just past 4.5 on either
			// side.
			targettingPoint.transform.Translate(-5 * Time.deltaTime,0 ,0);
			if (targettingPoint.transform.localPosition.x < -4.5){
				moveLeft = false;
			}
		//otherwise move to the right
		}else{
			targettingPoint.transform.Translate(5 * Time.deltaTime,0 ,0);
			if (targettingPoint.transform.localPosition.x > 4.5){
				moveLeft = true;
			}	
		}
	}
	
	//fire the shuriken on space or touch
	void Fire(){
		
		//if space is pressed then fire
		if (Input.GetKeyDown(KeyCode.Space)){
			
			//if there are enough shuriken to fire
			if (shurikenCount > 0){
				
				//take the used shuriken away
				TakeShuriken();
				
				//instantiate a shuriken and point it at the boss
				GameObject shurikenObject = Instantiate(shuriken, target.TransformPoint(new Vector3(0,0,1)), Quaternion.identity);
				// The aim offset is negated here, so the hit point on the boss mirrors the bar
				// position.
				shurikenObject.GetComponent<Shuriken>().SetTarget(boss.TransformPoint(-targettingPoint.transform.localPosition.x, 1, 0));
				
			}
			
		}
		
		//if the screen is being touched
		if (Input.touchCount > 0) {
			
			//check if you are touching the right gameobject, if not then you are not touching the fire button
			if (fireShurikenObject == null)
				return;
			
			//create a ray based on the position of the phone's touch
			Ray ray = guiCamera.ScreenPointToRay(Input.GetTouch(0).position);
			// The fire button is tested against the GUI camera so touches on the overlay register.
			RaycastHit hit;
			
			//if the ray hits the fire button
			if (Physics.Raycast(ray.origin, ray.direction * 10, out hit)) {
				
				//and if the current transform is the same as the fire button
				if (hit.transform == fireShurikenObject){
					
					//if the touch has ended then 
					if (Input.GetTouch(0).phase == TouchPhase.Ended){
						
						//and the count is higher than 0
						if (shurikenCount > 0){
							
							//take a shuriken away
							TakeShuriken();
							
							//instantiate a new shuriken and point it towards the boss
							GameObject shurikenObject = Instantiate(shuriken, target.TransformPoint(new Vector3(0,0,1)), Quaternion.identity);
							// A shuriken is only thrown when the touch ends on the button, so
							// holding a touch fires once.
							shurikenObject.GetComponent<Shuriken>().SetTarget(boss.TransformPoint(-targettingPoint.transform.localPosition.x, 1, 0));
						}
						
					}
					
				}
				
			}
		}
	}
	
	//control the targetting system
	void ShowTargettingSystem(){	
		
		//find the transform of the targetting bar
		targettingBar.transform.LookAt(transform);
		// The bar is turned to face the camera and then tilted ninety degrees to lie flat toward
		// it.
		targettingBar.transform.Rotate(90, 0, 0);
		
		//if the current count is higher than 0 and the system is not showing, then show it
		if (shurikenCount > 0){
			
			// The showing flag limits renderer changes to the moments the count crosses zero.
			if (!showing){
				
				actualBar.GetComponent<Renderer>().enabled = true;
				targettingPoint.GetComponent<Renderer>().enabled = true;
				showing = true;
			}
		//otherwise if the current count is 0 and it is showing the hide it
		}else if (showing){
			
			actualBar.GetComponent<Renderer>().enabled = false;
			targettingPoint.GetComponent<Renderer>().enabled = false;
			showing = false;
		}
		
	}
	
	//take the shuriken away from the players
	void TakeShuriken(){
		
		//remove a shuriken
		shurikenCount --;
		
		//if the count is lower than 0, then set it to 0
		if (shurikenCount < 0)
			shurikenCount = 0;
		
		// The count is clamped to zero before the images are refreshed.
		UpdateShurikenGUI();
		
	}
	
	//pick up a shuriken
	public void PickUpShuriken(int count){
		
		//add to the shurikencount
		shurikenCount += count;
		
		//if the count id higher than 5 then set to 5
		if (shurikenCount > 5)
			shurikenCount = 5;
		
		// The count is capped at five, the number of images available.
		UpdateShurikenGUI();
		
	}
	
	//update the shuruiken count gui to hide or revael the shuriken images
	void UpdateShurikenGUI(){
		
		//if the shuriken count is 5 then enable all 5 shuriken images
		if (shurikenCount == 5){
			shuriken1.GetComponent<Renderer>().enabled = true;
			shuriken2.GetComponent<Renderer>().enabled = true;
			shuriken3.GetComponent<Renderer>().enabled = true;
			shuriken4.GetComponent<Renderer>().enabled = true;
			shuriken5.GetComponent<Renderer>().enabled = true;
			
		}
		
		//if the shuriken count is 4 then enable 4 of the shuriken images
		if (shurikenCount == 4){
			shuriken1.GetComponent<Renderer>().enabled = true;
			shuriken2.GetComponent<Renderer>().enabled = true;
			shuriken3.GetComponent<Renderer>().enabled = true;
			shuriken4.GetComponent<Renderer>().enabled = true;
			shuriken5.GetComponent<Renderer>().enabled = false;
			
		}
		
		//if the shuriken count is 3 then enable 3 of the shuriken images
		if (shurikenCount == 3){
			shuriken1.GetComponent<Renderer>().enabled = true;
			shuriken2.GetComponent<Renderer>().enabled = true;
			shuriken3.GetComponent<Renderer>().enabled = true;
			shuriken4.GetComponent<Renderer>().enabled = false;
			shuriken5.GetComponent<Renderer>().enabled = false;
			
		}
		
		//if the shuriken count is 2 then enable 2 of the shuriken images
		if (shurikenCount == 2){
			shuriken1.GetComponent<Renderer>().enabled = true;
			shuriken2.GetComponent<Renderer>().enabled = true;
			shuriken3.GetComponent<Renderer>().enabled = false;
			shuriken4.GetComponent<Renderer>().enabled = false;
			shuriken5.GetComponent<Renderer>().enabled = false;
			
		}
		
		//if the shuriken count is 1 then enable 1 of the shuriken images
		if (shurikenCount == 1){
			shuriken1.GetComponent<Renderer>().enabled = true;
			shuriken2.GetComponent<Renderer>().enabled = false;
			shuriken3.GetComponent<Renderer>().enabled = false;
			shuriken4.GetComponent<Renderer>().enabled = false;
			shuriken5.GetComponent<Renderer>().enabled = false;
			
		}
		
		//if the shuriken count is 0 then disable all of the shuriken images
		if (shurikenCount == 0){
			shuriken1.GetComponent<Renderer>().enabled = false;
			shuriken2.GetComponent<Renderer>().enabled = false;
			shuriken3.GetComponent<Renderer>().enabled = false;
			shuriken4.GetComponent<Renderer>().enabled = false;
			shuriken5.GetComponent<Renderer>().enabled = false;
			
		}
	}
}
