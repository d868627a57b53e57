using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs so that it survives a restart: credits, experience,
/// level scores and the highest unlocked level, owned items, armour strength, bought worlds and
/// flags. It sits on the object "DatabaseAccess" and is kept across scene loads. Levels are counted
/// by one flat index: Bamboo 0-4, boss 1 = 5, Dojo 6-10, Midnight 11-15, boss 2 = 16, Cave 17-21,
/// Volcano 22-26, boss 3 = 27.
/// </summary>
public class DatabaseUsage : MonoBehaviour {
	
	public int credits;
	public int experience;
	
	/// <summary>
	/// Enemies of the current level. Each enemy's Awake adds one.
	/// </summary>
	public int enemyCount;
	
	/// <summary>
	/// Worlds bought, 0 at first. LevelSelect and Buttons open worlds 2 to 5 by it.
	/// </summary>
	public int IOwnGame;
	
	public Settings levelSettings;
	
	/// <summary>
	/// The most each level can score, by flat level index; the scene fills it.
	/// </summary>
	public int[] maxScores = new int[28];
	
	/// <summary>
	/// Credits in each pack of the coin store, by pack number.
	/// </summary>
	public int[] creditPacks = { 5000, 12000, 30000, 75000 };
	
	/// <summary>
	/// Repair price of one armour point, by armour index (0 dark, 1 dragon, 2 samurai, 3 shadow).
	/// </summary>
	public int[] armorPointCost = { 50, 125, 350, 1000 };
	
	/// <summary>
	/// The score of the last level or endless run, which the posts tell.
	/// </summary>
	private int lastScore;
	
	/// <summary>
	/// First flat index of each world by Settings.currentEnv; the tutorial's 0 counts as Bamboo.
	/// </summary>
	private int[] worldStart = { 0, 0, 6, 11, 17, 22 };
	private string[] worldNames = { "Bamboo", "Bamboo", "Dojo", "Midnight", "Cave", "Volcano" };
	
	void Awake()
	{
		// Loaded here rather than in Start, because Buttons and Settings read it in their Start.
		DontDestroyOnLoad(gameObject);
		credits = PlayerPrefs.GetInt("Credits", 0);
		experience = PlayerPrefs.GetInt("Experience", 0);
		IOwnGame = PlayerPrefs.GetInt("IOwnGame", 0);
	}
	
	void Start()
	{
		levelSettings = GameObject.Find("Settings").GetComponent<Settings>();
	}
	
	void OnLevelWasLoaded(int level)
	{
		// The new scene's enemies are awake before this message, so they are counted here; enemies
		// spawned later add themselves.
		enemyCount = FindObjectsOfType(typeof(EnemyClass)).Length;
	}
	
	void Save()
	{
		PlayerPrefs.SetInt("Credits", credits);
		PlayerPrefs.SetInt("Experience", experience);
		PlayerPrefs.SetInt("IOwnGame", IOwnGame);
		PlayerPrefs.Save();
	}
	
	public int GetMaxEnemies()
	{
		return enemyCount;
	}
	
	public string GetName()
	{
		return PlayerPrefs.GetString("Name", "Player");
	}
	
	/// <summary>
	/// The highest open level; a new player has Bamboo level 1, index 0.
	/// </summary>
	public int GetMaxLevelUnlocked()
	{
		return PlayerPrefs.GetInt("MaxLevel", 0);
	}
	
	/// <summary>
	/// The flat index of Settings' currentEnv and currentLevel; a boss is level 6 of its world.
	/// </summary>
	int CurrentLevel()
	{
		return worldStart[levelSettings.currentEnv] + levelSettings.currentLevel - 1;
	}
	
	/// <summary>
	/// A finished level: keeps its best score, adds the score to the credits and opens the next level.
	/// </summary>
	public void UpdateLevelScore(int score)
	{
		int level = CurrentLevel();
		lastScore = score;
		if (score > GetLevelScore(level))
		{
			PlayerPrefs.SetInt("Score" + level, score);
		}
		if (level + 1 > GetMaxLevelUnlocked())
		{
			PlayerPrefs.SetInt("MaxLevel", level + 1);
		}
		credits += score;
		Save();
	}
	
