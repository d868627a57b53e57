/*
 * Drives one menu or in-game button, whose behaviour is chosen by its GameObject name when the
 * press is released. Hover, press and exit swap the material on the `button` renderer, and these
 * swaps are skipped while `locked` is set. Actions move between screens through
 * CameraControl.Select, write progress into the shared Settings object (world, level, environment,
 * map, camera), start levels and load scenes. LockCheck compares a level index built from the
 * current map and the button's name with the database's highest unlocked level. Update finishes a
 * started level load once a "Main Camera" exists, handles touch by raycasting, and lets shop
 * buttons take the destination name stored in DataTransfer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour {
	
	/// <summary>
	/// Materials assigned to the `button` renderer for the hover, normal and pressed states;
	/// mouseExit is also the unlocked look set by LockCheck.
	/// </summary>
	public Material mouseOver, mouseExit, mousePress;
	/// <summary>
	/// mouseClicked stays true between press and release so OnMouseOver does not cover the pressed
	/// material; levelLoad marks a started level load that Update completes once.
	/// </summary>
	private bool mouseClicked, levelLoad;

	public GameObject button, player, targetBackButton;
	public CameraControl camera;
	public ComicScreen comic;
	public PreGame preScreen;
	public Settings levelSettings;
	public LevelTags levelTag;
	/// <summary>
	/// locked is set by LockCheck and makes every mouse handler return early; isWorking only blocks
	/// press and release, not hover or exit.
	/// </summary>
	public bool locked, isWorking = true;
	public Material levelLocked;
	private DatabaseUsage Database;
	private DataTransfer dataTransfer;

	/// <summary>
	/// Found by name in Start; while it is enabled, touch rays are cast from it instead of the
	/// current CameraControl camera.
	/// </summary>
	private Camera pauseCamera;
	public Camera buyGameCamera;
	/// <summary>
	/// Counts taps on the Next button while the owned-content check fails: the first tap shows the
	/// blocking planes and later taps go home. Nothing in this class resets it.
	/// </summary>
	private int touchCount;
	public Story story;
	public Camera controlCamera;

	/// <summary>
	/// levelSettings must be assigned before LockCheck, because LockCheck reads currentMap to work
	/// out which level a level button stands for.
	/// </summary>
	void Start() {
		levelSettings = (Settings)FindObjectOfType(typeof(Settings));
		Database = GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage> ();
		LockCheck();
		dataTransfer = GameObject.Find("DataTransfer").GetComponent<DataTransfer>();
		if(GameObject.Find("PauseCamera") != null) {
			pauseCamera = GameObject.Find("PauseCamera").GetComponent<Camera>();
		}
	}

	/// <summary>
	/// OnEnable can run before Start, so Settings may still be unassigned here; the AudioSource is
	/// muted whenever soundsPlay is false.
	/// </summary>
	void OnEnable() {
		if (levelSettings == null) {
			levelSettings = (Settings)FindObjectOfType(typeof(Settings));
		}
		if (levelSettings != null && GetComponent<AudioSource>() != null) {
			GetComponent<AudioSource>().mute = !levelSettings.soundsPlay;
		}
	}

	/// <summary>
	/// Restores the normal material; Update also calls this for touches that end on this button or
	/// hit another collider.
	/// </summary>
	void OnMouseExit() {
		if (locked == true) {
			return;
		}
		button.GetComponent<Renderer>().material = mouseExit;
	}

	/// <summary>
	/// Shows the pressed material and sets mouseClicked so OnMouseOver leaves that material in
	/// place until release.
	/// </summary>
	void OnMouseDown() {
		if (locked == true) {
			return;
		}
		if (!isWorking) {
			return;
		}
		button.GetComponent<Renderer>().material = mousePress;
	
		mouseClicked = true;
	}

	/// <summary>
	/// Every accepted release first enables in-app purchases and reapplies the sound volume, then
	/// runs the branch whose name matches this GameObject. Any name not listed falls through to the
	/// final branch, which uses the name itself as a camera name.
	/// </summary>
	void OnMouseUp() {	
		if (locked == true) {
			return;
		}
		if (!isWorking) {
			return;
		}
		Database.EnableInAppPurchases();
		levelSettings.SetSoundVolume();
		mouseClicked = false;
		if (this.name == "LastComic") {
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			comic.PrevComic();
		}

		else if (this.name == "NextComic") {
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			// On the last page the counter is set back to 0 instead of turning the page, so the
			// next viewing starts from the first page.
			if(comic.count == comic.comic.Length - 1) {
				camera.Select("PreGame");
				comic.count = 0;
			}
			else {
				comic.NextComic();
			}
		}

		else if (this.name == "SkipComic") {
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select("PreGame");
		}

		else if (this.name == "Play") {
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select("Loading");
			levelSettings.currentWorld = preScreen.worldToPlay;
			preScreen.PlayLevel();
			levelLoad = true;
			if(GameObject.FindGameObjectWithTag("Player") != null) {
				Destroy(GameObject.FindGameObjectWithTag("Player"));
			}
			Instantiate(player);
			GameObject.Find("KilledEnemies").GetComponent<EnemiesKilled>().ClearValues();
		}

		else if(this.name == "Replay") {
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			if(levelSettings.currentWorld != null) {
				if(GameObject.Find("PauseCamera") != null) {
					GameObject.Find("PauseCamera").GetComponent<Camera>().enabled = false;
				}
				camera.Select("Loading");
				SceneManager.LoadScene(levelSettings.currentWorld);
				levelLoad = true;
				if(GameObject.FindGameObjectWithTag("Player") != null) {
					Destroy(GameObject.FindGameObjectWithTag("Player"));
				}
				Instantiate(player);
				GameObject.Find("KilledEnemies").GetComponent<EnemiesKilled>().ClearValues();
			}
		}
		else if (this.name == "MainMenu" || this.name == "Home") {
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			Time.timeScale = 1.0f;
			camera.Select("Home");
			levelSettings.currentCamera = "Home";
			levelSettings.ReturnToLock();
		}
	

		
		else if (this.name == "ShopTutorialHome") {
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			Time.timeScale = 1.0f;
			camera.Select("Home");
			levelSettings.currentCamera = "Home";
			levelSettings.ReturnToLock();
			Database.SeeShopTutorial();
		}
		else if (this.name == "ForcedHome") {
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			SceneManager.LoadScene("MenuScreen");
			camera.Select("Home");
			Time.timeScale = 1.0f;
			levelSettings.currentCamera = "Home";
			levelSettings.ReturnToLock();
			Destroy(transform.root.gameObject);
		}
		else if (this.name == "LevelSelection") {
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			Time.timeScale = 1.0f;
			camera.Select("LevelSelect");
			levelSettings.currentCamera = "LevelSelect";
			GameObject.Find("Level1").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level2").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level3").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level4").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level5").GetComponent<Buttons>().LockCheck();
			if(GameObject.Find("BossButton") != null) {
				GameObject.Find("BossButton").GetComponent<Buttons>().LockCheck();
			}
			if(GameObject.Find("Boss1Button") != null) {
				GameObject.Find("Boss1Button").GetComponent<Buttons>().LockCheck();
			}
			if(GameObject.Find("Boss2Button") != null) {
				GameObject.Find("Boss2Button").GetComponent<Buttons>().LockCheck();
			}
			GameObject.Find("RankDisplay1").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay2").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay3").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay4").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay5").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay6").GetComponent<RankDisplay>().RankCheck();
		}
		else if (this.name == "ForcedLevelSelection") {
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			if (SceneManager.GetActiveScene().name != "MenuScreen") {
				SceneManager.LoadScene("MenuScreen");
			}
			Time.timeScale = 1.0f;
			if (transform.parent.name == "PostGameLast") {
				if(levelSettings.currentWorld == "2_dojo modules" && levelSettings.currentLevel == 5) {
					levelSettings.currentMap = "Midnight";
				}
				if(levelSettings.currentWorld == "4_cave modules" && levelSettings.currentLevel == 5) {
					levelSettings.currentMap = "Volcano";
				}
			}
			if (transform.parent.name == "Boss 1 Postgame") {
				levelSettings.currentMap = "Dojo";
			}
			if (transform.parent.name == "Boss 2 PostGame") {
				levelSettings.currentMap = "Cave";
			}
			camera.Select("LevelSelect");
			levelSettings.currentCamera = "LevelSelect";
			GameObject.Find("Level1").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level2").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level3").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level4").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level5").GetComponent<Buttons>().LockCheck();
			if(GameObject.Find("BossButton") != null) {
				GameObject.Find("BossButton").GetComponent<Buttons>().LockCheck();
			}
			if(GameObject.Find("Boss1Button") != null) {
				GameObject.Find("Boss1Button").GetComponent<Buttons>().LockCheck();
			}
			if(GameObject.Find("Boss2Button") != null) {
				GameObject.Find("Boss2Button").GetComponent<Buttons>().LockCheck();
			}
			GameObject.Find("RankDisplay1").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay2").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay3").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay4").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay5").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay6").GetComponent<RankDisplay>().RankCheck();
			// GetActiveScene still reports the old scene in this frame, so the root is destroyed
			// only when the button did not come from the menu scene.
			if (SceneManager.GetActiveScene().name != "MenuScreen") {
				Destroy(transform.root.gameObject);
			}
		}
		else if (this.name == "LevelSelect") {
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select(this.name);
			Time.timeScale = 1.0f;
			GameObject.Find("Level1").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level2").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level3").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level4").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level5").GetComponent<Buttons>().LockCheck();
			if(GameObject.Find("BossButton") != null) {
				GameObject.Find("BossButton").GetComponent<Buttons>().LockCheck();
			}
			if(GameObject.Find("Boss1Button") != null) {
				GameObject.Find("Boss1Button").GetComponent<Buttons>().LockCheck();
			}
			if(GameObject.Find("Boss2Button") != null) {
				GameObject.Find("Boss2Button").GetComponent<Buttons>().LockCheck();
			}
			GameObject.Find("RankDisplay1").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay2").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay3").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay4").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay5").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay6").GetComponent<RankDisplay>().RankCheck();
			
			if (Database.HasSelectedControl() == false) {
				controlCamera.enabled = true;
			}
		}
		else if (this.name == "Next") {
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			levelSettings.ReturnToLock();
			// The tutorial goes back to the menu's level select. No return follows, so the level
			// checks below still run in the same call.
			if (SceneManager.GetActiveScene().name == "1_bamboo tutorial") {
				SceneManager.LoadScene("MenuScreen");
				Time.timeScale = 1.0f;
				camera.Select("LevelSelect");
				levelSettings.currentCamera = "LevelSelect";
				Destroy(transform.root.gameObject);
			}
			// Example: world "2_dojo modules" at level 3 becomes level 4 with environment 2 and
			// the PreGame camera. A world not listed in the switch only gets the level increment.
			if (levelSettings.currentLevel < 5) {
				levelSettings.randomized = true;
				levelSettings.currentLevel++;
				switch (levelSettings.currentWorld) {
					case "1_bamboo modules":
						preScreen.worldToPlay = "1_bamboo modules";
						levelSettings.currentEnv = 1;
						camera.Select("PreGame");
					break;
					case "2_dojo modules":
						preScreen.worldToPlay = "2_dojo modules";
						levelSettings.currentEnv = 2;
						camera.Select("PreGame");
					break;
					case "3_midnight modules":
						preScreen.worldToPlay = "3_midnight modules";
						levelSettings.currentEnv = 3;
						camera.Select("PreGame");
					break;
					case "4_cave modules":
						preScreen.worldToPlay = "4_cave modules";
						levelSettings.currentEnv = 4;
						camera.Select("PreGame");
					break;
					case "5_volcano modules":
						preScreen.worldToPlay = "5_volcano modules";
						levelSettings.currentEnv = 5;
						camera.Select("PreGame");
						break;
				}
				// Keeps the pre-game screen's level in step with the incremented Settings level.
				preScreen.levelToPlay = levelSettings.currentLevel;

			}

			else if (levelSettings.currentLevel == 5) {
				// Bamboo level 5 leads to the first boss: world Boss1Scene, level 6, and the
				// Boss1Pre camera.
				if (levelSettings.currentWorld == "1_bamboo modules") {
					preScreen.worldToPlay = "Boss1Scene";
					levelSettings.currentEnv = 1;
					levelSettings.currentLevel = 6;
					preScreen.levelToPlay = 6;
					levelSettings.currentWorld = preScreen.worldToPlay;
					levelSettings.currentMap = "Bamboo";
					camera.Select("Boss1Pre");
				
				}
				else if (levelSettings.currentWorld == "2_dojo modules") {
					// The next world opens only when IOwnGame is above 2. Otherwise the first tap
					// calls Show on every BlockingPlane's CreditsPlane, and any later tap returns
					// home.
					if (GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IOwnGame > 2) {
						preScreen.worldToPlay = "3_midnight modules";
						levelSettings.currentEnv = 3;
						levelSettings.currentLevel = 1;
						preScreen.levelToPlay = 1;
						levelSettings.currentWorld = preScreen.worldToPlay;
						levelSettings.currentMap = "Midnight";
						camera.Select("PreGame");
					}
					else { if (touchCount == 0) { foreach (GameObject plane in GameObject.FindGameObjectsWithTag("BlockingPlane")) { plane.GetComponent<CreditsPlane>().Show(); } touchCount++; } 
						else  {Time.timeScale = 1.0f; camera.Select("Home");
							levelSettings.currentCamera = "Home";
							levelSettings.ReturnToLock(); } }
				}
				else if (levelSettings.currentWorld == "3_midnight modules") {
					preScreen.worldToPlay = "Boss2Scene";
					levelSettings.currentEnv = 3;
					levelSettings.currentLevel = 6;
					preScreen.levelToPlay = 6;
					levelSettings.currentWorld = preScreen.worldToPlay;
					levelSettings.currentMap = "Midnight";
					camera.Select("Boss2Pre");
				}
				else if (levelSettings.currentWorld == "4_cave modules") {
					// Same gate as the dojo case, but volcano requires IOwnGame above 3.
					if (GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IOwnGame > 3) {
						preScreen.worldToPlay = "5_volcano modules";
						levelSettings.currentEnv = 5;
						levelSettings.currentLevel = 1;
						preScreen.levelToPlay = 1;
						levelSettings.currentWorld = preScreen.worldToPlay;
						levelSettings.currentMap = "Volcano";
						camera.Select("PreGame");
					}
					else { if (touchCount == 0) { foreach (GameObject plane in GameObject.FindGameObjectsWithTag("BlockingPlane")) { plane.GetComponent<CreditsPlane>().Show(); } touchCount++; } 
						else  {Time.timeScale = 1.0f; camera.Select("Home");
							levelSettings.currentCamera = "Home";
							levelSettings.ReturnToLock(); } }
				}
				else if (levelSettings.currentWorld == "5_volcano modules") {
					// After volcano level 5 no further level is set up; only the end-game camera
					// is shown.
					camera.Select("EndGame");
				}
			}
			else if (levelSettings.currentLevel == 6) {
				// Beating the first boss opens the dojo at level 1 when IOwnGame is above 0, using
				// the same blocking-plane fallback.
				if (levelSettings.currentWorld == "Boss1Scene") {
					if (GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IOwnGame > 0) {
						preScreen.worldToPlay = "2_dojo modules";
						levelSettings.currentEnv = 2;
						levelSettings.currentLevel = 1;
						preScreen.levelToPlay = 1;
						levelSettings.currentMap = "Dojo";
						levelSettings.currentWorld = preScreen.worldToPlay;
						camera.Select("PreGame");
					}	else { if (touchCount == 0) { foreach (GameObject plane in GameObject.FindGameObjectsWithTag("BlockingPlane")) { plane.GetComponent<CreditsPlane>().Show(); } touchCount++; } 
						else  {Time.timeScale = 1.0f; camera.Select("Home");
							levelSettings.currentCamera = "Home";
							levelSettings.ReturnToLock(); } }
				}
				// This is a separate if, but the Boss1Scene branch has already rewritten
				// currentWorld, so both bosses never match in one call.
				if (levelSettings.currentWorld == "Boss2Scene") {
					if (GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IOwnGame > 2) {
						preScreen.worldToPlay = "4_cave modules";
						levelSettings.currentEnv = 4;
						levelSettings.currentLevel = 1;
						preScreen.levelToPlay = 1;
						levelSettings.currentMap = "Cave";
						levelSettings.currentWorld = preScreen.worldToPlay;
						camera.Select("PreGame");
					}	else { if (touchCount == 0) { foreach (GameObject plane in GameObject.FindGameObjectsWithTag("BlockingPlane")) { plane.GetComponent<CreditsPlane>().Show(); } touchCount++; } 
						else  {Time.timeScale = 1.0f; camera.Select("Home");
							levelSettings.currentCamera = "Home";
							levelSettings.ReturnToLock(); } }
				}
			}
		}

		else if (this.name == "TutorialSwype") {
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().SetSwypeControl(true);
			levelSettings.randomized = true;
			levelSettings.currentLevel = 1;
			levelSettings.currentEnv = 0;
			camera.Select("Loading");
			preScreen.levelToPlay = 1;
			preScreen.worldToPlay = "1_bamboo tutorial";
			if (gameObject.GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			levelSettings.currentWorld = preScreen.worldToPlay;
			preScreen.PlayLevel ();
			levelLoad = true;
			if (GameObject.FindGameObjectWithTag ("Player") != null) {
				Destroy (GameObject.FindGameObjectWithTag ("Player"));
			}
			Instantiate (player);
		}
		else if (this.name == "TutorialButton") {
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().SetSwypeControl(false);
			levelSettings.randomized = true;
			levelSettings.currentLevel = 1;
			levelSettings.currentEnv = 0;
			camera.Select("Loading");
			preScreen.levelToPlay = 1;
			preScreen.worldToPlay = "1_bamboo tutorial";
			if (gameObject.GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			levelSettings.currentWorld = preScreen.worldToPlay;
			preScreen.PlayLevel ();
			levelLoad = true;
			if (GameObject.FindGameObjectWithTag ("Player") != null) {
				Destroy (GameObject.FindGameObjectWithTag ("Player"));
			}
			Instantiate (player);
		}
		else if (this.name == "ControlSelect") {
			camera.Select("Control");
		}
		else if (this.name == "Infinite") {
			// Opens the control chooser first if none has been selected. The sound plays only when
			// the AudioSource has a clip.
			if (Database.HasSelectedControl() == false) {
				controlCamera.enabled = true;
			}
			camera.Select("PreGameEndless");
			if(GetComponent<AudioSource>().clip != null) {
				PlayAudio();
			}
		}
		else if (this.name == "BuyGame") {
			Database.BuyGame();
		}
		else if (this.name == "PlayEndless" || this.name == "ReplayEndless") {
			// Endless play always uses the "Dojo Endless" world at level 1, on both first play and
			// replay.
			camera.Select("Loading");
			levelSettings.currentWorld = "Dojo Endless";
			levelSettings.currentLevel = 1;
			preScreen.worldToPlay = "Dojo Endless";
			preScreen.PlayLevel ();
			levelLoad = true;
			if (GameObject.FindGameObjectWithTag ("Player") != null) {
				Destroy (GameObject.FindGameObjectWithTag ("Player"));
			}
			Instantiate (player);
			GameObject.Find("KilledEnemies").GetComponent<EnemiesKilled>().ClearValues();
		}
		else if (this.name == "BackEndless") {
			camera.Select("PlayMenu");
		}
		else if (this.name == "NextLevel1") {
			// Sets up bamboo level 1 but opens the comic first; the comic's last page or its skip
			// button then selects PreGame.
			levelSettings.randomized = true;
			levelSettings.currentLevel = 1;
			camera.Select("Comic");
			preScreen.worldToPlay = "1_bamboo modules";
			levelSettings.currentEnv = 1;
			preScreen.levelToPlay = 1;
			GameObject.Find("LevelPrize").GetComponent<LevelPrize>().ShowPrize();
		}
		else if (this.name == "Resume") {
			// Unpauses: restores the time scale, hides the pause camera and resumes sounds on the
			// player, the fox boss and each enemy. Enemies are matched by tag and exact name, so
			// objects with other names are left silent.
			Time.timeScale = 1.0f;
			if (GameObject.Find("PauseCamera") != null) {
				GameObject.Find("PauseCamera").GetComponent<Camera>().enabled = false;
			}
			if(GameObject.FindGameObjectWithTag("Player") != null) {
				GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().ResumeSound();
			}
			FoxBoss fox = FindObjectOfType(typeof(FoxBoss)) as FoxBoss;
			if(fox != null) {
				fox.ResumeMovementSound();
			}

			foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("EnemyMove")) {
				if(enemy.name == "EnemyChameleon") {
					enemy.GetComponent<ChameleonEnemy>().ResumeSound();
				}
				if(enemy.name == "EnemyBird") {
					enemy.GetComponent<BirdEnemy>().ResumeSound();
				}
				if(enemy.name == "EnemyPig") {
					enemy.GetComponent<PigEnemy>().ResumeSound();
				}
				if(enemy.name == "EnemyRat") {
					enemy.GetComponent<RatEnemy>().ResumeSound();
				}
			}

			foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("EnemyStand")) {
				if(enemy.name == "StandChameleon") {
					enemy.GetComponent<ChameleonEnemy>().ResumeSound();
				}
				if(enemy.name == "StandBird") {
					enemy.GetComponent<BirdEnemy>().ResumeSound();
				}
				if(enemy.name == "StandPig") {
					enemy.GetComponent<PigEnemy>().ResumeSound();
				}
				if(enemy.name == "StandRat") {
					enemy.GetComponent<RatEnemy>().ResumeSound();
				}
			}

		}

		else if (this.name == "MyKitty") { 
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select("MyKitty");
			dataTransfer.stashNextButtonName = "Home";
			Time.timeScale = 1.0f;
		}

		else if (this.name == "MyKittyPre") { 
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select("MyKitty");
			dataTransfer.stashNextButtonName = "BackPre";
			Time.timeScale = 1.0f;
		}

		else if (this.name == "MyKittyPreEndless") { 
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select("MyKitty");
			dataTransfer.stashNextButtonName = "BackPreEndless";
			Time.timeScale = 1.0f;
		}

		else if (this.name == "MyKittyPreFox") { 
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select("MyKitty");
			dataTransfer.stashNextButtonName = "BackPreFox";
			Time.timeScale = 1.0f;
		}

		else if (this.name == "MyKittyPreToad") { 
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select("MyKitty");
			dataTransfer.stashNextButtonName = "BackPreToad";
			Time.timeScale = 1.0f;
		}

		else if (this.name == "MyKittyPostGame") { 
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select("MyKitty");
			levelSettings.currentCamera = "MyKitty";
			levelSettings.ReturnToLock();
			// targetBackButton is renamed at once as well, so Next works even before Update copies
			// the stashed name.
			targetBackButton.name = "Next";
			dataTransfer.stashNextButtonName = "Next";
			Time.timeScale = 1.0f;
		}
		else if (this.name == "MyKittyPostGameLast") { 
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			// Outside the volcano scene this opens the shop with LevelSelection as its back
			// action. In the volcano scene it shows story part 5 and goes straight to a refreshed
			// level select.
			if (SceneManager.GetActiveScene().name != "5_volcano modules") {
				camera.Select("MyKitty");
				levelSettings.currentCamera = "MyKitty";
				levelSettings.ReturnToLock();
				targetBackButton.name = "LevelSelection";
				dataTransfer.stashNextButtonName = "LevelSelection";
			}
			else { story.Show(5);
				camera.Select("LevelSelect");
				levelSettings.currentCamera = "LevelSelect";
				GameObject.Find("Level1").GetComponent<Buttons>().LockCheck();
				GameObject.Find("Level2").GetComponent<Buttons>().LockCheck();
				GameObject.Find("Level3").GetComponent<Buttons>().LockCheck();
				GameObject.Find("Level4").GetComponent<Buttons>().LockCheck();
				GameObject.Find("Level5").GetComponent<Buttons>().LockCheck();
				if(GameObject.Find("BossButton") != null) {
					GameObject.Find("BossButton").GetComponent<Buttons>().LockCheck();
				}
				if(GameObject.Find("Boss1Button") != null) {
					GameObject.Find("Boss1Button").GetComponent<Buttons>().LockCheck();
				}
				if(GameObject.Find("Boss2Button") != null) {
					GameObject.Find("Boss2Button").GetComponent<Buttons>().LockCheck();
				}
				GameObject.Find("RankDisplay1").GetComponent<RankDisplay>().RankCheck();
				GameObject.Find("RankDisplay2").GetComponent<RankDisplay>().RankCheck();
				GameObject.Find("RankDisplay3").GetComponent<RankDisplay>().RankCheck();
				GameObject.Find("RankDisplay4").GetComponent<RankDisplay>().RankCheck();
				GameObject.Find("RankDisplay5").GetComponent<RankDisplay>().RankCheck();
				GameObject.Find("RankDisplay6").GetComponent<RankDisplay>().RankCheck();
			}
			// In both cases the level's "Main Camera" is destroyed.
			if(GameObject.Find("Main Camera") != null) {
				Destroy(GameObject.Find("Main Camera"));
			}
			Time.timeScale = 1.0f;
		}
		else if (this.name == "BackPre") { 
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select("PreGame");
			levelSettings.ReturnToLock();
		}

		else if (this.name == "BackPreEndless") { 
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select("PreGameEndless");
			levelSettings.ReturnToLock();
		}

		else if (this.name == "BackPreFox") { 
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select("Boss1Pre");
			levelSettings.ReturnToLock();
		}

		else if (this.name == "BackPreToad") { 
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select("Boss2Pre");
			levelSettings.ReturnToLock();
		}

		else if (this.name == "Facebook") {
			// These four share buttons hand the level or endless result to the matching
			// DatabaseUsage post method.
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().PostLevelBeat();
		}

		else if (this.name == "FacebookEndless") {
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().PostEndlessBeat();
		}

		else if (this.name == "Twitter") {
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().PostLevelBeatTwitter();
		}

		else if (this.name == "TwitterEndless") {
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().PostEndlessBeatTwitter();
		}

		else if (this.name == "GameCenter") {
			//DO NOTHING
		}	

		else { 
			if(GetComponent<AudioSource>() != null) {
				PlayAudio();
			}
			camera.Select(this.name);
			Time.timeScale = 1.0f;
		}

	}

	void OnMouseOver() {
		if (locked == true) {
			return;
		}
		// Hover does not replace the pressed material while a press is in progress.
		if (mouseClicked == false) {	
			button.GetComponent<Renderer>().material = mouseOver;
		}
	}

	void Update() {		
		// Completes a load started by Play, Replay, the tutorial or endless play. Once loading
		// ends and the level's Main Camera exists, that camera and its AudioListener go to
		// CameraControl. Clearing levelLoad makes this run once per load.
		if (Application.isLoadingLevel == false && levelLoad == true && GameObject.Find("Main Camera")) {
			camera.gameCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
			camera.audio_gameCamera = camera.gameCamera.GetComponent("AudioListener") as AudioListener;
			camera.Select("GameCamera");
			levelLoad = false; 
			Time.timeScale = 1.0f;
		}

		if (Input.touchCount > 0) {
			if(camera == null) {
				return;
			}
			if(camera.GetCurrentCamera() == null) {
				return;
			}
			// Touch uses the first touch only; the ray comes from the pause camera whenever it is
			// enabled.
			Ray ray = camera.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
			if(pauseCamera != null && pauseCamera.enabled == true) {
				ray = pauseCamera.ScreenPointToRay(Input.GetTouch(0).position);
			}
			RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction * 10, out hit)) {
				// A touch ending on this button, or a ray that hits a different collider, restores
				// the normal material; this block never triggers an action.
				if (hit.transform == transform) {
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
					}
					else if (Input.GetTouch(0).phase == TouchPhase.Ended) {
						OnMouseExit();
					}
				}
				else {
					OnMouseExit();
				}
			}
		}

		// Shop buttons take their name from DataTransfer every frame, so their action follows the
		// last MyKitty button used. transform.parent must be set for every button, since this
		// check reads it.
		if (transform.parent.name == "Shop"  || transform.parent.name == "TutorialShop") {
			if (dataTransfer == null) {
				dataTransfer = GameObject.Find("DataTransfer").GetComponent<DataTransfer>();
			}
			name = dataTransfer.stashNextButtonName;
		}
	}

	/// <summary>
	/// The level index is a per-map base plus an offset. Bases are Bamboo 0, Dojo 6, Midnight 11,
	/// Cave 17 and Volcano 22, and an unknown map uses 0. Level2–Level5 add 1–4 and boss buttons
	/// add 5. Example: Dojo Level3 gives 8, which is unlocked when 8 ≤ GetMaxLevelUnlocked().
	/// Buttons with other names are left unchanged.
	/// </summary>
	public void LockCheck() {
		if (name == "Level1" || name == "Level2" || name == "Level3" || name == "Level4" || name == "Level5"
		    || name == "Boss1Button" || name == "Boss2Button" || name == "BossButton" || name == "Boss3Button") { //Major lock level check
			int levelToCheck = 0;
			if (levelSettings.currentMap == "Bamboo") {
				levelToCheck = 0;
			}
			if (levelSettings.currentMap == "Dojo") {
				levelToCheck = 6;
			}
			if (levelSettings.currentMap == "Midnight") {
				levelToCheck = 11;
			}
			if (levelSettings.currentMap == "Cave") {
				levelToCheck = 17;
			}
			if (levelSettings.currentMap == "Volcano") {
				levelToCheck = 22;
			}
			if (name == "Level2") {
				levelToCheck = levelToCheck + 1;
			}
			if (name == "Level3") {
				levelToCheck = levelToCheck + 2;
			}
			if (name == "Level4") {
				levelToCheck = levelToCheck + 3;
			}
			if (name == "Level5") {
				levelToCheck = levelToCheck + 4;
			}
			if (name == "Boss1Button" || name == "Boss2Button" || name == "BossButton" || name == "Boss3Button") {
				levelToCheck = levelToCheck + 5;
			}
			if (levelToCheck <= GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().GetMaxLevelUnlocked()) {
				locked = false;
				button.GetComponent<Renderer>().material = mouseExit;
				button.GetComponent<Renderer>().material = mouseExit;
			}
			else {
				locked = true;
				button.GetComponent<Renderer>().material = levelLocked;
			}
		}
	}

	/// <summary>
	/// Plays every AudioSource on this object, not just the first.
	/// </summary>
	private void PlayAudio() {
		foreach (AudioSource a in GetComponents<AudioSource>())
		{
			a.Play();
		}
	}
}
