using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builders of the start's scenes and of the preview rigs. "OpeningScene" holds what stays for the
/// whole game (DatabaseAccess, Settings, DataTransfer, KilledEnemies, the player) and PassThrough,
/// which loads "MenuScreen". "MenuScreen" is the menu rig "Menu", kept across loads as the game
/// keeps it, and built afresh in its place whenever "MenuScreen" loads again: CameraControls and
/// one camera per screen, each screen's buttons and displays under its camera. "PreviewRigs" holds
/// WeaponsSwitch's, ArmorButtons' and BossAnimTests' rigs.
/// </summary>
public static class MenuScene
{
	/// <summary>The rig being built, for the files that add their own screens' objects to it.</summary>
	public static Transform rig;
	public static CameraControl control;
	/// <summary>The digit materials and the hidden digit template that every number display draws with.</summary>
	public static Material[] digits;
	public static GameObject digit;

	public static void Register()
	{
		Host.RegisterScene("OpeningScene", Opening);
		Host.RegisterScene("MenuScreen", Menu);
	}

	public static void RegisterPreviews()
	{
		Host.RegisterScene("PreviewRigs", Previews);
	}

	/// <summary>A blank placeholder material.</summary>
	public static Material Mat(string name) { return new Material(Shader.Find("Diffuse")) { name = name }; }
	public static Material[] Mats(string name, int count, int first = 0) { return Enumerable.Range(first, count).Select(i => Mat(name + " " + i)).ToArray(); }

	/// <summary>An object under parent with those components; a renderer gets a material of the object's name.</summary>
	public static GameObject Obj(string name, Transform parent, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		go.transform.SetParent(parent, false);
		if (go.GetComponent<Renderer>() != null) go.GetComponent<Renderer>().material = Mat(name);
		return go;
	}
	public static T Obj<T>(string name, Transform parent, params Type[] types) where T : Component
	{
		return Obj(name, parent, types.Concat(new[] { typeof(T) }).Distinct().ToArray()).GetComponent<T>();
	}
	static GameObject[] Parts(string name, Transform parent, int count)
	{
		return Enumerable.Range(0, count).Select(i => Obj(name + i, parent, typeof(MeshRenderer))).ToArray();
	}
	public static Animation Clips(GameObject go, float length, params string[] names)
	{
		Animation anim = go.AddComponent<Animation>();
		foreach (string n in names) anim.AddClip(new AnimationClip { name = n, length = length }, n);
		return anim;
	}

	/// <summary>A screen of the rig: a camera, off at first, paired with its screen name in CameraControls.</summary>
	public static Transform AddScreen(string screen, string cameraName)
	{
		Camera cam = Overlay(cameraName);
		control.screens = control.screens.Append(screen).ToArray();
		control.cameras = control.cameras.Append(cam).ToArray();
		return cam.transform;
	}

	/// <summary>A camera of the rig, off at first; the scripts themselves show it over the screens.</summary>
	static Camera Overlay(string name)
	{
		Camera cam = Obj<Camera>(name, rig);
		cam.enabled = false;
		return cam;
	}

	/// <summary>A number display (a script with numbers and numberObject) drawing with the digits.</summary>
	public static T Numbers<T>(string name, Transform parent, params Type[] types) where T : Component
	{
		T numbers = Obj<T>(name, parent, types);
		numbers.GetType().GetField("numbers").SetValue(numbers, digits);
		numbers.GetType().GetField("numberObject").SetValue(numbers, digit);
		return numbers;
	}

