/*
 * Tests of saved progress: each test drives Settings, DatabaseUsage and the shop buttons, then
 * reads the values back, often after Restart. Restart rebuilds every object but keeps the test's
 * own PlayerPrefs file, so any value that survives it was written to that file. Tap waits half a
 * second after each button, so its handler has run before the next step reads anything.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// From the start: the progress that DatabaseUsage keeps in PlayerPrefs, earned, spent and
/// refused through Settings and the shop, still there after a restart; then its rules.
/// </summary>
public class DatabaseTests : GameTest
{
	static void Tap(string name) { Host.Tap(name); Host.Run(0.5f); }
	static DatabaseUsage Database() { return Find<DatabaseUsage>("DatabaseAccess"); }
	static Settings Settings() { return Find<Settings>("Settings"); }

	/// <summary>A level finished as the post screen ends it.</summary>
	static void FinishLevel(int env, int level, int score)
	{
		Settings().currentEnv = env;
		Settings().currentLevel = level;
		// UpdateLevelScore is given only the score, so the environment and level it records come
		// from the Settings fields, which must be set before the call.
		Database().UpdateLevelScore(score);
	}

	/// <summary>Opens the shop and waits for its equip button to set itself up.</summary>
	static void OpenShop()
	{
		Tap("MyKitty");
		Host.Run(3);
	}

	[Fact]
	public void ProgressEarnedSpentAndRefusedIsStillThereAfterARestart()
	{
		FinishLevel(1, 1, 1500);
		Assert.Equal(1500, Database().credits);
		Assert.Equal(1, Database().GetMaxLevelUnlocked());

		OpenShop();
		Tap("Claws");
		Tap("Weapons1");
		Tap("BuyButton");
		Tap("Weapons2");
		Tap("BuyButton");
		// The first two claws together take 1000 of the 1500 credits earned above.
		Assert.Equal(500, Database().credits);
		Tap("EquipButton");
		// With only 500 left the third claws are refused: the credits stay at 500, and IOwn, which
		// counts from 0, reports slot 2 as not owned.
		Tap("Weapons3");
		Tap("BuyButton");
		Assert.Equal(500, Database().credits);
		Assert.False(Database().IOwn("Claws", 2));

		Tap("Armor");
		Tap("Weapons1");
		Tap("BuyButton");
		Tap("EquipButton");
		// The first armour starts at 4, so two losses leave 2. The repair brings it back to 4, and
		// the armour and the repair together take the credits from 500 to 400.
		Settings().LoseArmor();
		Settings().LoseArmor();
		Assert.Equal(2, Settings().GetArmor());
		Tap("RepairArmor");
		Assert.Equal(4, Settings().GetArmor());
		Assert.Equal(400, Database().credits);
		// One more loss after the repair gives the value the restart must keep: strength 3 for
		// armour slot 0.
		Settings().LoseArmor();

		Tap("BuyGameButton");
		Assert.Contains("Store: buy World2: unpaid", Output);
		Assert.Equal(0, Database().IOwnGame);

		Restart();
		// After the restart IOwn and GetArmorStrength count from 0 while IsEquiped counts from 1,
		// so the equipped Weapons2 is claws 1 owned and claws 2 equipped.
		Assert.Equal(400, Database().credits);
		Assert.Equal(1, Database().GetMaxLevelUnlocked());
		Assert.Equal(100, Database().GetPercentage(0));
		Assert.True(Database().IOwn("Claws", 1));
		Assert.True(Database().IOwn("Armor", 0));
		Assert.Equal(3, Database().GetArmorStrength(0));
		Assert.Equal(0, Database().IOwnGame);
		Assert.True(Settings().IsEquiped("Claws", 2));
		Assert.True(Settings().IsEquiped("Armor", 1));
	}

	[Fact]
	public void OnlyAPaidAnswerOpensAWorldOrAddsCredits()
	{
		Tap("BuyCoins");
		Host.Run(1.5f);
		Tap("Pack2");
		Tap("BuyCredits");
		Assert.Equal(0, Database().credits);
		// AnswerPaid is set on the Store type and outlives this test, so the finally sets it back
		// to unpaid for the tests that follow.
		Store.AnswerPaid(true);
		try
		{
			Tap("BuyCredits");
			Tap("BuyGameButton");
		}
		finally { Store.AnswerPaid(false); }
		Restart();
		// Only the purchases made while the answer was paid count: Pack2 gives 12000 credits, and
		// the world opens.
		Assert.Equal(12000, Database().credits);
		Assert.Equal(1, Database().IOwnGame);
	}

	[Fact]
	public void BestScoreStaysRanksFollowTheBoundsAndBossesOpenTheNextWorld()
	{
		// Two runs of the same level, 960 and then 500: experience keeps the best, 960, while
		// credits pay both, 1460. Finishing world 3's sixth level sets the unlock to 17.
		FinishLevel(3, 6, 960);
		FinishLevel(3, 6, 500);
		Assert.Equal(17, Database().GetMaxLevelUnlocked());
		Assert.Equal(960, Database().GetEarnedExp());
		Assert.Equal(3, Database().GetCurrentLevelRank());
		Assert.Equal(1460, Database().credits);
		// 949 and 649, on lower levels, rank 2 and 1, and they leave the unlock at 17.
		FinishLevel(2, 5, 949);
		Assert.Equal(2, Database().GetCurrentLevelRank());
		FinishLevel(1, 2, 649);
		Assert.Equal(1, Database().GetCurrentLevelRank());
		Assert.Equal(17, Database().GetMaxLevelUnlocked());
		Settings().currentLevel = 3;
		// Level 3 is unplayed, so its rank and its percentage, indexed as the level less one, are
		// both 0.
		Assert.Equal(0, Database().GetCurrentLevelRank());
		Assert.Equal(0, Database().GetPercentage(2));
	}

	[Fact]
	public void ArmourStopsAtZeroAndIsNotRepairedWithoutTheCredits()
	{
		Settings().shadowArmor = true;
		for (int i = 0; i < 6; i++) Settings().LoseArmor();
		Assert.Equal(0, Settings().GetArmor());
		Assert.Equal(4000, Settings().GetRepairCost());
		// 3999 credits are one short of the 4000 repair, so RepairArmor changes neither the armour
		// nor the credits.
		FinishLevel(1, 1, 3999);
		Settings().RepairArmor();
		Assert.Equal(0, Settings().GetArmor());
		Assert.Equal(3999, Database().credits);
	}

	[Fact]
	public void UnequippedArmourStaysOffAndTheSkinOnAfterARestart()
	{
		FinishLevel(1, 1, 1500);
		OpenShop();
		Tap("Armor");
		Tap("Weapons1");
		Tap("BuyButton");
		Tap("EquipButton");
		Assert.Equal(1, PlayerPrefs.GetInt("Last Armor", -1));
		// A second tap on EquipButton takes the armour off again. The restart must keep it off, at
		// 0 armour, while the skin equipped after it stays on.
		Tap("EquipButton");
		Tap("Skins");
		Tap("Fur2");
		Tap("BuyButton");
		Tap("EquipButton");
		Restart();
		Assert.True(Settings().IsEquiped("Skins", 2));
		Assert.False(Settings().IsEquiped("Armor", 1));
		Assert.Equal(0, Settings().GetArmor());
	}

	[Fact]
	public void FirstItemIsForSaleAndTheNextLockedUntilItIsOwned()
	{
		OpenShop();
		Tap("Staves");
		Assert.Equal("Buy now", Find<Renderer>("Weapons1Buy").material.name);
		Assert.Equal("Locked", Find<Renderer>("Weapons2Buy").material.name);
		Tap("Weapons1");
		Tap("BuyButton");
		Assert.Equal("Buy now", Find<Renderer>("Weapons2Buy").material.name);
	}

	[Fact]
	public void TutorialPaysOnceAndTheControlChoiceIsKept()
	{
		Assert.False(Database().HasSelectedControl());
		Database().FinishTutorial();
		Database().FinishTutorial();
		Assert.Equal(50, Database().credits);
		Tap("PlayMenu");
		Tap("TutorialButton");
		Restart();
		Assert.True(Database().IsTutorialComplete());
		Assert.True(Database().HasSelectedControl());
		Assert.False(Database().GetSwypeControl());
	}

	[Fact]
	public void EnemiesAreCountedAfreshInEachLevelAndItsBeatIsShared()
	{
		Settings().currentMap = "Bamboo";
		FinishLevel(1, 1, 120);
		Host.LoadScene("1_bamboo modules");
		Host.Run(0.1f);
		int enemies = Object.FindObjectsOfType(typeof(EnemyClass)).Length;
		Assert.True(enemies > 0);
		Assert.Equal(enemies, Database().GetMaxEnemies());
		Host.LoadScene("1_bamboo modules");
		Host.Run(0.1f);
		// Loading the level a second time must give the same enemy count, not the sum of both
		// loads.
		Assert.Equal(enemies, Database().GetMaxEnemies());
		Tap("Facebook");
		Assert.Equal("Facebook: I beat Bamboo level 1 with a score of 120!", SocialPoster.posts.Last());
		Tap("Twitter");
		Assert.True(Find<Camera>("TwitterCamera").enabled);
	}

	[Fact]
	public void EndlessRunsEarnAndOnlyABetterRunRaisesTheTopScore()
	{
		// Both runs pay credits and experience, 500 in all, while the top score keeps the better
		// 300. The tweet gives the last run's 200.
		Database().EarnExpAndCreditsEndless(300);
		Database().EarnExpAndCreditsEndless(200);
		Database().PostEndlessBeatTwitter();
		Restart();
		Assert.Equal(500, Database().credits);
		Assert.Equal(500, Database().experience);
		Assert.Equal(300, Database().GetTopScore());
		Assert.Equal("Twitter: I scored 200 in endless mode!", SocialPoster.posts.Last());
	}
}