	int GetLevelScore(int level)
	{
		return PlayerPrefs.GetInt("Score" + level, 0);
	}
	
	public int GetEarnedExp()
	{
		return GetLevelScore(CurrentLevel());
	}
	
	public int GetMaxExp()
	{
		return maxScores[CurrentLevel()];
	}
	
	/// <summary>
	/// The best score of level id as 0 to 100 of its maximum; 0 when never played.
	/// </summary>
	public int GetPercentage(int id)
	{
		return Mathf.Min(100, GetLevelScore(id) * 100 / maxScores[id]);
	}
	
	/// <summary>
	/// 0 when never played, then 1 below 65 percent, 2 below 95 and 3 above, as Ranking shows it.
	/// </summary>
	public int GetCurrentLevelRank()
	{
		if (GetEarnedExp() == 0)
		{
			return 0;
		}
		int percentage = GetPercentage(CurrentLevel());
		return percentage < 65 ? 1 : percentage < 95 ? 2 : 3;
	}
	
	/// <summary>
	/// An endless run earns its score as credits and experience, and may raise the top score.
	/// </summary>
	public void EarnExpAndCreditsEndless(int score)
	{
		lastScore = score;
		credits += score;
		experience += score;
		if (score > GetTopScore())
		{
			PlayerPrefs.SetInt("TopScore", score);
		}
		Save();
	}
	
	public int GetTopScore()
	{
		return PlayerPrefs.GetInt("TopScore", 0);
	}
	
	/// <summary>
	/// Setting the control type also marks it chosen.
	/// </summary>
	public void SetSwypeControl(bool swype)
	{
		PlayerPrefs.SetInt("SwypeControl", swype ? 1 : 0);
		PlayerPrefs.SetInt("SelectedControl", 1);
		Save();
	}
	
	public bool GetSwypeControl()
	{
		return PlayerPrefs.GetInt("SwypeControl", 1) == 1;
	}
	
	public bool HasSelectedControl()
	{
		return PlayerPrefs.GetInt("SelectedControl", 0) == 1;
	}
	
	/// <summary>
	/// The first finish pays the 50 credits PostScreenNumbers shows for an unfinished tutorial.
	/// </summary>
	public void FinishTutorial()
	{
		if (IsTutorialComplete())
		{
			return;
		}
		credits += 50;
		PlayerPrefs.SetInt("TutorialComplete", 1);
		Save();
	}
	
	public bool IsTutorialComplete()
	{
		return PlayerPrefs.GetInt("TutorialComplete", 0) == 1;
	}
	
	public void SeeShopTutorial()
	{
		PlayerPrefs.SetInt("ShopTutorial", 1);
		Save();
	}
	
	public bool HasSeenShopTutorial()
	{
		return PlayerPrefs.GetInt("ShopTutorial", 0) == 1;
	}
	
	public bool IsLowQuality()
	{
		return PlayerPrefs.GetInt("LowQuality", 0) == 1;
	}
	
	/// <summary>
	/// Items are numbered from 0. Index -1, before the first item, counts as owned, so the first
	/// item of a category is always for sale.
	/// </summary>
	public bool IOwn(string type, int index)
	{
		return index < 0 || PlayerPrefs.GetInt("Own" + type + index, 0) == 1;
	}
	
	SelectionControl Selection()
	{
		return FindObjectOfType(typeof(SelectionControl)) as SelectionControl;
	}
	
	/// <summary>
	/// The item selected in the shop is owned; the shop numbers its items from 1.
	/// </summary>
	public bool IOwn()
	{
		return IOwn(Selection().currentItemType, Selection().currentItem - 1);
	}
	
	/// <summary>
	/// False only when the selected item is armour that is not owned.
	/// </summary>
	public bool IOwnArmor()
	{
		return Selection().currentItemType != "Armor" || IOwn();
	}
	
	/// <summary>
	/// The selected item is a skin that is owned.
	/// </summary>
	public bool IOwnSkin()
	{
		return Selection().currentItemType == "Skins" && IOwn();
	}
	
