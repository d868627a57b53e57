using UnityEngine;

/// <summary>
/// Fills the item grid for one category and puts a buy or lock overlay on items that are not owned.
/// </summary>
public class EquipmentSelection : MonoBehaviour {
	
	/// <summary>
	/// selections, buyIt and every per-category material array are indexed together. Each must be
	/// at least as long as selections, and a null material leaves that slot blank.
	/// </summary>
	public EquipmentSelection[] selections;
	
	public GameObject[] buyIt;
	
	public Material buyNow;
	public Material locked;
	
	public Material[] claws;
	public Material[] swords;
	public Material[] staves;
	public Material[] twins;
	public Material[] armor;
	public Material[] skins;
	public Material[] credits;
	
	DatabaseUsage Database;
	
	// Use this for initialization
	void Start () {
		Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	//set the descriptions appropriately
	public void setDesc(string name)
	{
		
		// setDesc can be called from another object's Start before this Start has run, so the
		// database is looked up lazily.
		if(Database == null)
			Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		
		// Clearing every slot and overlay first means a category with fewer items never keeps
		// leftover entries from the previous category.
		for(int i = 0; i < selections.Length; i++)
			selections[i].GetComponent<Renderer>().material = null;
		
		for(int i = 0; i < buyIt.Length; i++)
			buyIt[i].active = false;
		
		switch(name)
		{
			
		case "Claws":
			//fill the descriptions with the claw weapons
			for (int i = 0; i < selections.Length; i++)
			{
				if (claws[i] != null)
				{
					selections[i].GetComponent<Renderer>().material = claws[i];
					
					//check if they own this weapon, if not, enable to buy plane
					if (!Database.IOwn(name, i))
					{
						// Weapons unlock in sequence. An unowned item shows "buy" only when the
						// previous one is owned, otherwise "locked". For i = 0 the previous index
						// is -1, so the result for the first item depends on how IOwn handles
						// index -1.
						if (Database.IOwn(name, i - 1))
						{
							buyIt[i].GetComponent<Renderer>().material = buyNow;
						}
						else
						{
							buyIt[i].GetComponent<Renderer>().material = locked;
						}
							
						buyIt[i].active = true;
					}
				}
			}break;
			
		case "Swords":
			//fill the descriptions with the sword weapons
			for (int i = 0; i < selections.Length; i++)
			{
				if (swords[i] != null)
				{
					selections[i].GetComponent<Renderer>().material = swords[i];
					
					//check if they own this weapon, if not, enable to buy plane
					if (!Database.IOwn(name, i))
					{
						if (Database.IOwn(name, i - 1))
						{
							buyIt[i].GetComponent<Renderer>().material = buyNow;
						}
						else
						{
							buyIt[i].GetComponent<Renderer>().material = locked;
						}
							
						buyIt[i].active = true;
					}
				}
			}break;
			
		case "Staves":
			//fill the descriptions with the staves weapons
			for (int i = 0; i < selections.Length; i++)
			{
				if (staves[i] != null)
				{
					selections[i].GetComponent<Renderer>().material = staves[i];
					
					//check if they own this weapon, if not, enable to buy plane
					if (!Database.IOwn(name, i))
					{
						if (Database.IOwn(name, i - 1))
						{
							buyIt[i].GetComponent<Renderer>().material = buyNow;
						}
						else
						{
							buyIt[i].GetComponent<Renderer>().material = locked;
						}
							
						buyIt[i].active = true;
					}
				}
			}break;
			
		case "Twins":
			//fill the descriptions with the twin weapons
			for (int i = 0; i < selections.Length; i++)
			{
				if (twins[i] != null)
				{
					selections[i].GetComponent<Renderer>().material = twins[i];
					
					//check if they own this weapon, if not, enable to buy plane
					if (!Database.IOwn(name, i))
					{
						if (Database.IOwn(name, i - 1))
						{
							buyIt[i].GetComponent<Renderer>().material = buyNow;
						}
						else
						{
							buyIt[i].GetComponent<Renderer>().material = locked;
						}
							
						buyIt[i].active = true;
					}
				}
			}break;
			
		case "Armor":
			//fill the descriptions with the armor set
			for (int i = 0; i < selections.Length; i++)
			{
				if (armor[i] != null)
				{
					selections[i].GetComponent<Renderer>().material = armor[i];
					
					//check if they own this weapon, if not, enable to buy plane
					if (!Database.IOwn(name, i))
					{
						// Armor 0 never consults index -1: it can always be bought.
						if (i != 0)
						{
							if (Database.IOwn(name, i - 1))
							{
								buyIt[i].GetComponent<Renderer>().material = buyNow;
							}
							else
							{
								buyIt[i].GetComponent<Renderer>().material = locked;
							}
						}
						else
						{
							buyIt[i].GetComponent<Renderer>().material = buyNow;
						}
							
						buyIt[i].active = true;
					}
				}
			}break;
			
		case "Skins":
			//fill the descriptions with the skins
			for (int i = 0; i < selections.Length; i++)
			{
				if (skins[i] != null)
				{
					selections[i].GetComponent<Renderer>().material = skins[i];
					
					//check if they own this skin, if not, enable to buy plane
					if (!Database.IOwn(name, i))
					{
						// Skins and credit packs have no unlock order, so any unowned one can be
						// bought.
						buyIt[i].GetComponent<Renderer>().material = buyNow;
						buyIt[i].active = true;
					}
				}
			}break;
			
		case "Credits":
			//fill the descriptions with the credit packs
			for (int i = 0; i < selections.Length; i++)
			{
				if (credits[i] != null)
				{
					selections[i].GetComponent<Renderer>().material = credits[i];
					
					//check if they own this item, if not, enable to buy plane
					if (!Database.IOwn(name, i))
					{
						buyIt[i].GetComponent<Renderer>().material = buyNow;
						buyIt[i].active = true;
					}
				}
			}break;
			
		default:
			break;
			
		}
			
	}
}
