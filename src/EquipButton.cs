/*
 * Toggles between Equip and Unequip for the item shown in the store, with over, pressed and off
 * materials for each mode. isEquip picks the mode, and isPressed blocks the hover material between
 * mouse-down and mouse-up. Releasing in Equip mode switches to Unequip for armor or while a skin
 * is set, and locks the weapon through Settings when the ownership checks pass. Releasing in
 * Unequip mode removes the armor or skin and reselects that category's button. EQSelection sets
 * the mode through ShowEquip.
 */
using UnityEngine;

public class EquipButton : MonoBehaviour {

	private Settings gameSettings;
	private DatabaseUsage Database;
	public Material equipOver;
	public Material equipPressed;
	public Material equipOff;
	public Material unequipOver;
	public Material unequipPressed;
	public Material unequipOff;
	private bool isEquip = true;
	private bool isPressed = false;
	public GameObject toTurnOff;
	public GameObject toTurnOn;
	public GameObject homeButton;
	public AudioClip sound;
	public bool onArmor;
	public EquipmentButtons ArmorButton;
	public EquipmentButtons FurButton;
	public CameraControl cameraController;

	// Use this for initialization
	void Start () 
	{
		// Database and gameSettings are found at once, so a mouse-up works from the start; the rest
		// of the setup is delayed three seconds.
		if (GameObject.Find("DatabaseAccess") != null)
		{
			Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
			gameSettings = Database.levelSettings;
		}
		Invoke("LateStart", 3f);
	}
	
	void LateStart()
	{
		if (GameObject.Find("DatabaseAccess") != null)
		{
			Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		}
		// If DatabaseAccess is gone by now, the Database found in Start is reused.
		gameSettings = Database.levelSettings;
		
		if (GetComponent<Renderer>() != null)
		{
			// The button is hidden three seconds in, so a ShowEquip call made before then is
			// undone here.
			GetComponent<Renderer>().enabled = false;
		}
		if (GetComponent<AudioSource>() != null)
		{
			GetComponent<AudioSource>().clip = sound;
		}
	}
	
	void Update()
	{
		Ray ray;
		if (Input.touchCount > 0)
		{
			if (cameraController.GetCurrentCamera() != null)
			{
				ray = cameraController.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
			}
			else
			{
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				Debug.Log("Equipment button doesn't have a camera control linked");
			}
			RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
			{
				if (hit.transform == transform)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						
					}
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
					}
				}
			}
		}
	}

	void OnMouseOver()
	{
		if (isPressed == false)
		{
			if (isEquip)
			{
				transform.GetComponent<Renderer>().material = equipOver;
			}
			else
			{
				transform.GetComponent<Renderer>().material = unequipOver;
			}
		}
	}

	/// <summary>
	/// Exit resets to the off material but leaves isPressed set, so hovering keeps the off material
	/// until mouse-up clears it.
	/// </summary>
	void OnMouseExit()
	{
		if (isEquip)
		{
			transform.GetComponent<Renderer>().material = equipOff;
		}
		else
		{
			transform.GetComponent<Renderer>().material = unequipOff;
		}
	}

	void OnMouseDown()
	{
		if (isEquip)
		{
			transform.GetComponent<Renderer>().material = equipPressed;
		}
		else
		{
			transform.GetComponent<Renderer>().material = unequipPressed;
		}
		isPressed = true;
	}


	void OnMouseUp()
	{
		
		if (toTurnOn != null)
		{
			toTurnOn.GetComponent<Renderer>().enabled = true;
		}
		
		if (toTurnOff != null)
		{
			toTurnOff.GetComponent<Renderer>().enabled = false;
			homeButton.GetComponent<Buttons>().isWorking = true;
			// As in EQSelection, Destroy is deferred, so this release still completes; the home
			// button is also marked as working.
			Destroy(this);
		}
		
		if (isEquip)
		{
			if (onArmor || gameSettings.skin1 || gameSettings.skin2 || gameSettings.skin3 || gameSettings.skin4)
			{
				transform.GetComponent<Renderer>().material = unequipOff;
				isEquip = false;
			}
			else
			{
				transform.GetComponent<Renderer>().material = equipOff;
				GetComponent<Renderer>().enabled = false;
			}
			
			// && binds tighter than ||, so this reads as (IOwn and IOwnArmor) or IOwnSkin.
			if (Database.IOwn() && Database.IOwnArmor() || Database.IOwnSkin())
			{
				gameSettings.LockWeapon();
			}
		}
		else if (onArmor)
		{
			transform.GetComponent<Renderer>().material = equipOff;
			// After armor is unequipped, the button stays visible as Equip only if some armor is
			// owned.
			if (Database.IOwnArmor())
			{
				GetComponent<Renderer>().enabled = true;
			}
			else
			{
				GetComponent<Renderer>().enabled = false;
			}
			isEquip = true;
			gameSettings.RemoveEquip();
			ArmorButton.SelectThisCategory();
		}
		else
		{
			// For a non-armor Unequip, nothing changes unless a skin flag is set.
			if (gameSettings.skin1 || gameSettings.skin2 || gameSettings.skin3 || gameSettings.skin4)
			{
				transform.GetComponent<Renderer>().material = equipOff;
				isEquip = true;
				gameSettings.RemoveSkin();
				FurButton.SelectThisCategory();
			}
		}
		if (GetComponent<AudioSource>().isPlaying == false)
		{
			GetComponent<AudioSource>().Play();
		}
		isPressed = false;
	}
	
	public void ShowEquip(bool show)
	{
		if (show)
		{
			GetComponent<Renderer>().enabled = true;
			GetComponent<Renderer>().material = equipOff;
			isEquip = true;
		}
		else
		{
			// ShowEquip(false) gives Unequip only for armor or while a skin flag is set; otherwise
			// the button is hidden and reset to Equip mode.
			if (onArmor || gameSettings.skin1 || gameSettings.skin2 || gameSettings.skin3 || gameSettings.skin4)
			{
				GetComponent<Renderer>().enabled = true;
				GetComponent<Renderer>().material = unequipOff;
				isEquip = false;
			}
			else
			{
				GetComponent<Renderer>().enabled = false;
				isEquip = true;
			}
		}
	}
}