	/// <summary>
	/// Buys the selected item at the price EQSelection shows. With too few credits nothing changes.
	/// </summary>
	public bool Buy()
	{
		SelectionControl SC = Selection();
		int price = GetPrice(SC.currentItemType, SC.currentItem);
		if (credits < price)
		{
			return false;
		}
		credits -= price;
		PlayerPrefs.SetInt("Own" + SC.currentItemType + (SC.currentItem - 1), 1);
		Save();
		return true;
	}
	
	/// <summary>
	/// Items 2 to 4 cost 1000, 3000 and 6000 for weapons and 1250, 3500 and 10000 for armour; skins
	/// cost 1500; anything else is free.
	/// </summary>
	int GetPrice(string type, int item)
	{
		if (type == "Skins")
		{
			return 1500;
		}
		if (type == "Credits" || item < 2 || item > 4)
		{
			return 0;
		}
		return (type == "Armor" ? new int[] { 1250, 3500, 10000 } : new int[] { 1000, 3000, 6000 })[item - 2];
	}
	
	/// <summary>
	/// Armour points on top of the player's lives; Settings starts each level at 9 lives, 5 of them
	/// the player's own.
	/// </summary>
	public int GetMaxArmor()
	{
		return 4;
	}
	
	/// <summary>
	/// Armour is full until it is hit.
	/// </summary>
	public int GetArmorStrength(int i)
	{
		return PlayerPrefs.GetInt("Armor" + i, GetMaxArmor());
	}
	
	public void ArmorHit(int i)
	{
		PlayerPrefs.SetInt("Armor" + i, Mathf.Max(0, GetArmorStrength(i) - 1));
		Save();
	}
	
	public int GetArmorRepairCost(int i)
	{
		return (GetMaxArmor() - GetArmorStrength(i)) * armorPointCost[i];
	}
	
	/// <summary>
	/// Charges the repair cost and restores the armour; without the credits nothing changes.
	/// </summary>
	public void RepairArmor(int i)
	{
		int cost = GetArmorRepairCost(i);
		if (credits < cost)
		{
			return;
		}
		credits -= cost;
		PlayerPrefs.SetInt("Armor" + i, GetMaxArmor());
		Save();
	}
	
	public void EnableInAppPurchases()
	{
		if (!Store.IsSetUp)
		{
			Store.Setup();
		}
	}
	
	/// <summary>
	/// Asks the store for the next world; only a paid answer opens it.
	/// </summary>
	public void BuyGame()
	{
		if (Store.Buy("World" + (IOwnGame + 2)))
		{
			IOwnGame++;
			Save();
		}
	}
	
	/// <summary>
	/// Asks the store for a credit pack; only a paid answer adds its credits.
	/// </summary>
	public void BuyCredits(int pack)
	{
		if (Store.Buy("Credits" + pack))
		{
			credits += creditPacks[pack];
			Save();
		}
	}
	
	/// <summary>
	/// The level's world comes from currentEnv, which every way into a level sets; currentMap is only
	/// set once a world is tapped on the map.
	/// </summary>
	string LevelBeatText()
	{
		return "I beat " + worldNames[levelSettings.currentEnv] + " level " + levelSettings.currentLevel + " with a score of " + lastScore + "!";
	}
	
	string EndlessText()
	{
		return "I scored " + lastScore + " in endless mode!";
	}
	
	public void PostLevelBeat()
	{
		SocialPoster.Post("Facebook", LevelBeatText());
	}
	
	public void PostEndlessBeat()
	{
		SocialPoster.Post("Facebook", EndlessText());
	}
	
	/// <summary>
	/// Shows the overlay whose tweet button calls ActualPostLevelBeatTwitter.
	/// </summary>
	public void PostLevelBeatTwitter()
	{
		(FindObjectOfType(typeof(TwitterOverlay)) as TwitterOverlay).Show();
	}
	
	public void ActualPostLevelBeatTwitter()
	{
		SocialPoster.Post("Twitter", LevelBeatText());
	}
	
	public void PostEndlessBeatTwitter()
	{
		SocialPoster.Post("Twitter", EndlessText());
	}
}
