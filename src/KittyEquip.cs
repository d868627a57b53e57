/*
 * Runs the shop's buy button: it is hidden at start and swaps pressed, hover and normal materials
 * as the pointer moves. On release it checks whether the current item may be bought, then calls
 * DatabaseUsage.Buy. After a successful purchase it refreshes the slots through
 * EquipmentSelection.setDesc, hides itself and shows the equip button in its place. It also hides
 * the buy planes of any skins already owned.
 */
using UnityEngine;

public class KittyEquip : MonoBehaviour {
	
	//Object references
	public Settings gameSettings;
	public SelectionControl SC;
	
	public Material equipMouseOver;
	public Material equipMouseExit;
	public Material equipMousePress;
	
	public Material buyMouseOver;
	public Material buyMouseExit;
	public Material buyMousePress;
	
	//Equipment selection control box
	public GameObject equipmentSelection;
	 //is the mouse being clicked, so if we bring up the dialog box we wont 
	//equip a new item on accident
	private bool mouseClicked = false;
	
	/// <summary>
	/// Only its initializer sets this flag in this class, so the buy set of materials is the one
	/// chosen.
	/// </summary>
	private bool showingBuy = true;
	
	DatabaseUsage Database;
	
	public GameObject actualEquip;
	
	public AudioClip sound;
	
	public CameraControl cameraController;
	
	public GameObject armorRpair;
	
	public GameObject[] skinBuyPlane;
	
	public GameObject toTurnOff;
	public GameObject toTurnOn;
	
	public GameObject[] priceDisplayPlanes;
	
	
	
	// Use this for initialization
	void Start () {
		gameSettings = FindObjectOfType(typeof(Settings)) as Settings;
		
		Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		
		// The button stays invisible until other code enables its renderer.
		GetComponent<Renderer>().enabled = false;
		
		GetComponent<AudioSource>().clip = sound;
	}
	
	void Update()
	{
		if(Input.touchCount > 0)
		{
			Ray ray;
			
			if (cameraController.GetCurrentCamera() != null)
				ray  = cameraController.GetCurrentCamera().ScreenPointToRay (Input.GetTouch(0).position);
			else
			{
				ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
				Debug.Log ("Equipment button doesn't have a camera control linked");
			}
				
			RaycastHit raycastHit;
			
			if(Physics.Raycast(ray.origin, ray.direction * 10, out raycastHit))
			{
				
				if(raycastHit.transform == transform)
				{
					
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
					}
					if(Input.GetTouch(0).phase == TouchPhase.Ended)
					{
					}
				}
			}
		}
	}
	
	void OnMouseExit()
	{
	if(showingBuy)
		{
			GetComponent<Renderer>().material = buyMouseExit;
		}
		else
		{
			GetComponent<Renderer>().material = equipMouseExit;
		}	
	}
	
	void OnMouseDown()
	{
		if (toTurnOn != null) {
			toTurnOn.GetComponent<Renderer>().enabled = true;	
		}
		
		if (toTurnOff != null) {
			toTurnOff.GetComponent<Renderer>().enabled = false;
		}
		
		if(showingBuy)
		{
			GetComponent<Renderer>().material = buyMousePress;
		}
		else
		{
			GetComponent<Renderer>().material = equipMousePress;
		}
		
		// Stays true until OnMouseUp, so OnMouseOver does not replace the pressed material while
		// the button is held.
		mouseClicked = true;
	}
	
	void OnMouseOver()
	{
		if(mouseClicked == false)
		{
			if(showingBuy)
			{
				GetComponent<Renderer>().material = buyMouseOver;
			}
			else
			{
				GetComponent<Renderer>().material = equipMouseOver;
			}
		}
	}
	
	void OnMouseUp()
	{
		mouseClicked = false;
		
		// For example, currentItem 1 always passes. currentItem 3 passes only if index 1 of the
		// current type is owned, or if any skin flag in gameSettings is set.
		if (SC.currentItem - 1 == 0 || Database.IOwn(SC.currentItemType, SC.currentItem - 2) || gameSettings.skin1 == true || gameSettings.skin2 == true || gameSettings.skin3 == true || gameSettings.skin4 == true)
		{
			OnMouseExit();
			
			if(Database.Buy())
			{
				// Buying Credits leaves the slots untouched and keeps this button visible. Every
				// other type swaps to the equip button.
				if (SC.currentItemType != "Credits") {
					equipmentSelection.GetComponent<EquipmentSelection>().setDesc(SC.currentItemType);
					
					GetComponent<Renderer>().enabled = false;
					
					actualEquip.GetComponent<EquipButton>().ShowEquip(true);
					actualEquip.GetComponent<CreditsPlane>().Show();
				}
				
				// Armor purchases also bring up the armor repair plane.
				if (SC.currentItemType == "Armor") {
					armorRpair.GetComponent<CreditsPlane>().Show();	
				}
				
				if (!GetComponent<AudioSource>().isPlaying)
				GetComponent<AudioSource>().Play();
				
				foreach (GameObject price in priceDisplayPlanes) {
					price.GetComponent<Renderer>().enabled = false;	
				}
			}
			
			// These checks run whenever the gate above passes, whether Buy succeeded or not.
			// skinBuyPlane needs four entries.
			if(Database.IOwn("Skins", 0) == true)
			{
				skinBuyPlane[0].GetComponent<Renderer>().enabled = false;
			}
			if(Database.IOwn("Skins", 1) == true)
			{
				skinBuyPlane[1].GetComponent<Renderer>().enabled = false;
			}
			if(Database.IOwn("Skins", 2) == true)
			{
				skinBuyPlane[2].GetComponent<Renderer>().enabled = false;
			}
			if(Database.IOwn("Skins", 3) == true)
			{
				skinBuyPlane[3].GetComponent<Renderer>().enabled = false;
			}
		}
		
	}
}
