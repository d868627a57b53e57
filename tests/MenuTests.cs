/*
 * Drives the menu scene from a fresh start through a test host. Each test taps named objects, lets
 * frames run, then checks three things: which camera CameraControl reports as current, the
 * material names and enabled flags on renderers, and settings kept in PlayerPrefs. Saved progress
 * is written to PlayerPrefs before Restart so the scene reads it on load. Tap always runs half a
 * second after the press, so screen changes and material swaps are done before the asserts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// From the start: the menu, its screens, the map, the options, the
/// player's name and the preview rigs; then the faults mended on the way.
/// </summary>
public class MenuTests : GameTest
{
	/// <summary>A tap and half a second of frames, as the start runs a typed line.</summary>
	static void Tap(string name) { Host.Tap(name); Host.Run(0.5f); }
	/// <summary>
	/// Screens are told apart only by the name of the current camera, so every screen assertion
	/// compares camera names.
	/// </summary>
	static string Screen() { return Find<CameraControl>("CameraControls").GetCurrentCamera().name; }
	static Renderer R(string name) { return Find<Renderer>(name); }
	static Settings Settings() { return Find<Settings>("Settings"); }
	/// <summary>The digit tiles under a display, lowest digit first.</summary>
	static string Digits(string path) { return string.Concat(GameObject.Find("Menu/" + path).transform.Cast<Transform>().Select(t => t.GetComponent<Renderer>().material.name.Last())); }

	[Fact]
	public void StartComesUpOnHomeWithTheSavedMusicAndTheTitle()
	{
		// MusicPlay 0 is stored before Restart so the start reads it. The music comes up muted,
		// yet after four seconds the source must still be playing under the mute.
		PlayerPrefs.SetInt("MusicPlay", 0);
		Restart();
		Assert.Equal("MenuScreen", SceneManager.GetActiveScene().name);
		Assert.Equal("HomeCamera", Screen());
		Assert.True(Find<AudioSource>("MenuMusic").mute);
		// Four seconds lets the title finish moving; its x must land on 0 to two decimal places.
		Host.Run(4);
		Assert.Equal(0, GameObject.Find("Title1").transform.position.x, 2);
		Assert.True(Find<AudioSource>("MenuMusic").isPlaying);
	}

	[Fact]
	public void ButtonsComicPagesAndStoryPicturesReachTheirScreens()
	{
		Tap("PlayMenu");
		Assert.Equal("PlayMenuCamera", Screen());
		Tap("NextLevel1");
		Assert.Equal("ComicCamera", Screen());
		Tap("NextComic");
		Assert.Equal("Comic page 1", R("ComicPage").material.name);
		Tap("LastComic");
		Assert.Equal("Comic page 0", R("ComicPage").material.name);
		Tap("SkipComic");
		Assert.Equal("PreGameCamera", Screen());
		Tap("MyKittyPre");
		Assert.Equal("KittyCamera", Screen());
		// Opening the kitty screen from the pre-game screen stashes BackPre in DataTransfer as the
		// button to show next.
		Assert.Equal("BackPre", Find<DataTransfer>("DataTransfer").stashNextButtonName);
		Tap("LevelSelect");
		Assert.Equal("LevelSelectCamera", Screen());
		Tap("Level1");
		Assert.Equal("PreGameCamera", Screen());
		// Level 1 brings up the story overlay camera. The first Story tap moves its picture to the
		// next story material, and the second turns the overlay off.
		Assert.True(Find<Camera>("StoryCamera").enabled);
		Tap("Story");
		Assert.Equal("Bamboo story 1", R("Story").material.name);
		Tap("Story");
		Assert.False(Find<Camera>("StoryCamera").enabled);
		Tap("Home");
		Assert.Equal("HomeCamera", Screen());
	}

	[Fact]
	public void MapLocksFollowTheUnlockedLevelAndRanksShow()
	{
		// With MaxLevel 7 and scores only for the first two levels, rank displays 1 and 2 show
		// Master for 1000 and Fighter for 700. Display 3, with no score, is off.
		PlayerPrefs.SetInt("MaxLevel", 7);
		PlayerPrefs.SetInt("Score0", 1000);
		PlayerPrefs.SetInt("Score1", 700);
		Restart();
		Tap("LevelSelection");
		Assert.Equal("Master", R("RankDisplay1").material.name);
		Assert.Equal("Fighter", R("RankDisplay2").material.name);
		Assert.False(R("RankDisplay3").enabled);
		// Midnight is locked at this progress, so tapping it leaves currentMap empty and only
		// swaps its highlight to the locked look.
		Tap("Midnight");
		Assert.Equal("", Settings().currentMap);
		Assert.Equal("Midnight locked", R("MidnightHighlight").material.name);
		Tap("Dojo");
		Assert.Equal("Dojo", Settings().currentMap);
		Assert.Equal("ButtonUp", R("Level1").material.name);
		Assert.Equal("LevelLocked", R("Level3").material.name);
		// Level 3 is locked in Dojo, so the tap stays on the map; the same level in Bamboo opens
		// the pre-game screen with levelToPlay 3.
		Tap("Level3");
		Assert.Equal("LevelSelectCamera", Screen());
		Tap("Bamboo");
		Tap("Level3");
		Assert.Equal("PreGameCamera", Screen());
		Assert.Equal("Bamboo", R("WorldName").material.name);
		Assert.Equal(3, Find<PreGame>("PreGameCamera").levelToPlay);
	}

	[Fact]
	public void SoundSwitchedOffOnTheMapStaysOffAfterARestart()
	{
		Tap("LevelSelection");
		Tap("Dojo");
		Assert.Equal("Dojo locked", R("DojoHighlight").material.name);
		Tap("Level1");
		Assert.Equal("PreGameCamera", Screen());
		// Sound is switched off from the pre-game screen. After Restart the setting, the hidden
		// button and the muted Play source all come back from storage.
		Tap("SoundButton");
		Restart();
		Assert.False(Settings().soundsPlay);
		Assert.False(R("SoundButton").enabled);
		Assert.True(Find<AudioSource>("Play").mute);
	}

	[Fact]
	public void MusicControlTypeAndParticleOptionsComeBack()
	{
		Tap("Options");
		Assert.Equal("OptionsCamera", Screen());
		Tap("MusicButton");
		Assert.True(Find<AudioSource>("MenuMusic").mute);
		Tap("ControlSelect");
		Assert.Equal("ControlTypeCamera", Screen());
		Tap("SwypeSwitch");
		// LowQuality is written straight to PlayerPrefs; after Restart it turns off the Sparkles
		// emission.
		PlayerPrefs.SetInt("LowQuality", 1);
		Restart();
		Assert.False(Settings().musicPlay);
		Assert.False(R("MusicButton").enabled);
		Assert.False(R("SwypeSwitch").enabled);
		Assert.True(R("ButtonSwitch").enabled);
		Assert.False(Find<ParticleSystem>("Sparkles").enableEmission);
	}

	[Fact]
	public void ControlDialogShowsUntilAControlIsChosen()
	{
		Tap("Infinite");
		Assert.Equal("PreGameEndlessCamera", Screen());
		Assert.True(Find<Camera>("ControlCamera").enabled);
		// Choosing a control closes the dialog and stores button control (GetSwypeControl false).
		// Leaving and reopening the endless screen then no longer shows the dialog.
		Tap("ControlButton");
		Assert.False(Find<Camera>("ControlCamera").enabled);
		Assert.False(Find<DatabaseUsage>("DatabaseAccess").GetSwypeControl());
		Tap("BackEndless");
		Tap("Infinite");
		Assert.False(Find<Camera>("ControlCamera").enabled);
	}

	[Fact]
	public void PlayerNameShowsInLetterTiles()
	{
		PlayerPrefs.SetString("Name", "Kit cat");
		Restart();
		// Only letter clones are read. A tile's letter is its material name past the first seven
		// characters, and a tile with its renderer off stands for a space, so "Kit cat" reads K I
		// T _ C A T.
		var tiles = Object.FindObjectsOfType<Alphabet>().Where(a => a.name == "Letter(Clone)").Select(a => a.GetComponent<Renderer>());
		Assert.Equal("K I T _ C A T", string.Join(" ", tiles.Select(r => r.enabled ? r.material.name.Substring(7) : "_")));
	}

	[Fact]
	public void PreviewRigsSwapWeaponsAndArmourAndCycleTheFoxClips()
	{
		// A separate scene; the short run lets its GUI lay out before ClickGUI finds buttons by
		// label.
		Host.LoadScene("PreviewRigs");
		Host.Run(0.1f);
		Host.ClickGUI("Twin Kama");
		Assert.True(R("RigTwin0").enabled && R("RigTwin2").enabled);
		Assert.False(R("RigTwin1").enabled || R("RigClaw0").enabled);
		Host.ClickGUI("Dragon Armor");
		Assert.True(R("Dragon12").enabled);
		Host.ClickGUI("Revert");
		Assert.False(R("Dragon12").enabled);
		// After nine seconds the fox rig must have started a clip, seen both in a log line and in
		// its Animation playing.
		Host.Run(9);
		Assert.Contains(Output, l => l.StartsWith("Play animation"));
		Assert.True(Find<Animation>("Fox").isPlaying);
	}

	[Fact]
	public void ScreensDrawTheirStoredNumbersWhenTheyComeUp()
	{
		PlayerPrefs.SetInt("MaxLevel", 6);
		PlayerPrefs.SetInt("IOwnGame", 1);
		PlayerPrefs.SetInt("Score0", 120);
		PlayerPrefs.SetInt("Score5", 960);
		PlayerPrefs.SetInt("TopScore", 305);
		PlayerPrefs.SetInt("Credits", 42);
		Restart();
		// Digits reads lowest digit first, so a Score0 of 120 shows as 021 on the high score
		// display.
		Tap("Level1");
		Assert.Equal("021", Digits("PreGameCamera/HighScore"));
		Assert.Equal("001", Digits("PreGameCamera/LevelPrize"));
		// The fox's screen, chosen after a Dojo level, shows the fox's own score.
		Tap("Dojo");
		Tap("Level1");
		Assert.Equal("002", Digits("PreGameCamera/LevelPrize"));
		Tap("Bamboo");
		Tap("BossButton");
		Assert.Equal("Boss1PreCamera", Screen());
		// Score5 of 960 shows reversed as 069 on the boss screen, credits 42 as 24, and the
		// endless top score 305 as 503.
		Assert.Equal("069", Digits("Boss1PreCamera/HighScore"));
		Assert.Equal("24", Digits("Boss1PreCamera/Credits"));
		Tap("Infinite");
		Assert.Equal("503", Digits("PreGameEndlessCamera/TopScore"));
	}

	[Fact]
	public void LastComicPageLeadsOnAndTheNextViewingStartsAtTheFirst()
	{
		// Three NextComic taps go past the last page straight to the pre-game screen, and opening
		// the comic again starts back at page 0.
		Tap("NextLevel1");
		Tap("NextComic");
		Tap("NextComic");
		Tap("NextComic");
		Assert.Equal("PreGameCamera", Screen());
		Tap("NextLevel1");
		Assert.Equal("Comic page 0", R("ComicPage").material.name);
	}
}
