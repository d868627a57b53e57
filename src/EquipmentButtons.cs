/*
 * Drives one tab of a shop category bar, where each tab holds references to all seven tabs and to
 * the shared shop panels. On a click, it first clears the shared details: picture, text, prices,
 * stats, buy and equip buttons and any repair, credits or skins plane. It then lights the clicked
 * tab's material and dims the other six, and has EquipmentSelection fill the item slots for that
 * category. Next it sets the SelectionControl's category and calls Reset. Last, it asks a named
 * EQSelection object to select the first item. Start lights Armor and, once the shop tutorial has
 * been seen, preselects the Armor category.
 */
using UnityEngine;

public class EquipmentButtons : MonoBehaviour {
	
	//references for other objects
	public EquipmentButtons armor;
	public EquipmentButtons sword;
	public EquipmentButtons staff;
	public EquipmentButtons twin;
	public EquipmentButtons claw;
	public EquipmentButtons skins;
	
	public EquipmentButtons credits;
	
	public EquipmentSelection eqSelect;
	public EQSelection eq2Select;
	
	public SelectionControl SC;
	
	public Settings levelSettings;
	
	/// <summary>
	/// Indexed by tab: 0 claw, 1 sword, 2 staff, 3 twin, 4 armor, 5 skins, 6 credits. Both arrays
	/// need at least seven entries, and the lit entry marks the selected tab.
	/// </summary>
	public Material[] lit;
	public Material[] unlit;
	
	public GameObject buyButton;
	public GameObject equipButton;
	
	public CameraControl cameraController;
	
	public GameObject creditsPlane;
	public GameObject creditsBuyButton;
	
	public CreditsPlane armorRepair;
	
	public WeaponStatsBackgroundPlane weaponStatsBkgPlane;
	
	public GameObject pictureDescription;
	public GameObject textDescription;
	public Material pictureEmpty;
	public Material textEmpty;
	
	public GameObject skinsPlane;
	public GameObject[] skinBuyPlane;
	
	DatabaseUsage database;
	
	/// <summary>
	/// These renderers are switched on by every click and never switched off in this class.
	/// </summary>
	public GameObject[] unlockTexture;
	
	/// <summary>
	/// Both are optional one-shot toggles. When toTurnOff is set, the first click also destroys
	/// this component.
	/// </summary>
	public GameObject toTurnOff;
	public GameObject toTurnOn;
	
	public GameObject[] priceDisplayPlanes;
	
