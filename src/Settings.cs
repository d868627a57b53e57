/*
 * Keeps player progress, the chosen equipment and the sound settings in one object that survives
 * scene loads, and draws that equipment on the Player-tagged CharacterClass. Each weapon, armor
 * and skin has a live flag used for previewing and a locked copy ending in L. LockWeapon commits
 * live to locked and saves codes to PlayerPrefs, ReturnToLock throws the preview away, and
 * ShowEquipment turns on the renderers the live flags select. Armor state is read and changed
 * through DatabaseUsage by an index derived from the live armor flag. Update finds the player,
 * reapplies mute and equipment just after a load, and points the menu camera.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;

[System.Serializable]
public class Settings : MonoBehaviour
{
	
	public CharacterClass playerOne; //Reference to the player
	
	//The Player will set this to true if the progress through the game is not in order
	//If randomize is on then set all needed manually checks to off, but try to leave the needed done things ON
	public bool randomized = false; 
	
	//This will be the need modules complete for 1 level, set it and forget it
	public int modulesToComplete = 0; 

	public CameraControl cameras;
	public string currentCamera;
	public string playerName;
	
	public string currentWorld;
	public int currentEnv;
	public int currentLevel;
	
	
	/// <summary>
	/// Keyed by level number 1 to 27 and filled in Start; lives start at 9 for each level, scores
	/// and experience at 0.
	/// </summary>
	public Dictionary<int, int> scores = new Dictionary<int, int>(); //bonus RED credits
	public Dictionary<int, int> lives = new Dictionary<int, int>();//second largest bonus

	public Dictionary<int, int> experience = new Dictionary<int, int>(); //Blue Credits bank
	
	public int enemiesKilled = 0;
	public int totalKilled = 0;
	
	/// <summary>
	/// menuLoaded marks that CameraControl was found in MenuScreen and camLoad that the saved
	/// camera was selected there; Update clears both when another scene is active, so returning to
	/// the menu repeats both steps.
	/// </summary>
	private bool menuLoaded = false;
	private bool camLoad = false;
	
	
	//Shop bools that save aquired items and selected items
	
	public string currentMap;
	
	//Equipment
	public GameObject[] clawWeapons;
	public GameObject[] swordWeapons;
	public GameObject[] staffWeapons;
	public GameObject[] twinWeapons;
	public GameObject[] armPieces;
	
	/// <summary>
	/// Array lengths are cached once in Start; clearWeapons and clearEquip use them as loop bounds
	/// even after GetEquipment swaps in the player's arrays.
	/// </summary>
	int claws;
	int swords;
	int staves;
	int twins;
	int armors;
	
	//All the possible meshes
	public bool claw1, claw2, claw3, claw4 = false;
	/// <summary>
	/// Only the first true weapon flag in claw, sword, staff, twin order is drawn, saved or used
	/// for damage, so at most one should be set at a time.
	/// </summary>
	public bool swords1, swords2, swords3, swords4 = false;
	public bool staves1, staves2, staves3, staves4 = false;
	public bool twins1, twins2, twins3, twins4 = false;
	public bool darkArmor = false;
	public bool dragonArmor = false;
	public bool samuraiArmor = false;
	public bool shadowArmor = false;
	public bool skin1,skin2,skin3,skin4 = false;
	
	//Temp bools that are not saved
	bool claw1L, claw2L, claw3L, claw4L = false;
	/// <summary>
	/// Locked copies of the flags above: LockWeapon writes them, ReturnToLock restores from them,
	/// and IsEquiped reads them.
	/// </summary>
	bool swords1L, swords2L, swords3L, swords4L = false;
	bool staves1L, staves2L, staves3L, staves4L = false;
	bool twins1L, twins2L, twins3L, twins4L = false;
	bool darkArmorL = false;
	bool dragonArmorL = false;
	bool samuraiArmorL = false;
	bool shadowArmorL = false;
	
	public bool skin1L, skin2L, skin3L, skin4L = false;
	
	public List<GameObject[]> equipment;
	
	DatabaseUsage database;
	
	enum  equip
	{
		claw, swords, staves, twins, armors
	};
	/// <summary>
	/// Sizes of consecutive slices of armPieces: dark 0-11, dragon 12-24, samurai 25-37, and shadow
	/// 38 to the end of the array.
	/// </summary>
	int darkArmorCount = 12;
	int dragonArmorCount = 13;
	int samuraiArmorCount = 13;
	GameObject characterMesh;
	GameObject leftEye, rightEye;
	public Material[] skinMaterial;
	public Material[] eyeSkinMaterial;
	
	public bool soundsPlay = true;
	public bool musicPlay = true;
	
	/// <summary>
	/// Order matters. The dictionaries and counts are set up and the database name is read. The
	/// saved codes are turned back into flags, and LockWeapon copies them into the locked set and
	/// rewrites the saves. ReturnToLock then hides every renderer and restores the flags, and only
	/// then is equipment drawn.
	/// </summary>
	void Start ()
	{
		
		for(int i = 1; i < 28; i++)
		{
			scores.Add(i, 0);
			lives.Add(i, 9);
			experience.Add(i, 0);
		}
		
		claws = clawWeapons.Length;
		swords = swordWeapons.Length;
		staves = staffWeapons.Length;
		twins = twinWeapons.Length;
		armors = armPieces.Length;
		
		
		// Needs a scene object named DatabaseAccess carrying DatabaseUsage; GetArmor, RepairArmor,
		// GetRepairCost and LoseArmor all go through this reference.
		database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		playerName = database.GetName();
		GetEquipment();
		
		// The equipment LockWeapon saved comes back, with the codes it writes, and only it shows.
		int w = PlayerPrefs.GetInt("Last Weapon", 0), a = PlayerPrefs.GetInt("Last Armor", -1), s = PlayerPrefs.GetInt("Last Skin", 0);
		// Weapon codes 4-7 are claws, 8-11 staves, 12-15 twins and 16-19 swords; with the default
		// 0 no flag matches, so no weapon is chosen. Armor -1 and skin 0 likewise select nothing.
		claw1 = w == 4; claw2 = w == 5; claw3 = w == 6; claw4 = w == 7; staves1 = w == 8; staves2 = w == 9; staves3 = w == 10; staves4 = w == 11;
		twins1 = w == 12; twins2 = w == 13; twins3 = w == 14; twins4 = w == 15; swords1 = w == 16; swords2 = w == 17; swords3 = w == 18; swords4 = w == 19;
		samuraiArmor = a == 0; darkArmor = a == 1; dragonArmor = a == 2; shadowArmor = a == 3;
		skin1 = s == 1; skin2 = s == 2; skin3 = s == 3; skin4 = s == 4;
		LockWeapon();
		ReturnToLock();
		
		ShowEquipment();
		
		// A missing key reads as 1, so music and sounds play until muted; the setters below write
		// 0 or 1.
		if(PlayerPrefs.GetInt("MusicPlay", 1) == 1)
		{
			musicPlay = true;
		}
		else
		{
			musicPlay = false;
		}
		
		if (PlayerPrefs.GetInt("SoundPlay", 1) == 1)
		{
			soundsPlay = true;
		}
		else
		{
			soundsPlay = false;
		}
		
		
	}
	/// <summary>
	/// Runs before Start. The object is kept across scene loads, so Start and its 27-entry fill
	/// happen once for this instance, and Home is the camera first selected in MenuScreen.
	/// </summary>
	void Awake()
	{
		currentCamera = "Home";
		
		
		DontDestroyOnLoad(transform.gameObject);
	}
	
	/// <summary>
	/// The first set flag wins in dark, dragon, samurai, shadow order, mapped to database indices 0
	/// to 3; with no armor it returns 0. These indices differ from the Last Armor save codes.
	/// </summary>
	public int GetArmor()
	{
		if(darkArmor)
		{
			return database.GetArmorStrength(0);
		}
		if(dragonArmor)
		{
			return database.GetArmorStrength(1);
		}
		if(samuraiArmor)
		{
			return database.GetArmorStrength(2);
		}
		if(shadowArmor)
		{
			return database.GetArmorStrength(3);
		}
		return 0;
	}
	
	/// <summary>
	/// Unlike GetArmor, each flag is tested on its own, so if several were set each armor would be
	/// repaired.
	/// </summary>
	public void RepairArmor()
	{
		if(darkArmor)
		{
			database.RepairArmor(0);
		}
		if(dragonArmor)
		{
			database.RepairArmor(1);
		}
		if(samuraiArmor)
		{
			database.RepairArmor(2);
		}
		if(shadowArmor)
		{
			database.RepairArmor(3);
		}
	}
	
	/// <summary>
	/// Uses the same index mapping and first-match order as GetArmor, returning 0 when no armor is
	/// set.
	/// </summary>
	public int GetRepairCost()
	{
		if(darkArmor)
		{
			return database.GetArmorRepairCost(0);
		}
		if(dragonArmor)
		{
			return database.GetArmorRepairCost(1);
		}
		if(samuraiArmor)
		{
			return database.GetArmorRepairCost(2);
		}
		if(shadowArmor)
		{
			return database.GetArmorRepairCost(3);
		}
		
		return 0;
	}
	
	/// <summary>
	/// Reports a hit for each set armor flag, by the same 0-3 database indices.
	/// </summary>
	public void LoseArmor()
	{
		if(darkArmor)
		{
			database.ArmorHit(0);
		}
		if(dragonArmor)
		{
			database.ArmorHit(1);
		}
		if(samuraiArmor)
		{
			database.ArmorHit(2);
		}
		if(shadowArmor)
		{
			database.ArmorHit(3);
		}
		
	}
	
	/// <summary>
	/// Commits the previewed selection: copies every live flag into its locked copy, then saves the
	/// weapon, armor and skin codes that Start reads back.
	/// </summary>
	public void LockWeapon()
	{
		
		claw1L = claw1;
		claw2L = claw2;
		claw3L = claw3;
		claw4L = claw4;
		swords1L = swords1;
		swords2L = swords2;
		swords3L = swords3;
		swords4L = swords4;
		staves1L = staves1;
		staves2L = staves2;
		staves3L = staves3;
		staves4L = staves4;
		twins1L = twins1;
		twins2L = twins2;
		twins3L = twins3;
		twins4L = twins4;
		darkArmorL = darkArmor;
		dragonArmorL = dragonArmor;
		samuraiArmorL = samuraiArmor;
		shadowArmorL = shadowArmor;
		skin1L = skin1;
		skin2L = skin2;
		skin3L = skin3;
		skin4L = skin4;
		
		
		// Only the first locked weapon in claw, sword, staff, twin order is saved; when none is
		// set, Last Weapon keeps whatever it held before.
		if(claw1L)
		{
			PlayerPrefs.SetInt("Last Weapon", 4);
		}
		else if(claw2L)
		{
			PlayerPrefs.SetInt("Last Weapon", 5);
		}
		else if(claw3L)
		{
			PlayerPrefs.SetInt("Last Weapon", 6);
		}
		else if(claw4L)
		{
			PlayerPrefs.SetInt("Last Weapon", 7);
		}
		else if (swords1L)
		{
			PlayerPrefs.SetInt("Last Weapon", 16);
		}
		else if(swords2L)
		{
			PlayerPrefs.SetInt("Last Weapon", 17);
		}
		else if(swords3L)
		{
			PlayerPrefs.SetInt("Last Weapon", 18);
		}
		else if(swords4L)
		{
			PlayerPrefs.SetInt("Last Weapon", 19);
		}
		else if(staves1L)
		{
			PlayerPrefs.SetInt("Last Weapon", 8);
		}
		else if(staves2L)
		{
			PlayerPrefs.SetInt("Last Weapon", 9);
		}
		else if(staves3L)
		{
			PlayerPrefs.SetInt("Last Weapon", 10);
		}
		else if(staves4L)
		{
			PlayerPrefs.SetInt("Last Weapon", 11);
		}
		else if(twins1L)
		{
			PlayerPrefs.SetInt("Last Weapon", 12);
		}
		else if(twins2L)
		{
			PlayerPrefs.SetInt("Last Weapon", 13);
		}
		else if(twins3L)
		{
			PlayerPrefs.SetInt("Last Weapon", 14);
		}
		else if(twins4L)
		{
			PlayerPrefs.SetInt("Last Weapon", 15);
		}
				
		// Armor save codes are samurai 0, dark 1, dragon 2, shadow 3, read from the live flags.
		// The key is left unchanged when no armor is set; RemoveEquip is what writes -1.
		if(samuraiArmor)
		{
			PlayerPrefs.SetInt("Last Armor", 0);
		}
		else if(darkArmor)
		{
			PlayerPrefs.SetInt("Last Armor", 1);
		}
		else if(dragonArmor)
		{
			PlayerPrefs.SetInt("Last Armor", 2);
		}
		else if(shadowArmor)
		{
			PlayerPrefs.SetInt("Last Armor", 3);
		}
		
		// The skin is always written, as 0 when no locked skin is set.
		if(skin1L)
		{
			PlayerPrefs.SetInt("Last Skin", 1);
		}
		else if(skin2L)
		{
			PlayerPrefs.SetInt("Last Skin", 2);
		}
		else if(skin3L)
		{
			PlayerPrefs.SetInt("Last Skin", 3);
		}
		else if(skin4L)
		{
			PlayerPrefs.SetInt("Last Skin", 4);
		}
		else
		{
			PlayerPrefs.SetInt("Last Skin", 0);
		}
		ShowEquipment();
	}
	
	/// <summary>
	/// Drops a preview. Clearing first hides every weapon and armor renderer, so after the locked
	/// flags are copied back ShowEquipment turns on only the committed items.
	/// </summary>
	public void ReturnToLock()
	{
		clearWeapons();
		clearEquip();
		
		claw1 = claw1L;
		claw2 = claw2L;
		claw3 = claw3L;
		claw4 = claw4L;
		swords1 = swords1L;
		swords2 = swords2L;
		swords3 = swords3L;
		swords4 = swords4L;
		staves1 = staves1L;
		staves2 = staves2L;
		staves3 = staves3L;
		staves4 = staves4L;
		twins1 = twins1L;
		twins2 = twins2L;
		twins3 = twins3L;
		twins4 = twins4L;
		darkArmor = darkArmorL;
		dragonArmor = dragonArmorL;
		samuraiArmor = samuraiArmorL;
		shadowArmor = shadowArmorL;
		skin1 = skin1L;
		skin2 = skin2L;
		skin3 = skin3L;
		skin4 = skin4L;
		
		
		ShowEquipment();
	}
	
	/// <summary>
	/// Answers from the locked flags, so a previewed but uncommitted item reads false. Numbers 1 to
	/// 4 pick the tier; armor numbers are dark 1, dragon 2, samurai 3, shadow 4. An unknown type or
	/// number returns false.
	/// </summary>
	public bool IsEquiped(string type, int number)
	{
		if(type == "Claws")
		{
			if(number == 1)
			{
				return claw1L;
			}
			else if(number == 2)
			{
				return claw2L;
			}
			else if(number == 3)
			{
				return claw3L;
			}
			else if(number == 4)
			{
				return claw4L;
			}
		}
		
		if(type == "Swords")
		{
			if(number == 1)
			{
				return swords1L;
			}
			else if(number == 2)
			{
				return swords2L;
			}
			else if(number == 3)
			{
				return swords3L;
			}
			else if(number == 4)
			{
				return swords4L;
			}
		}
		
		if(type == "Staves")
		{
			if(number == 1)
			{
				return staves1L;
			}
			else if(number == 2)
			{
				return staves2L;
			}
			else if(number == 3)
			{
				return staves3L;
			}
			else if(number == 4)
			{
				return staves4L;
			}
		}
		
		if (type == "Twins")
		{
			if (number == 1)
			{
				return twins1L;
			}
			else if (number == 2)
			{
				return twins2L;
			}
			else if (number == 3)
			{
				return twins3L;
			}
			else if (number == 4)
			{
				return twins4L;
			}
		}
		
		if (type == "Armor")
		{
			if (number == 1)
			{
				return darkArmorL;
			}
			else if (number == 2)
			{
				return dragonArmorL;
			}
			else if (number == 3)
			{
				return samuraiArmorL;
			}
			else if (number == 4)
			{
				return shadowArmorL;
			}
		}

		if (type == "Skins")
		{
			if (number == 1)
			{
				return skin1L;
			}
			else if (number == 2)
			{
				return skin2L;
			}
			else if (number == 3)
			{
				return skin3L;
			}
			else if (number == 4)
			{
				return skin4L;
			}
		}

		return false;
	}
	
	/// <summary>
	/// Hides the first armors pieces and clears the live armor flags but not the locked ones, so
	/// ReturnToLock can restore them.
	/// </summary>
	public void clearEquip()
	{
		for(int i = 0; i < armors; i++)
		{
			armPieces[i].GetComponent<Renderer>().enabled = false;
		}
		darkArmor = false;
		dragonArmor = false;
		samuraiArmor = false;
		shadowArmor = false;
	}
	
	/// <summary>
	/// Hides every weapon renderer and clears the live weapon flags; the locked copies stay.
	/// </summary>
	public void clearWeapons()
	{
			for(int i = 0; i < claws; i++)
			{
				clawWeapons[i].GetComponent<Renderer>().enabled = false;
			}
			for(int i = 0; i < swords; i++)
			{
				swordWeapons[i].GetComponent<Renderer>().enabled = false;
			}
			for(int i = 0; i < staves; i++)
			{
				staffWeapons[i].GetComponent<Renderer>().enabled = false;
			}
			for (int i = 0; i < twins; i++)
			{
				twinWeapons[i].GetComponent<Renderer>().enabled = false;
			}
			claw1 = false;
			claw2 = false;
			claw3 = false;
			claw4 = false;
			swords1 = false;
			swords2 = false;
			swords3 = false;
			swords4 = false;
			staves1 = false;
			staves2 = false;
			staves3 = false;
			staves4 = false;
			twins1 = false;
			twins2 = false;
			twins3 = false;
			twins4 = false;
	}

	/// <summary>
	/// Clears armor in both sets and saves -1 so that Start restores no armor; it also resets the
	/// saved skin to 0 while leaving the skin flags set.
	/// </summary>
	public void RemoveEquip()
	{
		darkArmorL = false;
		dragonArmorL = false;
		samuraiArmorL = false;
		shadowArmorL = false;
		
		darkArmor = false;
		dragonArmor = false;
		samuraiArmor = false;
		shadowArmor = false;

		
		PlayerPrefs.SetInt("Last Armor", -1);
		PlayerPrefs.SetInt("Last Skin", 0);


		ShowEquipment();
	}

	/// <summary>
	/// Clears only the locked skins and the save; the live skin flags keep drawing the current skin
	/// until ReturnToLock copies the cleared set back.
	/// </summary>
	public void RemoveSkin()
	{
		PlayerPrefs.SetInt("Last Skin", 0);

		skin1L = false;
		skin2L = false;
		skin3L = false;
		skin4L = false;

		ShowEquipment();
	}

	/// <summary>
	/// Each frame this reloads the equipment arrays if the player's were replaced, reapplies
	/// settings for two seconds after a load, finds the player, then handles the menu camera.
	/// </summary>
	void Update()
	{
		GetEquipment();
		// Audio sources and the player spawned by a new scene pick up the mute state and equipment
		// here; inLevel true makes armor depend on lives.
		if(Time.timeSinceLevelLoad < 2.0f)
		{
			SetSoundVolume();
			ShowEquipment(true);
		}
		// With no Player-tagged object the frame ends here, before the menu camera steps.
		if(playerOne == null)
		{
			if(GameObject.FindGameObjectWithTag("Player")== null)
			{
				return;
			}
			playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		}
		// Both menu steps can run in the same frame: the first sets menuLoaded, which the second
		// then sees, so the saved currentCamera is selected right away.
		if(SceneManager.GetActiveScene().name == "MenuScreen"  && !menuLoaded)
		{
			cameras = FindObjectOfType(typeof(CameraControl)) as CameraControl;
			menuLoaded = true;
		}
		if(SceneManager.GetActiveScene().name == "MenuScreen"  && menuLoaded && !camLoad)
		{
			cameras.Select(currentCamera);
			camLoad = true;
		
		}
		if(SceneManager.GetActiveScene().name != "MenuScreen" && menuLoaded)
		{
			camLoad = false;
			menuLoaded = false;
		}

	}
	
	/// <summary>
	/// Draws the live selection on the player. It only turns renderers on, so any shown item that
	/// is not selected must already be hidden, as ReturnToLock and clearWeapons do. Returns without
	/// drawing when no Player-tagged CharacterClass is found.
	/// </summary>
	public void ShowEquipment(bool inLevel = false)
	{
		if(playerOne == null)
		{
			if(GameObject.FindGameObjectWithTag("Player")== null)
			{
				return;
			}
			playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		}
		if(playerOne == null)
		{
			return;
		}
		
		
		// The mesh and eyes are cached once and taken from the player only while null.
		if(characterMesh == null)
		{
			characterMesh = playerOne.mesh;
		}
		if(leftEye == null)
		{
			leftEye = playerOne.leftEye;
		}
		if(rightEye == null)
		{
			rightEye = playerOne.rightEye;
		}

		GetEquipment();
		
		// Claws and twins light a pair: tier n uses entries 2n-2 and 2n-1 (tier 3 uses 4 and 5)
		// and sets both currentWeapon and currentWeapon2. Swords and staves light entry n-1 and
		// set only currentWeapon.
		if(claw1)
		{
			clawWeapons[0].GetComponent<Renderer>().enabled = true;
			clawWeapons[1].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = clawWeapons[0];
            playerOne.currentWeapon2 = clawWeapons[1];
		}
		else if(claw2)
		{
			clawWeapons[2].GetComponent<Renderer>().enabled = true;
			clawWeapons[3].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = clawWeapons[2];
            playerOne.currentWeapon2 = clawWeapons[3];
		}
		else if(claw3)
		{
			clawWeapons[4].GetComponent<Renderer>().enabled = true;
			clawWeapons[5].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = clawWeapons[4];
            playerOne.currentWeapon2 = clawWeapons[5];
		}
		else if(claw4)
		{
			clawWeapons[6].GetComponent<Renderer>().enabled = true;
			clawWeapons[7].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = clawWeapons[6];
            playerOne.currentWeapon2 = clawWeapons[7];
		}
		else if(swords1)
		{
			swordWeapons[0].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = swordWeapons[0];
		}
		else if(swords2)
		{
			swordWeapons[1].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = swordWeapons[1];
		}
		else if(swords3)
		{
			swordWeapons[2].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = swordWeapons[2];
		}
		else if(swords4)
		{
			swordWeapons[3].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = swordWeapons[3];
		}
		else if(staves1)
		{
			staffWeapons[0].GetComponent<Renderer>().enabled = true;		
            playerOne.currentWeapon = staffWeapons[0];	
		}
		else if(staves2)
		{
			staffWeapons[1].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = staffWeapons[1];
		}
		else if(staves3)
		{
			staffWeapons[2].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = staffWeapons[2];
		}
		else if(staves4)
		{
			staffWeapons[3].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = staffWeapons[3];
		}
		else if(twins1)
		{
			twinWeapons[0].GetComponent<Renderer>().enabled = true;
			twinWeapons[1].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = twinWeapons[0];
            playerOne.currentWeapon2 = twinWeapons[1];
		}
		else if(twins2)
		{
			twinWeapons[2].GetComponent<Renderer>().enabled = true;
			twinWeapons[3].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = twinWeapons[2];
            playerOne.currentWeapon2 = twinWeapons[3];
		}
		else if(twins3)
		{
			twinWeapons[4].GetComponent<Renderer>().enabled = true;
			twinWeapons[5].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = twinWeapons[4];
            playerOne.currentWeapon2 = twinWeapons[5];
		}
		else if(twins4)
		{
			twinWeapons[6].GetComponent<Renderer>().enabled = true;
			twinWeapons[7].GetComponent<Renderer>().enabled = true;
            playerOne.currentWeapon = twinWeapons[6];
            playerOne.currentWeapon2 = twinWeapons[7];
		}
		else
		{
            // With no weapon flag set, every weapon is hidden; the live flags are already false.
            clearWeapons();
		}
		
		
		// In a level, armor needs more than 5 lives; otherwise clearEquip hides it and also clears
		// the live armor flags, so 6 lives shows it and 5 removes it. With inLevel false this
		// check always passes, but pieces still light only at 5 or more lives or in MenuScreen.
		if(playerOne.Lives > 5 || !inLevel)
		{
			if(darkArmor)
			{
				for(int i = 0; i < darkArmorCount; i++)
				{
					if(playerOne.Lives >= 5 || UnityEngine.Application.loadedLevelName == "MenuScreen")
					{
						armPieces[i].gameObject.GetComponent<Renderer>().enabled = true;
					}
				}
			}
			else if(dragonArmor)
			{
				// Dragon pieces start right after the dark slice, at indices 12 to 24 with the
				// counts above.
				for(int i = darkArmorCount; i < darkArmorCount+dragonArmorCount; i++)
				{
					if(playerOne.Lives >= 5 || UnityEngine.Application.loadedLevelName == "MenuScreen")
					{
						armPieces[i].gameObject.GetComponent<Renderer>().enabled = true;
					}
				}
			}
			else if(samuraiArmor)
			{
				for(int i = darkArmorCount+dragonArmorCount; i < darkArmorCount+dragonArmorCount+samuraiArmorCount; i++)
				{
					if(playerOne.Lives >= 5 || UnityEngine.Application.loadedLevelName == "MenuScreen")
					{
						armPieces[i].gameObject.GetComponent<Renderer>().enabled = true;
					}
				}
			}
			else if(shadowArmor)
			{
				// Shadow has no stored count and takes every piece after index 37.
				for(int i = darkArmorCount+dragonArmorCount + samuraiArmorCount; i < armPieces.Length; i++)
				{
					if(playerOne.Lives >= 5 || UnityEngine.Application.loadedLevelName == "MenuScreen")
					{
						armPieces[i].gameObject.GetComponent<Renderer>().enabled = true;
					}
				}
			}
			else
			{
				clearEquip();
			}
		}
		else
		{
			clearEquip();
		}
		
		/*setup an array of materials to be changed on character in the settings then set the character mesh to the selected material*/
		if(characterMesh != null)
		{
			if(skin1)//everything off has index of 0. each additionaly item has a diferent index so 1 has a different meterial than 2, therefore a different index value greater than 0 
			{
				// The skin index 1-4 is used for both arrays, so each needs at least five
				// materials, and both eyes must be set whenever characterMesh is.
				characterMesh.GetComponent<Renderer>().material = skinMaterial[1];
				leftEye.GetComponent<Renderer>().material = eyeSkinMaterial[1];
				rightEye.GetComponent<Renderer>().material = eyeSkinMaterial[1];
			}
			else if(skin2)
			{
				characterMesh.GetComponent<Renderer>().material = skinMaterial[2];
				leftEye.GetComponent<Renderer>().material = eyeSkinMaterial[2];
				rightEye.GetComponent<Renderer>().material = eyeSkinMaterial[2];
			}
			else if(skin3)
			{
				characterMesh.GetComponent<Renderer>().material = skinMaterial[3];
				leftEye.GetComponent<Renderer>().material = eyeSkinMaterial[3];
				rightEye.GetComponent<Renderer>().material = eyeSkinMaterial[3];
			}
			else if(skin4)
			{
				characterMesh.GetComponent<Renderer>().material = skinMaterial[4];
				leftEye.GetComponent<Renderer>().material = eyeSkinMaterial[4];
				rightEye.GetComponent<Renderer>().material = eyeSkinMaterial[4];
			}
			else
			{
				characterMesh.GetComponent<Renderer>().material = skinMaterial[0];
				leftEye.GetComponent<Renderer>().material = eyeSkinMaterial[0];
				rightEye.GetComponent<Renderer>().material = eyeSkinMaterial[0];

			}
        }
	}
	
	/// <summary>
	/// Sources named Music or MenuMusic follow musicPlay, and all others follow soundsPlay. Only
	/// sources that exist at the call are changed, and Update calls this again for two seconds
	/// after each load.
	/// </summary>
	public void SetSoundVolume()
	{
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[]; 
		     
		 foreach(AudioSource audioS in allAudioSources) 
		 {
		 	if(audioS.transform.name == "Music" || audioS.transform.name == "MenuMusic")
			{
				if(musicPlay)
				{
					audioS.mute = false;
				}
				else
				{
					audioS.mute = true;
				}
			}
			else
			{
				if(soundsPlay)
				{
					audioS.mute = false;
				}
				else
				{
					audioS.mute = true;
				}
			}
		 }
	}
	
	/// <summary>
	/// Each setter changes its flag, applies it to current sources at once, and saves 0 or 1 for
	/// Start to read.
	/// </summary>
	public void SetSoundToMute()
	{
		soundsPlay = false;
		SetSoundVolume();
		PlayerPrefs.SetInt("SoundPlay", 0);
	}
	
	public void SetMusicToMute()
	{
		musicPlay = false;
		SetSoundVolume();
		PlayerPrefs.SetInt("MusicPlay", 0);
	}
	
	public void SetSoundToPlay()
	{
		soundsPlay = true;
		SetSoundVolume();
		PlayerPrefs.SetInt("SoundPlay", 1);
	}
	
	public void SetMusicToPlay()
	{
		musicPlay = true;
		SetSoundVolume();
		PlayerPrefs.SetInt("MusicPlay", 1);
	}
	
	/// <summary>
	/// Damage is the tier alone, 1 to 4, whatever the weapon type; with no weapon it is also 1.
	/// Live flags are used, so a preview changes it.
	/// </summary>
	public int GetWeaponDamage()
	{
		if(claw1 || swords1 || staves1 || twins1)
		{
			return 1;
		}
		else if(claw2 || swords2 || staves2 || twins2)
		{
			return 2;
		}
		else if(claw3  || swords3 || staves3 || twins3)
		{
			return 3;
		}
		else if(claw4 || swords4 || staves4 || twins4)
		{
			return 4;
		}
		
		return 1;
	}
	
	/// <summary>
	/// Refetches only when the first claw entry is null, which in Unity also holds once the object
	/// it pointed to was destroyed, for example by a scene load. It then takes every array and the
	/// mesh and eyes from the player. clawWeapons needs at least one entry for the check.
	/// </summary>
	private void GetEquipment()
	{
		if(clawWeapons[0] == null && GameObject.FindGameObjectWithTag("Player") != null)
		{
			clawWeapons = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().clawWeapons;
			swordWeapons = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().swordWeapons;
			staffWeapons = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().staffWeapons;
			twinWeapons = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().twinWeapons;
			armPieces = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().armPieces;
			characterMesh = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().mesh;
			leftEye = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().leftEye;
			rightEye = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().rightEye;
		}
	}
	/// <summary>
	/// Set through SetSpeed; it selects the fast value in GetSpeed.
	/// </summary>
	bool fast = false;
	public void SetSpeed(bool newFast)
	{
		fast = newFast;
	}
	
	/// <summary>
	/// Fast gives 0.12 in every world. Otherwise each named world has its own base, and any other
	/// world gets 0.075; for example, 2_dojo modules without fast returns 0.0855.
	/// </summary>
	public float GetSpeed()
	{
		if(currentWorld == "1_bamboo modules")
		{
			if(fast)
			{
				return 0.12f;
			}
			return 0.0835f;
		}
		else if(currentWorld == "1_bamboo tutorial")
		{
			if (fast)
			{
				return 0.12f;
			}
			return 0.0835f;
		}
		else if(currentWorld == "2_dojo modules")
		{
			if(fast)
			{
				return 0.12f;
			}
			return 0.0855f;
		}
		else if(currentWorld == "3_midnight modules")
		{
			if(fast)
			{
				return 0.12f;
			}
			return 0.087f;
		}
		else if(currentWorld == "4_cave modules")
		{
			if(fast)
			{
				return 0.12f;
			}
			return 0.0885f;
		}
		else if(currentWorld == "5_volcano modules")
		{
			if(fast)
			{
				return 0.12f;
			}
			return 0.09f;
		}
		else
		{
			if(fast)
			{
				return 0.12f;
			}
			return 0.075f;
		}
	}
}
