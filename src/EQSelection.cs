/*
 * Drives one item tile in the equipment store. A click reads the category and item number from
 * SelectionControl, marks the tile selected and puts the item on the character preview through
 * Settings. It also sets the description, stats and text planes for that item. It then picks which
 * of the buy and equip buttons to show from DatabaseUsage ownership, and for unowned items writes
 * the fixed price as digit materials on the price planes. SelectFirstItem runs the same path from
 * code instead of a click.
 */
using UnityEngine;
using System.Collections.Generic;

public class EQSelection : MonoBehaviour {
	
	public bool selected = false;
	public SelectionControl SC;
	public EquipmentSelection equips;
	public DescriptionScreen descScreen;
	/// <summary>
	/// This field is public, but Start overwrites it with the first Settings found in the scene.
	/// </summary>
	public Settings gameSettings;
	public GameObject buyButton;
	public GameObject equipButton;
	private DatabaseUsage Database;
	public AudioClip sound;
	public CameraControl cameraController;
	public CreditsPlane armorRepair;
	public WeaponStatsBackgroundPlane weaponStatsBkgPlane;
	public GameObject textPlane;
	public Material[] armorText;
	public Material[] swordText;
	public Material[] twinsText;
	public Material[] staffText;
	public Material[] clawText;
	public Material[] furText;
	/// <summary>
	/// On a click, toTurnOn's renderer is shown and toTurnOff's is hidden. When toTurnOff is set,
	/// this component also destroys itself.
	/// </summary>
	public GameObject toTurnOff;
	public GameObject toTurnOn;
	public GameObject[] priceDisplayPlanes;
	public Material[] priceDisplayNumbers;