	// Use this for initialization
	void Start () {
		// The scene's Settings is looked up at runtime and replaces any value assigned in the
		// inspector.
		levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		
		// Armor starts lit to match the Armor category chosen below.
		claw.GetComponent<Renderer>().material = unlit[0];
		sword.GetComponent<Renderer>().material = unlit[1];
		staff.GetComponent<Renderer>().material = unlit[2];
		twin.GetComponent<Renderer>().material = unlit[3];
		armor.GetComponent<Renderer>().material = lit[4];
		skins.GetComponent<Renderer>().material = unlit[5];
		credits.GetComponent<Renderer>().material = unlit[6];
		
		// Needs a scene object named exactly "DatabaseAccess" carrying DatabaseUsage, or the next
		// line throws.
		database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		
		// If the shop tutorial has not been seen, Start fills no category.
		if (database.HasSeenShopTutorial()) {
			eqSelect.setDesc("Armor");
			SC.Reset();
			SC.currentItemType = "Armor";
		}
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
					
					if(Input.GetTouch(0).phase == TouchPhase.Ended)
					{
					}

				}

			}
		}
	}
	
	void OnMouseDown()
	{
		// An object named "Fake" ignores clicks entirely.
		if (this.name == "Fake")
			return;
		
		foreach (GameObject unlock in unlockTexture) {
			unlock.GetComponent<Renderer>().enabled = true;	
		}
		
		if (toTurnOn != null) {
			toTurnOn.GetComponent<Renderer>().enabled = true;	
		}
		
		if (toTurnOff != null) {
			toTurnOff.GetComponent<Renderer>().enabled = false;
			// Destroy takes effect at the end of the frame, so the rest of this call still runs.
			// Later clicks on this object are no longer handled by it.
			Destroy(this);
		}
		
		// The shared detail panes are blanked before the new category is chosen, so no details
		// from the previous item remain.
		pictureDescription.GetComponent<Renderer>().material = pictureEmpty;
		textDescription.GetComponent<Renderer>().material = textEmpty;
		
		foreach (GameObject price in priceDisplayPlanes) {
			price.GetComponent<Renderer>().enabled = false;	
		}
		
		weaponStatsBkgPlane.ShowEmpty();
		levelSettings.ReturnToLock();
		
		buyButton.GetComponent<Renderer>().enabled = false;
		equipButton.GetComponent<Renderer>().enabled = false;
		
		if(armorRepair != null)
			armorRepair.Hide();
		
		// A click while the sound is already playing does not restart it.
		if (!GetComponent<AudioSource>().isPlaying)
			GetComponent<AudioSource>().Play();
		
		//MAKE SURE THE CREDITS PLANE IS OFF
		if (this.name != "Credits" && creditsPlane != null) {
			// creditsBuyButton is dereferenced without a check, so it must be assigned whenever
			// creditsPlane is.
			creditsPlane.GetComponent<CreditsPlane>().Hide();
			creditsBuyButton.GetComponent<CreditsPlane>().Hide();
		}
		
		//MAKE SURE THE SKINS PLANE IS OFF
		if (this.name != "Skins" && skinsPlane != null) {
			skinsPlane.GetComponent<CreditsPlane>().Hide();	
		}
		
		// Branches match the GameObject name exactly. A tab with any other name changes no
		// materials, but it still reaches the final else that selects Weapons1.
		if ( this.name == "Claws")
		{
			claw.GetComponent<Renderer>().material = lit[0];
			sword.GetComponent<Renderer>().material = unlit[1];
			staff.GetComponent<Renderer>().material = unlit[2];
			twin.GetComponent<Renderer>().material = unlit[3];
			armor.GetComponent<Renderer>().material = unlit[4];
			skins.GetComponent<Renderer>().material = unlit[5];
			credits.GetComponent<Renderer>().material = unlit[6];
			
			eqSelect.setDesc("Claws");
			SC.currentItemType = "Claws";
			SC.Reset();
			
			// onArmor is true only while the Armor tab is active.
			equipButton.GetComponent<EquipButton>().onArmor = false;
		}
		else if(this.name == "Swords")
		{
			claw.GetComponent<Renderer>().material = unlit[0];
			sword.GetComponent<Renderer>().material = lit[1];
			staff.GetComponent<Renderer>().material = unlit[2];
			twin.GetComponent<Renderer>().material = unlit[3];
			armor.GetComponent<Renderer>().material = unlit[4];
			skins.GetComponent<Renderer>().material = unlit[5];
			credits.GetComponent<Renderer>().material = unlit[6];
			
			eqSelect.setDesc("Swords");
			SC.currentItemType = "Swords";
			SC.Reset();
			
			equipButton.GetComponent<EquipButton>().onArmor = false;
		}
		else if(this.name == "Staves")
		{
			claw.GetComponent<Renderer>().material = unlit[0];
			sword.GetComponent<Renderer>().material = unlit[1];
			staff.GetComponent<Renderer>().material = lit[2];
			twin.GetComponent<Renderer>().material = unlit[3];
			armor.GetComponent<Renderer>().material = unlit[4];
			skins.GetComponent<Renderer>().material = unlit[5];
			credits.GetComponent<Renderer>().material = unlit[6];
			
			eqSelect.setDesc("Staves");
			SC.currentItemType = "Staves";
			SC.Reset();
			
			equipButton.GetComponent<EquipButton>().onArmor = false;
		}
		else if(this.name == "Twins")
		{
			claw.GetComponent<Renderer>().material = unlit[0];
			sword.GetComponent<Renderer>().material = unlit[1];
			staff.GetComponent<Renderer>().material = unlit[2];
			twin.GetComponent<Renderer>().material = lit[3];
			armor.GetComponent<Renderer>().material = unlit[4];
			skins.GetComponent<Renderer>().material = unlit[5];
			credits.GetComponent<Renderer>().material = unlit[6];
			
			eqSelect.setDesc("Twins");
			SC.currentItemType = "Twins";
			SC.Reset();
			
			equipButton.GetComponent<EquipButton>().onArmor = false;
		}
		else if(this.name == "Armor")
		{
			claw.GetComponent<Renderer>().material = unlit[0];
			sword.GetComponent<Renderer>().material = unlit[1];
			staff.GetComponent<Renderer>().material = unlit[2];
			twin.GetComponent<Renderer>().material = unlit[3];
			armor.GetComponent<Renderer>().material = lit[4];
			skins.GetComponent<Renderer>().material = unlit[5];
			credits.GetComponent<Renderer>().material = unlit[6];
			
			eqSelect.setDesc("Armor");
			SC.currentItemType = "Armor";
			SC.Reset();
			
			equipButton.GetComponent<EquipButton>().onArmor = true;
		}
		else if(this.name == "Skins")
		{
			claw.GetComponent<Renderer>().material = unlit[0];
			sword.GetComponent<Renderer>().material = unlit[1];
			staff.GetComponent<Renderer>().material = unlit[2];
			twin.GetComponent<Renderer>().material = unlit[3];
			armor.GetComponent<Renderer>().material = unlit[4];
			skins.GetComponent<Renderer>().material = lit[5];
			credits.GetComponent<Renderer>().material = unlit[6];
			
			eqSelect.setDesc("Skins");
			SC.currentItemType = "Skins";
			SC.Reset();
			
			// The skins plane is only shown here, and it is hidden by a click on any other tab.
			skinsPlane.GetComponent<CreditsPlane>().Show();
			
			equipButton.GetComponent<EquipButton>().onArmor = false;
		}
		else if(this.name == "Credits")
		{
			claw.GetComponent<Renderer>().material = unlit[0];
			sword.GetComponent<Renderer>().material = unlit[1];
			staff.GetComponent<Renderer>().material = unlit[2];
			twin.GetComponent<Renderer>().material = unlit[3];
			armor.GetComponent<Renderer>().material = unlit[4];
			skins.GetComponent<Renderer>().material = unlit[5];
			credits.GetComponent<Renderer>().material = lit[6];
			
			// Only the Credits tab shows these two planes. Every other tab hides them through the
			// check near the top.
			creditsPlane.GetComponent<CreditsPlane>().Show();	
			creditsBuyButton.GetComponent<CreditsPlane>().Show();	
			
			buyButton.GetComponent<Renderer>().enabled = false;
			equipButton.GetComponent<Renderer>().enabled = false;
			
			eqSelect.setDesc("Credits");
			SC.currentItemType = "Credits";
			SC.Reset();
			
			equipButton.GetComponent<EquipButton>().onArmor = false;
		}
		
		//SEND THE SELECTION CONTROLLER TO THE FIRST ITEM
		if(this.name == "Skins")
		{
			// The first skin flag set, in order 1 to 4, decides the slot; with none set, Fur0 is
			// used. For example, with skin2 and skin3 both set, Fur2 is selected.
			if(levelSettings.skin1 == true)
			{
				GameObject.Find("Fur1").GetComponent<EQSelection>().SelectFirstItem();
			}
			else if(levelSettings.skin2 == true)
			{
				GameObject.Find("Fur2").GetComponent<EQSelection>().SelectFirstItem();
			}
			else if(levelSettings.skin3 == true)
			{
				GameObject.Find("Fur3").GetComponent<EQSelection>().SelectFirstItem();
			}
			else if(levelSettings.skin4 == true)
			{
				GameObject.Find("Fur4").GetComponent<EQSelection>().SelectFirstItem();
			}
			else
			{
				GameObject.Find("Fur0").GetComponent<EQSelection>().SelectFirstItem();
			}
			
			// skinBuyPlane needs four entries. The planes for owned skins 0 to 3 are hidden, and
			// nothing here turns them back on.
			if(database.IOwn("Skins", 0) == true)
			{
				skinBuyPlane[0].GetComponent<Renderer>().enabled = false;
			}
			if(database.IOwn("Skins", 1) == true)
			{
				skinBuyPlane[1].GetComponent<Renderer>().enabled = false;
			}
			if(database.IOwn("Skins", 2) == true)
			{
				skinBuyPlane[2].GetComponent<Renderer>().enabled = false;
			}
			if(database.IOwn("Skins", 3) == true)
			{
				skinBuyPlane[3].GetComponent<Renderer>().enabled = false;
			}
		}
		else if(this.name == "Armor")
		{
			// Each armor flag is tested on its own, so every flag that is set calls
			// SelectFirstItem, in order 1 to 4. With no flag set, no item is selected.
			if(levelSettings.darkArmor)
			{
				GameObject.Find("Weapons1").GetComponent<EQSelection>().SelectFirstItem();
			}
			
			if(levelSettings.dragonArmor)
			{
				GameObject.Find("Weapons2").GetComponent<EQSelection>().SelectFirstItem();
			}
			
			if(levelSettings.samuraiArmor)
			{
				GameObject.Find("Weapons3").GetComponent<EQSelection>().SelectFirstItem();
			}
			
			if(levelSettings.shadowArmor)
			{
				GameObject.Find("Weapons4").GetComponent<EQSelection>().SelectFirstItem();
			}
		}
		else
		{
			// Claws, Swords, Staves, Twins and Credits all land here and select Weapons1.
			GameObject.Find("Weapons1").GetComponent<EQSelection>().SelectFirstItem();
		}
	}
	
	/// <summary>
	/// Lets other code act as if this tab were clicked, including the "Fake" check and the possible
	/// self-destroy.
	/// </summary>
	public void SelectThisCategory()
	{
		OnMouseDown();	
	}
}