	static void Opening()
	{
		DatabaseUsage database = new GameObject("DatabaseAccess", typeof(DatabaseUsage)).GetComponent<DatabaseUsage>();
		database.maxScores = Enumerable.Repeat(1000, 28).ToArray();
		new GameObject("DataTransfer", typeof(DataTransfer), typeof(DontDestroy));
		new GameObject("KilledEnemies", typeof(EnemiesKilled), typeof(DontDestroy));
		// Settings comes before the player, so its Start has put the armour on before the player counts its lives.
		Settings settings = new GameObject("Settings", typeof(Settings)).GetComponent<Settings>();
		CharacterClass player = PlayerBuilder.Build().GetComponent<CharacterClass>();
		settings.tag = "Settings";
		// The editor saves an unset string field as "", which MapSelect takes as no world chosen.
		settings.currentMap = "";
		settings.clawWeapons = player.clawWeapons;
		settings.swordWeapons = player.swordWeapons;
		settings.staffWeapons = player.staffWeapons;
		settings.twinWeapons = player.twinWeapons;
		settings.armPieces = player.armPieces;
		settings.skinMaterial = Mats("Skin", 5);
		settings.eyeSkinMaterial = Mats("Eye skin", 5);
		new GameObject("PassThrough", typeof(PassThrough));
	}

