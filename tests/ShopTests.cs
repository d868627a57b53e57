/*
 * Exercises the kitty shop, the coin store and the buy-game gate from a fresh start. Tests store
 * credits, progress or ownership in PlayerPrefs, restart and open screens by tapping objects. They
 * then read material names, enabled renderers, credit totals from DatabaseUsage and equip state
 * from Settings. Tap runs half a second after each press, and a CreditsPlane counts as shown only
 * while it sits exactly at its showing position. The store answers unpaid unless a test switches
 * it to paid and back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// From the start: the paid-world gate, the shop and the coin store, through the
/// menu rig's objects; then the shop's and the gate's own branches.
/// </summary>
public class ShopTests : GameTest
{
	/// <summary>A shop object first (its tab "Credits" shares a name), else any active one.</summary>
	static void Tap(string name)
	{
		Host.Tap(GameObject.Find("Menu/KittyCamera/Shop/" + name) ?? GameObject.Find(name));
		Host.Run(0.5f);
	}
	static DatabaseUsage Database() { return Find<DatabaseUsage>("DatabaseAccess"); }
	static Settings Settings() { return Find<Settings>("Settings"); }
	static string Look(string name) { return Find<Renderer>(name).material.name; }
	static bool On(string name) { return Find<Renderer>(name).enabled; }
	static string Screen() { return Find<CameraControl>("CameraControls").GetCurrentCamera().name; }
	static bool Shown(string name) { CreditsPlane p = Find<CreditsPlane>(name); return p.transform.localPosition == p.showingPosition; }

	/// <summary>Starts again with this saved progress.</summary>
	void Saved(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		Restart();
	}

	/// <summary>Opens the shop and waits for its equip button to set itself up.</summary>
	static void OpenShop()
	{
		Tap("MyKitty");
		// The three-second wait is what EquipPressedAsSoonAsTheShopOpensEquips leaves out on
		// purpose.
		Host.Run(3);
	}

	[Fact]
	public void PreviewShowsPriceStatsAndTheItemThenBuyEquipAndHomeKeepsTheChoice()
	{
		Saved("Credits", 5000);
		OpenShop();
		Tap("Swords");
		Tap("Weapons2");
		// Price digits run lowest first, so Digit 0,0,0,1 reads 1000, and Price4 being off means
		// there is no fifth digit.
		Assert.Equal(new[] { "Digit 0", "Digit 0", "Digit 0", "Digit 1" }, Enumerable.Range(0, 4).Select(i => Look("Price" + i)));
		Assert.False(On("Price4"));
		Assert.Equal("Stats 2", Look("WeaponStats"));
		Assert.Equal("Sword 2", Look("Description"));
		Assert.Equal("Sword text 2", Look("DescriptionText"));
		Assert.True(On("Sword1"));
		// Locked until the first sword is owned: no buy offered, and a press buys nothing.
		Assert.False(On("BuyButton"));
		Tap("BuyButton");
		Assert.False(Database().IOwn("Swords", 1));

		// Buying and equipping the first sword unlocks the second, and the 5000 credits end at
		// 4000.
		Tap("Weapons1");
		Tap("BuyButton");
		Tap("EquipButton");
		Tap("Weapons2");
		Tap("BuyButton");
		Assert.Equal(4000, Database().credits);
		Assert.True(Database().IOwn("Swords", 1));
		Assert.True(On("Sword1"));
		// Going home shows only the equipped sword on the kitty, and a restart loads the same
		// choice.
		Tap("Home");
		Assert.True(On("Sword0"));
		Assert.False(On("Sword1"));
		Assert.True(Settings().IsEquiped("Swords", 1));
		// After a restart only the saved sword shows.
		Restart();
		Assert.True(On("Sword0"));
		Assert.False(On("Sword1") || On("Claw0") || On("Staff0") || On("Armor30"));
	}

	[Fact]
	public void CoinStoreComesUpAfterItsCoinAndAnUnpaidPackAddsNothing()
	{
		Tap("BuyCoins");
		// The coin store opens only after about a second. Until then the button's coin is hidden
		// and the home camera stays current.
		Assert.False(On("Coin"));
		Assert.Equal("HomeCamera", Screen());
		Host.Run(1);
		Assert.Equal("BuyCoinsCamera", Screen());
		Assert.True(On("Coin"));
		Assert.Equal(2, Find<Transform>("Balance").childCount);
		Tap("Pack3");
		Assert.Equal("Pack 3 down", Look("Pack3"));
		Assert.Equal("Pack 1 up", Look("Pack1"));
		Assert.Equal("Pack 3 text", Look("PackText"));
		Assert.True(Shown("BuyCredits"));
		// Pack3 maps to product Credits2, and ShopPack1 below to Credits0. The store answers
		// unpaid, so credits stay at 0.
		Tap("BuyCredits");
		Assert.Equal("Store: buy Credits2: unpaid", Output.Last());
		Assert.Equal(0, Database().credits);

		// The shop's own Credits tab and its packs.
		OpenShop();
		Tap("Credits");
		Assert.True(Shown("CreditPacks"));
		Tap("ShopPack1");
		Tap("ShopBuyCredits");
		Assert.Equal("Store: buy Credits0: unpaid", Output.Last());
		Tap("Armor");
		// Switching to another tab slides the credit packs away.
		Assert.False(Shown("CreditPacks"));
	}

	[Fact]
	public void UnboughtWorldShowsTheBuyGameScreenUntilAPaidAnswerOpensOneWorld()
	{
		Saved("MaxLevel", 11);
		Camera buyGame = Find<Camera>("BuyGameCamera");
		Tap("PlayMenu");
		Tap("LevelSelection");
		Tap("Dojo");
		Tap("Level1");
		Assert.True(buyGame.enabled);
		Assert.True(Shown("BlockingPlane"));
		Assert.Equal("LevelSelectCamera", Screen());
		// With no paid answer the gate closes, the blocking plane leaves and IOwnGame stays 0.
		Tap("BuyGameButton");
		Host.Run(0.5f);
		Assert.False(buyGame.enabled);
		Assert.False(Shown("BlockingPlane"));
		Assert.Equal(0, Database().IOwnGame);

		// The store answers paid only inside try; finally sets it back to unpaid even if a tap
		// throws, so later taps and tests see unpaid purchases.
		Store.AnswerPaid(true);
		try
		{
			Tap("Level1");
			Tap("BuyGameButton");
		}
		finally { Store.AnswerPaid(false); }
		Tap("Level1");
		Assert.Equal("PreGameCamera", Screen());
		// One world bought opens Dojo only.
		Tap("LevelSelect");
		Tap("Midnight");
		Tap("Level1");
		// One purchase opens Dojo alone, so Midnight still brings up the buy-game camera.
		Assert.True(buyGame.enabled);
	}

	[Fact]
	public void NextFromDojoLevelFiveIntoAnUnboughtWorldBlocksThenGoesHome()
	{
		Saved("MaxLevel", 10);
		Tap("PlayMenu");
		Tap("LevelSelection");
		Tap("Dojo");
		Tap("Level5");
		Tap("Play");
		Host.Run(2);
		Tap("Next");
		// Next from Dojo level 5 leads into an unbought world. The blocking plane shows while the
		// level stays 5 and the world stays the Dojo modules, and a second Next goes home.
		Assert.True(Shown("BlockingPlane"));
		Assert.Equal(5, Settings().currentLevel);
		Assert.Equal("2_dojo modules", Settings().currentWorld);
		Tap("Next");
		Assert.Equal("HomeCamera", Screen());
	}

	[Fact]
	public void UnequippedSkinGoesBackToTheDefaultFurAndStaysOff()
	{
		Saved("Credits", 1500);
		OpenShop();
		Tap("Skins");
		Tap("Fur1");
		Tap("BuyButton");
		// After the buy, the item's buy marker is off and the 1500 credits fall to 0. A second
		// Equip press unequips, lighting the default fur tile and restoring Skin 0.
		Assert.False(On("Fur1Buy"));
		Tap("EquipButton");
		Assert.Equal("Skin 1", Look("KittyMesh"));
		Tap("EquipButton");
		Assert.Equal("Tile lit", Look("Fur0"));
		Assert.Equal("Skin 0", Look("KittyMesh"));
		Tap("Home");
		Restart();
		Assert.False(Settings().IsEquiped("Skins", 1));
		Assert.Equal("Skin 0", Look("KittyMesh"));
		Assert.Equal(0, Database().credits);
	}

	[Fact]
	public void RepairShowsTheCostItChargesAndTheBrokenSlots()
	{
		Saved("Credits", 1000);
		OpenShop();
		Tap("Armor");
		Tap("Weapons1");
		Tap("BuyButton");
		Tap("EquipButton");
		// Three armor losses break three of the four slots. The repair cost digits 0,5,1 read 150
		// lowest first, and the repair takes exactly that, from 1000 down to 850.
		for (int i = 0; i < 3; i++) Settings().LoseArmor();
		Host.Run(0.1f);
		Assert.Equal(new[] { "Digit 0", "Digit 5", "Digit 1" }, Find<Transform>("RepairCost").Cast<Transform>().Select(d => d.GetComponent<Renderer>().material.name));
		Assert.Equal(new[] { "Armor full", "Armor broken", "Armor broken", "Armor broken" }, Enumerable.Range(0, 4).Select(i => Look("ArmorSlot" + i)));
		Assert.True(On("RepairArmor"));
		Tap("RepairArmor");
		Assert.Equal(850, Database().credits);
		Assert.Equal("Armor full", Look("ArmorSlot3"));
		Assert.False(On("RepairArmor"));
	}

	[Fact]
	public void EquipPressedAsSoonAsTheShopOpensEquips()
	{
		Saved("OwnClaws0", 1);
		// The taps go straight to the host with no Run between them, so all four land within three
		// seconds of load; Last Weapon must still end at 4.
		foreach (string name in new[] { "MyKitty", "Menu/KittyCamera/Shop/Claws", "Weapons1", "EquipButton" }) Host.Tap(name);
		Assert.True(Time.timeSinceLevelLoad < 3);
		Assert.Equal(4, PlayerPrefs.GetInt("Last Weapon"));
	}

	[Fact]
	public void CoinButtonShowsItsHoverLook()
	{
		GameObject coins = GameObject.Find("BuyCoins");
		// Sending OnMouseOver directly swaps the coin button's material to its hover look.
		coins.SendMessage("OnMouseOver");
		Assert.Equal("BuyCoins over", coins.GetComponent<Renderer>().material.name);
	}
}