	// Use this for initialization
	void Start () 
	{
		gameSettings = FindObjectOfType(typeof(Settings)) as Settings;
		
		Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		
		GetComponent<AudioSource>().clip = sound;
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
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
					}
				}
			}
		}
	}
	
	void OnMouseDown()
	{
		// A tile named Fake, or an empty category in SelectionControl, ignores the click entirely.
		if (gameObject.name == "Fake" || SC.currentItemType == "")
		{
			return;
		}
		
		if (toTurnOn != null)
		{
			toTurnOn.GetComponent<Renderer>().enabled = true;
		}
		
		if (toTurnOff != null)
		{
			toTurnOff.GetComponent<Renderer>().enabled = false;
			// Destroy takes effect after the current frame, so the rest of this click still runs;
			// later clicks on this tile do nothing.
			Destroy(this);
		}
		
		// Everything below reads SC.currentItemType and SC.currentItem, so it runs after SC.Select
		// has been given this tile's name.
		SC.Select(gameObject.name);
		descScreen.SetDesc(this.equips.GetComponent<Renderer>().material);
		selected = true;
		ShowEquipment();
		
		// In the database items are zero-based, so item numbers from SC are reduced by one, skins'
		// too (Fur1 is skin 0).
		if (SC.currentItemType == "Armor" && Database.IOwn(SC.currentItemType, SC.currentItem - 1))
		{
			armorRepair.Show();
		}
		else if (armorRepair != null)
		{
			armorRepair.Hide();
		}
		
		// Only weapon categories show the stats panel; credits, armor and skins do not.
		if (SC.currentItemType != "Credits" && SC.currentItemType != "Armor" && SC.currentItemType != "Skins")
		{
			weaponStatsBkgPlane.ShowDescription(gameObject.name);
		}
		
		// Text materials are indexed by item minus one, so armor item 2 uses armorText[1]. Skins
		// instead index furText by the item number itself.
		if (SC.currentItemType == "Armor")
		{
			textPlane.GetComponent<Renderer>().material = armorText[SC.currentItem - 1];
		}
		if (SC.currentItemType == "Swords")
		{
			textPlane.GetComponent<Renderer>().material = swordText[SC.currentItem - 1];
		}
		if (SC.currentItemType == "Twins")
		{
			textPlane.GetComponent<Renderer>().material = twinsText[SC.currentItem - 1];
		}
		if (SC.currentItemType == "Claws")
		{
			textPlane.GetComponent<Renderer>().material = clawText[SC.currentItem - 1];
		}
		if (SC.currentItemType == "Staves")
		{
			textPlane.GetComponent<Renderer>().material = staffText[SC.currentItem - 1];
		}
		if (SC.currentItemType == "Skins")
		{
			textPlane.GetComponent<Renderer>().material = furText[SC.currentItem];
		}
		
		// All price planes are hidden first; only the not-owned branch below turns any of them
		// back on.
		for (int i = 0; i < priceDisplayPlanes.Length; i++)
		{
			priceDisplayPlanes[i].GetComponent<Renderer>().enabled = false;
		}
		
		// Item 0 never shows the buy button. The equip control is offered as Equip when any skin*L
		// flag in Settings is set; otherwise it goes through ShowEquip(false).
		if (SC.currentItem == 0)
		{
			buyButton.GetComponent<Renderer>().enabled = false;
			
			if(gameSettings.skin1L || gameSettings.skin2L || gameSettings.skin3L || gameSettings.skin4L)
			{
				equipButton.GetComponent<EquipButton>().ShowEquip(true);
				equipButton.GetComponent<CreditsPlane>().Show();
			}
			else
			{
				equipButton.GetComponent<EquipButton>().ShowEquip(false);
				equipButton.GetComponent<CreditsPlane>().Show();
			}
		}
		else if (Database.IOwn(SC.currentItemType, SC.currentItem -1))
		{
			buyButton.GetComponent<Renderer>().enabled = false;
			
			if (gameSettings.IsEquiped(SC.currentItemType, SC.currentItem))
			{
				equipButton.GetComponent<EquipButton>().ShowEquip(false);
			}
			else
			{
				equipButton.GetComponent<EquipButton>().ShowEquip(true);
			}
			
			equipButton.GetComponent<CreditsPlane>().Show();
		}
		else
		{
			if (SC.currentItemType != "Skins" && SC.currentItemType != "Credits")
			{
				// For weapons and armor, item 1 (database index 0) always shows the buy button. A
				// higher item shows it only once the previous one (index item - 2) is owned, so
				// item 3 needs index 1.
				if (SC.currentItem - 1 != 0)
				{
					if (Database.IOwn(SC.currentItemType, SC.currentItem - 2))
					{
						buyButton.GetComponent<Renderer>().enabled = true;
					}
					else
					{
						buyButton.GetComponent<Renderer>().enabled = false;
					}
				}
				else
				{
					buyButton.GetComponent<Renderer>().enabled = true;
				}
				equipButton.GetComponent<Renderer>().enabled = false;
				equipButton.GetComponent<CreditsPlane>().Hide();
			}
			else
			{
				buyButton.GetComponent<Renderer>().enabled = true;
				equipButton.GetComponent<Renderer>().enabled = false;
				equipButton.GetComponent<CreditsPlane>().Hide();
			}
			
			int price = 0;
			
			// Prices are fixed per tier: weapons cost 1000, 3000 and 6000 for items 2 to 4, armor
			// costs 1250, 3500 and 10000, and every skin costs 1500. Item 1 and credits stay at
			// price 0.
			if (SC.currentItemType != "Skins" && SC.currentItemType != "Armor" && SC.currentItemType != "Credits")
			{
				if (SC.currentItem == 2)
				{
					price = 1000;
				}
				else if (SC.currentItem == 3)
				{
					price = 3000;
				}
				else if (SC.currentItem == 4)
				{
					price = 6000;
				}
			}
			else if (SC.currentItemType == "Skins")
			{
				price = 1500;
			}
			else if (SC.currentItemType == "Armor")
			{
				if (SC.currentItem == 2)
				{
					price = 1250;
				}
				else if(SC.currentItem == 3)
				{
					price = 3500;
				}
				else if(SC.currentItem == 4)
				{
					price = 10000;
				}
			}
			
			List<int> priceNumbers = new List<int>();
			
			// Any positive price shows four digit planes, and a fifth only above 9999, so 10000
			// uses five planes. This branch therefore needs at least five planes.
			if (price > 0)
			{
				for (int i = 0; i < 4; i++)
				{
					priceDisplayPlanes[i].GetComponent<Renderer>().enabled = true;
				}
			}
			if (price > 9999)
			{
				priceDisplayPlanes[4].GetComponent<Renderer>().enabled = true;
			}
			while (price != 0)
			{
				priceNumbers.Add(price % 10);
				price = price / 10;
			}
			
			if (priceNumbers.Count == 0)
			{
				priceNumbers.Add(0);
			}
			
			// Plane i shows digit i, least significant first: 3500 gives [0, 0, 5, 3] on planes 0
			// to 3. At price 0 the single 0 digit is written, but its plane stays hidden.
			for (int i = 0; i < priceDisplayPlanes.Length; i++)
			{
				if (i < priceNumbers.Count)
				{
					priceDisplayPlanes[i].GetComponent<Renderer>().material = priceDisplayNumbers[priceNumbers[i]];
				}
			}
		}
		
		// The click sound is not restarted while it is still playing.
		if (!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();
		}
	}
	
	/// <summary>
	/// Puts the clicked item on the preview. Armor clears equipment and any other non-skin category
	/// clears weapons in Settings, and then one flag for the category and item is set. Skins reset
	/// only the four skin flags, so armor and weapons stay on. Item 0 sets no flag after the clear.
	/// </summary>
	private void ShowEquipment()
	{
		if (SC.currentItemType != "Skins")
		{
			if (SC.currentItemType == "Armor")
			{
				gameSettings.clearEquip();
			}
			else
			{
				gameSettings.clearWeapons();
			}
		}
		
		switch (SC.currentItemType)
		{
			case "Claws":
				if (SC.currentItem == 1)
				{
					gameSettings.claw1 = true;
				}
				if (SC.currentItem == 2)
				{
					gameSettings.claw2 = true;
				}
				if (SC.currentItem == 3)
				{
					gameSettings.claw3 = true;
				}
				if (SC.currentItem == 4)
				{
					gameSettings.claw4 = true;
				}
				break;
			case "Swords":
				if (SC.currentItem == 1)
				{
					gameSettings.swords1 = true;
				}
				if (SC.currentItem == 2)
				{
					gameSettings.swords2 = true;
				}
				if (SC.currentItem == 3)
				{
					gameSettings.swords3 = true;
				}
				if (SC.currentItem == 4)
				{
					gameSettings.swords4 = true;
				}
				break;
			case "Staves":
				if (SC.currentItem == 1)
				{
					gameSettings.staves1 = true;
				}
				if (SC.currentItem == 2)
				{
					gameSettings.staves2 = true;
				}
				if (SC.currentItem == 3)
				{
					gameSettings.staves3 = true;
				}
				if (SC.currentItem == 4)
				{
					gameSettings.staves4 = true;
				}
				break;
			case "Twins":
				if (SC.currentItem == 1)
				{
					gameSettings.twins1 = true;
				}
				if (SC.currentItem == 2)
				{
					gameSettings.twins2 = true;
				}
				if (SC.currentItem == 3)
				{
					gameSettings.twins3 = true;
				}
				if (SC.currentItem == 4)
				{
					gameSettings.twins4 = true;
				}
				break;
			case "Armor":
				if (SC.currentItem == 1)
				{
					gameSettings.darkArmor = true;
				}
				if (SC.currentItem == 2)
				{
					gameSettings.dragonArmor = true;
				}
				if (SC.currentItem == 3)
				{
					gameSettings.samuraiArmor = true;
				}
				if (SC.currentItem == 4)
				{
					gameSettings.shadowArmor = true;
				}
				break;
			case "Skins":
				gameSettings.skin1 = false;
				gameSettings.skin2 = false;
				gameSettings.skin3 = false;
				gameSettings.skin4 = false;
				if (SC.currentItem == 1)
				{
					gameSettings.skin1 = true;
				}
				if (SC.currentItem == 2)
				{
					gameSettings.skin2 = true;
				}
				if (SC.currentItem == 3)
				{
					gameSettings.skin3 = true;
				}
				if (SC.currentItem == 4)
				{
					gameSettings.skin4 = true;
				}
				break;
		}
		
		// Runs after the flags are set, so Settings sees this selection.
		gameSettings.ShowEquipment(false);
	}
	
	/// <summary>
	/// If OnMouseDown returns early (a tile named Fake or an empty category), the second
	/// ShowEquipment call still applies the current SelectionControl choice to Settings.
	/// </summary>
	public void SelectFirstItem()
	{
		OnMouseDown();
		ShowEquipment();
	}
}