	static void Menu()
	{
		// A menu kept from before a level goes: the menu comes back fresh, with one rig.
		GameObject kept = GameObject.Find("Menu");
		if (kept != null) UnityEngine.Object.DestroyImmediate(kept);
		rig = new GameObject("Menu", typeof(DontDestroy)).transform;
		rig.position = new Vector3(0, 100, 0);
		control = Obj<CameraControl>("CameraControls", rig);
		control.screens = new string[0];
		control.cameras = new Camera[0];
		digits = Mats("Digit", 10);
		Transform prefabs = Obj("Prefabs", rig).transform;
		prefabs.gameObject.SetActive(false);
		digit = Obj("Digit", prefabs, typeof(MeshRenderer));

		Transform home = AddScreen("Home", "HomeCamera"), playMenu = AddScreen("PlayMenu", "PlayMenuCamera");
		Transform levelSelect = AddScreen("LevelSelect", "LevelSelectCamera"), preGame = AddScreen("PreGame", "PreGameCamera");
		Transform comic = AddScreen("Comic", "ComicCamera"), loading = AddScreen("Loading", "LoadingCamera");
		Transform options = AddScreen("Options", "OptionsCamera"), controlType = AddScreen("Control", "ControlTypeCamera");
		Transform preEndless = AddScreen("PreGameEndless", "PreGameEndlessCamera");
		AddScreen("MyKitty", "KittyCamera");
		AddScreen("BuyCoins", "BuyCoinsCamera");
		Transform endGame = AddScreen("EndGame", "EndGameCamera");
		Transform[] bossPre = { AddScreen("Boss1Pre", "Boss1PreCamera"), AddScreen("Boss2Pre", "Boss2PreCamera"), AddScreen("Boss3Pre", "Boss3PreCamera") };
		Camera controlCamera = Overlay("ControlCamera"), storyCamera = Overlay("StoryCamera"), buyGameCamera = Overlay("BuyGameCamera");
		Overlay("RateGameCamera");
		CreditsPlane plane = Obj<CreditsPlane>("BlockingPlane", rig);
		plane.tag = "BlockingPlane";
		plane.transform.localPosition = new Vector3(0, -50, 0);
		loading.gameObject.AddComponent<AudioListener>();
		loading.gameObject.AddComponent<LoadingCamera>();

		Story story = Obj<Story>("Story", storyCamera.transform, typeof(MeshRenderer), typeof(BoxCollider));
		story.myCamera = storyCamera;
		story.world1Story = Mats("Bamboo story", 2);
		story.world2Story = Mats("Dojo story", 2);
		story.world3Story = Mats("Midnight story", 2);
		story.world4Story = Mats("Cave story", 2);
		story.world5Story = Mats("Volcano story", 2);
		story.endgame = Mats("Endgame story", 2);
		ComicScreen comicScreen = Obj<ComicScreen>("ComicPage", comic, typeof(MeshRenderer));
		comicScreen.comic = Mats("Comic page", 3);
		PreGame pre = preGame.gameObject.AddComponent<PreGame>();
		Material over = Mat("ButtonOver"), up = Mat("ButtonUp"), press = Mat("ButtonDown"), locked = Mat("LevelLocked");
		Func<string, Transform, Buttons> button = (name, parent) =>
		{
			Buttons b = Obj<Buttons>(name, parent, typeof(MeshRenderer), typeof(BoxCollider), typeof(AudioSource));
			b.button = b.gameObject;
			b.mouseOver = over; b.mouseExit = up; b.mousePress = press; b.levelLocked = locked;
			b.camera = control; b.comic = comicScreen; b.preScreen = pre; b.story = story;
			b.controlCamera = controlCamera; b.buyGameCamera = buyGameCamera; b.player = PlayerBuilder.Prefab();
			return b;
		};

		// Home: the title, the kitten, the rescued kittens, the player's name and the menu music.
		Camera homeCamera = home.GetComponent<Camera>();
		AudioSource music = Obj<AudioSource>("MenuMusic", home);
		music.clip = AudioClip.Create("MenuTheme", 44100 * 60, 1, 44100, false);
		music.loop = true;
		music.playOnAwake = false;
		for (int i = 0; i < 3; i++)
		{
			UIMovement title = Obj<UIMovement>("Title" + (i + 1), home, typeof(MeshRenderer), typeof(AudioSource), typeof(VolumeController));
			title.transform.localPosition = new Vector3(-20, 3 - i, 0);
			title.count = i;
			title.zdistance = 0;
			title.camera = homeCamera;
			title.moveSound = AudioClip.Create("TitleMove", 22050, 1, 44100, false);
			title.hitSound = AudioClip.Create("TitleHit", 22050, 1, 44100, false);
			title.mainMenuMusic = i == 0 ? music : null;
		}
		GameObject menuKitty = Obj("MenuKitty", home, typeof(MeshRenderer), typeof(KittySkinChanger));
		Clips(menuKitty, 1.5f, "J_Run2", "J_Idle1");
		menuKitty.AddComponent<MenuKittyScript>();
		Obj<KittySkinChanger>("MenuKittyEye", menuKitty.transform, typeof(MeshRenderer)).isEye = true;
		int[] rescued = { 6, 11, 17, 22 };
		for (int i = 0; i < rescued.Length; i++)
		{
			GameObject kitten = Obj("Kitten" + (i + 1), home, typeof(MeshRenderer));
			Clips(kitten, 1.5f, "Balance", "Bounce", "Flip", "Freedom", "Scratch", "Spin");
			MainMenuKitten k = kitten.AddComponent<MainMenuKitten>();
			k.levelUnlock = rescued[i];
			k.myCamera = homeCamera;
		}
		Obj<LowQualityParticle>("Sparkles", home, typeof(ParticleSystem));
		Alphabet letter = Obj<Alphabet>("Letter", home, typeof(MeshRenderer));
		letter.transform.position = new Vector3(34, 100, 0);
		letter.letters = letter.characters.Select(c => Mat("Letter " + c)).ToArray();
		letter.GetComponent<Renderer>().enabled = false;
		Obj<WordSpell>("PlayerName", home).alphabet = letter;
		button("PlayMenu", home);
		button("Options", home).gameObject.AddComponent<HoverSound>();
		button("MyKitty", home);

		button("LevelSelection", playMenu);
		button("Infinite", playMenu);
		button("TutorialSwype", playMenu);
		button("TutorialButton", playMenu);
		button("NextLevel1", playMenu);
		button("Home", playMenu);

		// The map: the shared world tag, five worlds, the level and boss buttons and the ranks.
		LevelTags tags = Obj<LevelTags>("LevelTags", levelSelect, typeof(MeshRenderer));
		tags.bamboo = Mat("Bamboo"); tags.dojo = Mat("Dojo"); tags.midnight = Mat("Midnight"); tags.cave = Mat("Cave"); tags.volcano = Mat("Volcano");
		LevelBackground background = Obj<LevelBackground>("LevelBackground", levelSelect, typeof(MeshRenderer));
		background.levelTag = tags;
		background.bamboo = Mat("Bamboo background"); background.dojo = Mat("Dojo background"); background.midnight = Mat("Midnight background");
		background.cave = Mat("Cave background"); background.volcano = Mat("Volcano background");
		MapControl map = Obj<MapControl>("MapControl", levelSelect);
		Func<string, MapSelect> world = name =>
		{
			MapSelect w = Obj<MapSelect>(name, levelSelect, typeof(BoxCollider), typeof(AudioSource));
			w.button = Obj(name + "Highlight", w.transform, typeof(MeshRenderer));
			w.levelTags = tags; w.mapControl = map; w.camera = control;
			w.down = Mat(name + " down"); w.hover = Mat(name + " hover"); w.lockedMaterial = Mat(name + " locked");
			return w;
		};
		// Bamboo, never locked, starts last, so the others' locks are known when it shows the map.
		map.dojo = world("Dojo"); map.midnight = world("Midnight"); map.cave = world("Cave"); map.volcano = world("Volcano"); map.bamboo = world("Bamboo");
		foreach (string name in new[] { "Level1", "Level2", "Level3", "Level4", "Level5", "BossButton", "Boss2Button", "Boss3Button" })
		{
			Buttons b = button(name, levelSelect);
			b.isWorking = false;
			LevelSelect pick = b.gameObject.AddComponent<LevelSelect>();
			pick.levelTag = tags; pick.camera = control; pick.preScreen = pre; pick.buyGameCamera = buyGameCamera; pick.story = story;
		}
		for (int i = 1; i <= 6; i++)
		{
			RankDisplay rank = Obj<RankDisplay>("RankDisplay" + i, levelSelect, typeof(MeshRenderer));
			rank.pupil = Mat("Pupil"); rank.fighter = Mat("Fighter"); rank.master = Mat("Master");
		}
		button("Home", levelSelect);

		// The chosen level: its numbers, world name, prize and rank.
		pre.expEarned = Numbers<PreGameNumbers>("ExpEarned", preGame).gameObject;
		pre.maxExp = Numbers<PreGameNumbers>("MaxExp", preGame).gameObject;
		pre.highScore = Numbers<PreGameNumbers>("HighScore", preGame).gameObject;
		WorldName worldName = Obj<WorldName>("WorldName", preGame, typeof(MeshRenderer));
		worldName.bamboo = tags.bamboo; worldName.dojo = tags.dojo; worldName.midnight = tags.midnight; worldName.cave = tags.cave; worldName.volcano = tags.volcano;
		LevelPrize prize = Numbers<LevelPrize>("LevelPrize", preGame);
		prize.world1Prize = new[] { 100, 120, 140, 160, 180, 400 };
		prize.world2Prize = new[] { 200, 220, 240, 260, 280 };
		prize.world3Prize = new[] { 300, 320, 340, 360, 380, 800 };
		prize.world4Prize = new[] { 400, 420, 440, 460, 480 };
		prize.world5Prize = new[] { 500, 520, 540, 560, 580, 1200 };
		Ranking ranking = Obj<Ranking>("Rank", preGame, typeof(MeshRenderer));
		ranking.ninja = Mat("Ninja"); ranking.expert = Mat("Expert"); ranking.master = Mat("Master"); ranking.dead = Mat("Dead");
		ranking.preGameCamera = preGame.GetComponent<Camera>();
		button("Play", preGame);
		button("LevelSelect", preGame);
		button("MyKittyPre", preGame);

		button("LastComic", comic);
		button("NextComic", comic);
		button("SkipComic", comic);

		// Options: sound and music switches, the control type switch pair and its dialog.
		foreach (string name in new[] { "SoundButton", "MusicButton" })
			Obj<SoundSwitch>(name, options, typeof(MeshRenderer), typeof(BoxCollider)).cameraController = control;
		button("ControlSelect", options);
		button("Home", options);
		ControlTypeSwitch swype = Obj<ControlTypeSwitch>("SwypeSwitch", controlType, typeof(MeshRenderer), typeof(BoxCollider));
		ControlTypeSwitch buttons = Obj<ControlTypeSwitch>("ButtonSwitch", controlType, typeof(MeshRenderer), typeof(BoxCollider));
		swype.type = ControlTypeSwitch.SwitchType.Swype; swype.other = buttons.gameObject; swype.myCamera = controlType.GetComponent<Camera>();
		buttons.type = ControlTypeSwitch.SwitchType.Button; buttons.other = swype.gameObject; buttons.myCamera = swype.myCamera;
		button("Options", controlType);
		foreach (string name in new[] { "ControlSwype", "ControlButton" })
		{
			ControlButton choice = Obj<ControlButton>(name, controlCamera.transform, typeof(MeshRenderer), typeof(BoxCollider));
			choice.pressed = press; choice.released = up; choice.cameraControl = control; choice.myCamera = controlCamera;
		}

		// Endless and the bosses: their stored numbers are drawn when the screen comes up.
		PreEndless endless = preEndless.gameObject.AddComponent<PreEndless>();
		endless.topScore = Numbers<EndlessPostScreenNumbers>("TopScore", preEndless).gameObject;
		endless.credits = Numbers<EndlessPostScreenNumbers>("Credits", preEndless).gameObject;
		endless.experience = Numbers<EndlessPostScreenNumbers>("Experience", preEndless).gameObject;
		button("PlayEndless", preEndless);
		button("BackEndless", preEndless);
		button("MyKittyPreEndless", preEndless);
		string[] bossKitty = { "MyKittyPreFox", "MyKittyPreToad", null };
		for (int i = 0; i < 3; i++)
		{
			BossPre boss = bossPre[i].gameObject.AddComponent<BossPre>();
			boss.credits = Numbers<EndlessPostScreenNumbers>("Credits", bossPre[i]).gameObject;
			boss.highScore = Numbers<PreGameNumbers>("HighScore", bossPre[i]).gameObject;
			button("Play", bossPre[i]);
			button("LevelSelect", bossPre[i]);
			if (bossKitty[i] != null) button(bossKitty[i], bossPre[i]);
		}
		button("Home", endGame);
		button("BuyGame", buyGameCamera.transform);
		ShopObjects.Build();
	}

