/*
 * Builds the shop, the coin store and the buy-game button into the menu rig that MenuScene.Menu
 * has just made, so it must run after that method sets MenuScene.rig and MenuScene.control and
 * adds the KittyCamera, HomeCamera, BuyCoinsCamera, BuyGameCamera and PreGameCamera screens. Those
 * cameras are looked up by name among the rig's direct children. A few shared objects
 * (SelectionControl, EquipmentSelection, the price planes, the stats and description planes, the
 * repair plane, and the buy and equip buttons) are made first. Each tile, tab and button is then
 * handed references to them, so any of them can switch the others. Plane and Packs are small
 * helpers for the hidden planes and the two sets of credit packs.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The shop's objects in the menu rig, built by MenuScene after its screens. Under "KittyCamera" (the
/// MyKitty screen) is "Shop": its back button (named "Home", renamed to DataTransfer's stash each
/// frame), the category tabs Claws, Swords, Staves, Twins, Armor, Skins and Credits, SelectionControl,
/// EquipmentSelection with the tiles Weapons1-4, the skins plane with Fur0-4, the buy (BuyButton) and
/// equip (EquipButton) buttons, the price digits, the stats plane, the description, the credits shown,
/// the armour repair (button, cost and slots) and the shop's credit packs. On Home is the coin store's
/// button "BuyCoins"; the BuyCoins screen holds the packs Pack1-4 (packs 0-3 of DatabaseUsage), their
/// "BuyCredits" button and the balance. The buy-game camera gets "BuyGameButton".
/// </summary>
public static class ShopObjects
{
	/// <summary>
	/// The components a tapped object needs, passed as the params array to MenuScene.Obj&lt;T&gt;,
	/// which appends T and drops duplicates.
	/// </summary>
	static readonly Type[] tappable = { typeof(MeshRenderer), typeof(BoxCollider), typeof(AudioSource) };


	/// <summary>A CreditsPlane that hides 20 below the place it shows at.</summary>
	static CreditsPlane Plane(string name, Transform parent, params Type[] types)
	{
		CreditsPlane plane = MenuScene.Obj<CreditsPlane>(name, parent, types);
		// Obj parents with worldPositionStays false, so this offset is relative to the parent and
		// set after parenting.
		plane.transform.localPosition = new Vector3(0, -20, 0);
		return plane;
	}

	static Buttons Button(string name, Transform parent)
	{
		// Unlike MenuScene's button lambda, this one gets fresh materials on each call and leaves
		// levelLocked, comic, story and the other screens unset.
		Buttons b = MenuScene.Obj<Buttons>(name, parent, tappable);
		b.button = b.gameObject;
		b.mouseOver = MenuScene.Mat("ButtonOver"); b.mouseExit = MenuScene.Mat("ButtonUp"); b.mousePress = MenuScene.Mat("ButtonDown");
		b.camera = MenuScene.control;
		// Needs the PreGame component that MenuScene.Menu adds to PreGameCamera before it calls
		// Build; otherwise GetComponent gives null here.
		b.preScreen = MenuScene.rig.Find("PreGameCamera").GetComponent<PreGame>();
		return b;
	}

	/// <summary>Four credit packs and their buy button, which shows once a pack is picked.</summary>
	static GameObject Packs(string prefix, Transform parent)
	{
		// The buy button is built as a Plane, so it starts 20 below its place until a pack is
		// picked.
		BuyCreditsButton buy = Plane(prefix + "BuyCredits", parent, typeof(MeshRenderer), typeof(BoxCollider)).gameObject.AddComponent<BuyCreditsButton>();
		buy.camera = MenuScene.control;
		GameObject text = MenuScene.Obj(prefix + "PackText", parent, typeof(MeshRenderer));
		// Objects are named Pack1 to Pack4, while creditID below runs 0 to 3.
		CreditSelected[] packs = Enumerable.Range(1, 4).Select(i => MenuScene.Obj<CreditSelected>(prefix + "Pack" + i, parent, typeof(MeshRenderer), typeof(BoxCollider))).ToArray();
		for (int i = 0; i < 4; i++)
		{
			packs[i].creditID = i;
			packs[i].buyButton = buy.gameObject;
			packs[i].camera = MenuScene.control;
			packs[i].pressed = MenuScene.Mat("Pack " + (i + 1) + " down");
			packs[i].released = MenuScene.Mat("Pack " + (i + 1) + " up");
			// ToArray runs the filter at once, while i still holds this pass's index, so pack i
			// gets exactly the other three packs.
			packs[i].others = packs.Where(p => p != packs[i]).Select(p => p.gameObject).ToArray();
			packs[i].textPlane = text;
			packs[i].textDescription = MenuScene.Mat("Pack " + (i + 1) + " text");
		}
		// Returned so the Credits tab can be given the shop's buy button.
		return buy.gameObject;
	}

	public static void Build()
	{
		Transform rig = MenuScene.rig;
		CameraControl control = MenuScene.control;
		Camera kitty = rig.Find("KittyCamera").GetComponent<Camera>();
		Transform shop = MenuScene.Obj("Shop", kitty.transform).transform;
		// 4410 samples at 44100 Hz make a 0.1 second blank click, shared by the equip and buy
		// buttons and every tile.
		AudioClip click = AudioClip.Create("Click", 4410, 1, 44100, false);

		Button("Home", shop);
		// The player turns on the shop's pillar; Spin waits for the tutorial shop's camera too.
		foreach (GameObject player in new[] { GameObject.FindGameObjectWithTag("Player"), PlayerBuilder.Prefab() })
			if (player != null && player.GetComponent<Spin>() == null) player.AddComponent<Spin>();
		MenuScene.Obj("Volcano_Assets_045", shop, typeof(MeshRenderer));
		// Made directly under the rig rather than by AddScreen, so it is not in CameraControl's
		// screens or cameras.
		Camera tutorialKitty = MenuScene.Obj<Camera>("TutorialKittyCamera", rig);
		tutorialKitty.enabled = false;
		MenuScene.Obj("Volcano_Assets_045b", tutorialKitty.transform, typeof(MeshRenderer));
		// Numbers sets the fields numbers and numberObject by reflection, so CreditsAndExperience
		// needs public fields with those names.
		MenuScene.Numbers<CreditsAndExperience>("CreditsShown", shop);

		// The panels that the tabs, tiles and buttons fill or move.
		GameObject[] prices = Enumerable.Range(0, 5).Select(i => MenuScene.Obj("Price" + i, shop, typeof(MeshRenderer))).ToArray();
		foreach (GameObject price in prices) price.GetComponent<Renderer>().enabled = false;
		WeaponStatsBackgroundPlane stats = MenuScene.Obj<WeaponStatsBackgroundPlane>("WeaponStats", shop, typeof(MeshRenderer));
		stats.level1 = MenuScene.Mat("Stats 1"); stats.level2 = MenuScene.Mat("Stats 2"); stats.level3 = MenuScene.Mat("Stats 3"); stats.level4 = MenuScene.Mat("Stats 4"); stats.emptyPlane = MenuScene.Mat("Stats empty");
		DescriptionScreen picture = MenuScene.Obj<DescriptionScreen>("Description", shop, typeof(MeshRenderer));
		GameObject text = MenuScene.Obj("DescriptionText", shop, typeof(MeshRenderer));
		SelectionControl sc = MenuScene.Obj<SelectionControl>("SelectionControl", shop);
		// An empty string, so no category is chosen until a tab is pressed.
		sc.currentItemType = "";
		sc.lit = MenuScene.Mat("Tile lit"); sc.unlit = MenuScene.Mat("Tile unlit");
		EquipmentSelection grid = MenuScene.Obj<EquipmentSelection>("EquipmentSelection", shop);
		grid.buyNow = MenuScene.Mat("Buy now"); grid.locked = MenuScene.Mat("Locked");
		// With first 1, Mats gives "Claw 1" to "Claw 4", one per Weapons tile.
		grid.claws = MenuScene.Mats("Claw", 4, 1); grid.swords = MenuScene.Mats("Sword", 4, 1); grid.staves = MenuScene.Mats("Staff", 4, 1); grid.twins = MenuScene.Mats("Twins", 4, 1);
		grid.armor = new[] { MenuScene.Mat("Dark armor"), MenuScene.Mat("Dragon armor"), MenuScene.Mat("Samurai armor"), MenuScene.Mat("Shadow armor") };
		// Skins and credit packs have planes of their own over the grid.
		grid.skins = new Material[4];
		// Four null entries each.
		grid.credits = new Material[4];

		CreditsPlane repair = Plane("ArmorRepair", shop);
		RepairArmorButton repairButton = MenuScene.Obj<RepairArmorButton>("RepairArmor", repair.transform, typeof(MeshRenderer), typeof(BoxCollider));
		repairButton.normal = MenuScene.Mat("Repair up"); repairButton.pressed = MenuScene.Mat("Repair down");
		repairButton.cameraControl = control; repairButton.myCamera = kitty;
		// The repair cost's digits sit on the repair plane, so they move with it.
		MenuScene.Numbers<RepairCost>("RepairCost", repair.transform).myCamera = kitty;
		for (int i = 0; i < 4; i++)
		{
			RepairArmorHUD slot = MenuScene.Obj<RepairArmorHUD>("ArmorSlot" + i, repair.transform, typeof(MeshRenderer));
			slot.ID = i; slot.full = MenuScene.Mat("Armor full"); slot.broken = MenuScene.Mat("Armor broken"); slot.myCamera = kitty;
		}

		EquipButton equip = Plane("EquipButton", shop, tappable).gameObject.AddComponent<EquipButton>();
		equip.equipOver = MenuScene.Mat("Equip over"); equip.equipPressed = MenuScene.Mat("Equip down"); equip.equipOff = MenuScene.Mat("Equip up");
		equip.unequipOver = MenuScene.Mat("Unequip over"); equip.unequipPressed = MenuScene.Mat("Unequip down"); equip.unequipOff = MenuScene.Mat("Unequip up");
		equip.sound = click; equip.cameraController = control;
		KittyEquip buy = MenuScene.Obj<KittyEquip>("BuyButton", shop, tappable);
		// The buy button holds the grid, the equip button and the repair plane, so it can switch
		// them after a purchase.
		buy.SC = sc; buy.equipmentSelection = grid.gameObject; buy.actualEquip = equip.gameObject; buy.armorRpair = repair.gameObject;
		buy.buyMouseOver = MenuScene.Mat("Buy over"); buy.buyMouseExit = MenuScene.Mat("Buy up"); buy.buyMousePress = MenuScene.Mat("Buy down");
		// These are the same material instances as the equip button's, not copies.
		buy.equipMouseOver = equip.equipOver; buy.equipMouseExit = equip.equipOff; buy.equipMousePress = equip.equipPressed;
		buy.sound = click; buy.cameraController = control; buy.priceDisplayPlanes = prices;

		// The tiles: Weapons1-4 over the grid's pictures and buy overlays, Fur0-4 on the skins plane.
		Material[] armorText = MenuScene.Mats("Armor text", 4, 1), swordText = MenuScene.Mats("Sword text", 4, 1), twinsText = MenuScene.Mats("Twins text", 4, 1);
		// furText starts at 0 with five entries, one per Fur0 to Fur4; the weapon and armour texts
		// run 1 to 4.
		Material[] staffText = MenuScene.Mats("Staff text", 4, 1), clawText = MenuScene.Mats("Claw text", 4, 1), furText = MenuScene.Mats("Fur text", 5, 0);
		// Each tile owns its own EquipmentSelection picture child but shares every other panel and
		// button.
		Func<string, Transform, EQSelection> tile = (name, parent) =>
		{
			EQSelection t = MenuScene.Obj<EQSelection>(name, parent, tappable);
			t.equips = MenuScene.Obj<EquipmentSelection>(name + "Picture", t.transform, typeof(MeshRenderer));
			t.SC = sc; t.descScreen = picture; t.buyButton = buy.gameObject; t.equipButton = equip.gameObject; t.sound = click;
			t.cameraController = control; t.armorRepair = repair; t.weaponStatsBkgPlane = stats; t.textPlane = text;
			t.armorText = armorText; t.swordText = swordText; t.twinsText = twinsText; t.staffText = staffText; t.clawText = clawText; t.furText = furText;
			t.priceDisplayPlanes = prices; t.priceDisplayNumbers = MenuScene.digits;
			return t;
		};
		EQSelection[] items = Enumerable.Range(1, 4).Select(i => tile("Weapons" + i, shop)).ToArray();
		// grid.selections[i] and grid.buyIt[i] both belong to tile Weapons(i+1), in the same order
		// as sc.item1 to item4.
		grid.selections = items.Select(t => t.equips).ToArray();
		grid.buyIt = items.Select(t => MenuScene.Obj(t.name + "Buy", t.transform, typeof(MeshRenderer))).ToArray();
		sc.item1 = items[0]; sc.item2 = items[1]; sc.item3 = items[2]; sc.item4 = items[3];
		CreditsPlane skinsPlane = Plane("SkinsPlane", shop);
		EQSelection[] furs = Enumerable.Range(0, 5).Select(i => tile("Fur" + i, skinsPlane.transform)).ToArray();
		sc.fur0 = furs[0]; sc.fur1 = furs[1]; sc.fur2 = furs[2]; sc.fur3 = furs[3]; sc.fur4 = furs[4];
		// Skip(1) gives Fur0 no buy overlay, so skinBuy has four entries, for Fur1 to Fur4.
		GameObject[] skinBuy = furs.Skip(1).Select(t => MenuScene.Obj(t.name + "Buy", t.transform, typeof(MeshRenderer))).ToArray();
		for (int i = 0; i < 5; i++) furs[i].equips.GetComponent<Renderer>().material = MenuScene.Mat("Skin " + i);
		buy.skinBuyPlane = skinBuy;

		CreditsPlane packs = Plane("CreditPacks", shop);
		GameObject packsBuy = Packs("Shop", packs.transform);
		string[] names = { "Claws", "Swords", "Staves", "Twins", "Armor", "Skins", "Credits" };
		// The tabs keep the order of names, and the wiring below relies on it: index 4 is Armor, 5
		// Skins, 6 Credits.
		EquipmentButtons[] tabs = names.Select(n => MenuScene.Obj<EquipmentButtons>(n, shop, tappable)).ToArray();
		Material[] lit = names.Select(n => MenuScene.Mat(n + " lit")).ToArray(), unlit = names.Select(n => MenuScene.Mat(n + " unlit")).ToArray();
		foreach (EquipmentButtons t in tabs)
		{
			// Every tab holds all seven, itself included, so whichever is pressed can light itself
			// and unlight the rest.
			t.claw = tabs[0]; t.sword = tabs[1]; t.staff = tabs[2]; t.twin = tabs[3]; t.armor = tabs[4]; t.skins = tabs[5]; t.credits = tabs[6];
			t.eqSelect = grid; t.SC = sc; t.lit = lit; t.unlit = unlit; t.buyButton = buy.gameObject; t.equipButton = equip.gameObject;
			t.cameraController = control; t.creditsPlane = packs.gameObject; t.creditsBuyButton = packsBuy; t.armorRepair = repair;
			t.weaponStatsBkgPlane = stats; t.pictureDescription = picture.gameObject; t.textDescription = text;
			t.pictureEmpty = MenuScene.Mat("Picture empty"); t.textEmpty = MenuScene.Mat("Text empty");
			t.skinsPlane = skinsPlane.gameObject; t.skinBuyPlane = skinBuy; t.unlockTexture = new GameObject[0]; t.priceDisplayPlanes = prices;
		}
		// The equip button is given the Armor and Skins tabs by their index in names.
		equip.ArmorButton = tabs[4];
		equip.FurButton = tabs[5];

		// The coin store: its button on Home, the packs and the balance on its screen.
		Camera home = rig.Find("HomeCamera").GetComponent<Camera>();
		MainMenuBuyCreditsButton coins = MenuScene.Obj<MainMenuBuyCreditsButton>("BuyCoins", home.transform, typeof(MeshRenderer), typeof(BoxCollider), typeof(ParticleSystem));
		// The particle system is the button's own, added with it above.
		coins.myCamera = home; coins.cameraControl = control; coins.buttonParticle = coins.GetComponent<ParticleSystem>();
		coins.pressed = MenuScene.Mat("BuyCoins down"); coins.released = MenuScene.Mat("BuyCoins up"); coins.hover = MenuScene.Mat("BuyCoins over");
		coins.coin = MenuScene.Obj("Coin", coins.transform, typeof(MeshRenderer));
		Transform store = rig.Find("BuyCoinsCamera");
		// An empty prefix gives the names Pack1 to Pack4, BuyCredits and PackText; the shop's set
		// carries "Shop" so the two sets do not share names.
		Packs("", store);
		MenuScene.Numbers<XPandCredits>("Balance", store);
		// A back button on the coin store, wired like the shop's.
		Button("Home", store);

		Camera buyGameCamera = rig.Find("BuyGameCamera").GetComponent<Camera>();
		BuyGameButton buyGame = MenuScene.Obj<BuyGameButton>("BuyGameButton", buyGameCamera.transform, typeof(MeshRenderer), typeof(BoxCollider));
		// It takes the buy-game camera as its own camera, the one MenuScene.Menu made with Overlay
		// and so starts off.
		buyGame.myCamera = buyGameCamera; buyGame.pressed = MenuScene.Mat("BuyGame down"); buyGame.released = MenuScene.Mat("BuyGame up");
	}
}