	static void Previews()
	{
		WeaponsSwitch weapons = new GameObject("WeaponsRig", typeof(WeaponsSwitch)).GetComponent<WeaponsSwitch>();
		weapons.clawWeapons = Parts("RigClaw", weapons.transform, 6);
		weapons.twinWeapons = Parts("RigTwin", weapons.transform, 6);
		weapons.staffWeapons = Parts("RigStaff", weapons.transform, 3);
		weapons.swordWeapons = new GameObject[0];
		weapons.armPieces = Parts("RigArm", weapons.transform, 6);
		ArmorButtons armor = new GameObject("ArmorRig", typeof(ArmorButtons)).GetComponent<ArmorButtons>();
		armor.DragonArmor = Parts("Dragon", armor.transform, 13);
		armor.DarkArmor = Parts("Dark", armor.transform, 9);
		armor.SamuraiArmor = Parts("Samurai", armor.transform, 12);
		armor.clawWeapons = Parts("RigArmorClaw", armor.transform, 6);
		armor.camPivot = Obj("CamPivot", armor.transform);
		BossAnimTests fox = new GameObject("FoxRig", typeof(BossAnimTests)).GetComponent<BossAnimTests>();
		fox.Fox = Obj("Fox", fox.transform, typeof(MeshRenderer));
		Clips(fox.Fox, 1.5f, "J_FoxRide1", "J_AttackBump1", "J_AttackDig1", "J_FoxHit1");
		fox.Rat1 = Obj("Rat1", fox.transform, typeof(MeshRenderer));
		fox.Rat2 = Obj("Rat2", fox.transform, typeof(MeshRenderer));
	}
}
