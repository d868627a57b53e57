/*
 * Turns a click on a level button into the settings for the next match. OnMouseDown reads the
 * world name from the shared LevelTags object's tag and the level from this object's name, writes
 * level number, environment and module scene name into Settings and PreGame, then switches
 * CameraControl to a pre-game view. A slot is refused when IsThisLocked finds its index above
 * DatabaseUsage's highest unlocked level. Update keeps the three boss buttons visible and
 * clickable only in the world each belongs to.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour
{
    /// <summary>
    /// MapSelect writes the chosen world name into this object's tag, and every world decision in
    /// this class is read from levelTag.tag.
    /// </summary>
    public LevelTags levelTag;
    public bool clicked = false;
    /// <summary>
    /// Replaced in Start by the Settings found in the scene, so an inspector value does not
    /// survive; it becomes null if the scene has none.
    /// </summary>
    public Settings levelSettings;
    public CameraControl camera;
    public PreGame preScreen;
    /// <summary>
    /// Enabled instead of the pre-game view when Level1 of a later world is picked without enough
    /// IOwnGame.
    /// </summary>
    public Camera buyGameCamera;
    /// <summary>
    /// Only the Level1 branch shows a story entry, indexed 0 to 4 from Bamboo to Volcano.
    /// </summary>
    public Story story;
    void Start()
    {
        // Must have run before any click, because OnMouseDown uses levelSettings directly.
        levelSettings = GameObject.FindObjectOfType(typeof(Settings)) as Settings;
    }

    /// <summary>
    /// Unity sends this only to objects with an enabled Collider, which Update toggles for the boss
    /// buttons. The outer switch picks the slot by this object's name and the inner switch picks
    /// the world by levelTag.tag; names or tags not listed change nothing in the scene target.
    /// </summary>
    void OnMouseDown()
    {
        // The lock test uses the same two keys as the switches below, so a locked slot returns
        // before any setting is touched.
        if (IsThisLocked(levelTag.tag, name)) return;
        switch (gameObject.name)
        {
            case "Level1":
                // Set for every numbered level; the boss branches leave randomized at whatever
                // value it already had.
                levelSettings.randomized = true;
                levelSettings.currentLevel = 1;
                // Bamboo is open from here without ownership; each later world needs IOwnGame
                // above a rising bar: Dojo more than 0, Midnight more than 1, Cave more than 2,
                // Volcano more than 3. For example IOwnGame 2 opens Dojo and Midnight but sends
                // Cave to the buy screen.
                switch (levelTag.tag)
                {
                    case "Bamboo":
                        // worldToPlay holds the module scene name and currentEnv the matching
                        // index 1 to 5; the two must change together if a world is added.
                        preScreen.worldToPlay = "1_bamboo modules";
                        levelSettings.currentEnv = 1;
                        // The camera switch comes after the settings are written, so anything the
                        // PreGame view reads already holds the new world and level.
                        camera.Select("PreGame");
                        story.Show(0);
                        break;
                    case "Dojo":
                        // DatabaseAccess is looked up by name on each click; GameObject.Find
                        // returns null when no active object has that name.
                        if (GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IOwnGame > 0)
                        {
                            preScreen.worldToPlay = "2_dojo modules";
                            levelSettings.currentEnv = 2;
                            camera.Select("PreGame");
                            story.Show(1);
                        }
                        else
                        {
                            // Without ownership the buy camera is enabled and every
                            // BlockingPlane-tagged object shows its CreditsPlane; worldToPlay and
                            // currentEnv keep their previous values, while currentLevel and
                            // levelToPlay are still set to 1.
                            buyGameCamera.enabled = true;
                            // Each BlockingPlane-tagged object needs a CreditsPlane component,
                            // since GetComponent's result is used directly.
                            foreach (GameObject wayToGo in GameObject.FindGameObjectsWithTag("BlockingPlane"))
                            {
                                wayToGo.GetComponent<CreditsPlane>().Show();
                            }
                        }
                        break;
                    case "Midnight":
                        if (GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IOwnGame > 1)
                        {
                            preScreen.worldToPlay = "3_midnight modules";
                            levelSettings.currentEnv = 3;
                            camera.Select("PreGame");
                            story.Show(2);
                        }
                        else
                        {
                            buyGameCamera.enabled = true;
                            foreach (GameObject wayToGo in GameObject.FindGameObjectsWithTag("BlockingPlane"))
                            {
                                wayToGo.GetComponent<CreditsPlane>().Show();
                            }
                        }
                        break;
                    case "Cave":
                        if (GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IOwnGame > 2)
                        {
                            preScreen.worldToPlay = "4_cave modules";
                            levelSettings.currentEnv = 4;
                            camera.Select("PreGame");
                            story.Show(3);
                        }
                        else
                        {
                            buyGameCamera.enabled = true;
                            foreach (GameObject wayToGo in GameObject.FindGameObjectsWithTag("BlockingPlane"))
                            {
                                wayToGo.GetComponent<CreditsPlane>().Show();
                            }
                        }
                        break;
                    case "Volcano":
                        if (GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IOwnGame > 3)
                        {
                            preScreen.worldToPlay = "5_volcano modules";
                            levelSettings.currentEnv = 5;
                            camera.Select("PreGame");
                            story.Show(4);
                        }
                        else
                        {
                            buyGameCamera.enabled = true;
                            foreach (GameObject wayToGo in GameObject.FindGameObjectsWithTag("BlockingPlane"))
                            {
                                wayToGo.GetComponent<CreditsPlane>().Show();
                            }
                        }
                        break;
                }
                // Runs after the inner switch whichever branch was taken, including the buy-screen
                // path.
                preScreen.levelToPlay = 1;
                break;
            // Levels 2 to 5 repeat the world table without the ownership check or story, differing
            // only in currentLevel and levelToPlay (2 to 5).
            case "Level2":
                levelSettings.randomized = true;
                levelSettings.currentLevel = 2;
                switch (levelTag.tag)
                {
                    case "Bamboo":
                        preScreen.worldToPlay = "1_bamboo modules";
                        levelSettings.currentEnv = 1;
                        camera.Select("PreGame");
                        break;
                    case "Dojo":
                        preScreen.worldToPlay = "2_dojo modules";
                        levelSettings.currentEnv = 2;
                        camera.Select("PreGame");
                        break;
                    case "Midnight":
                        preScreen.worldToPlay = "3_midnight modules";
                        levelSettings.currentEnv = 3;
                        camera.Select("PreGame");
                        break;
                    case "Cave":
                        preScreen.worldToPlay = "4_cave modules";
                        levelSettings.currentEnv = 4;
                        camera.Select("PreGame");
                        break;
                    case "Volcano":
                        preScreen.worldToPlay = "5_volcano modules";
                        levelSettings.currentEnv = 5;
                        camera.Select("PreGame");
                        break;
                }
                preScreen.levelToPlay = 2;
                break;
            case "Level3":
                levelSettings.randomized = true;
                levelSettings.currentLevel = 3;
                switch (levelTag.tag)
                {
                    case "Bamboo":
                        preScreen.worldToPlay = "1_bamboo modules";
                        levelSettings.currentEnv = 1;
                        camera.Select("PreGame");
                        break;
                    case "Dojo":
                        preScreen.worldToPlay = "2_dojo modules";
                        levelSettings.currentEnv = 2;
                        camera.Select("PreGame");
                        break;
                    case "Midnight":
                        preScreen.worldToPlay = "3_midnight modules";
                        levelSettings.currentEnv = 3;
                        camera.Select("PreGame");
                        break;
                    case "Cave":
                        preScreen.worldToPlay = "4_cave modules";
                        levelSettings.currentEnv = 4;
                        camera.Select("PreGame");
                        break;
                    case "Volcano":
                        preScreen.worldToPlay = "5_volcano modules";
                        levelSettings.currentEnv = 5;
                        camera.Select("PreGame");
                        break;
                }
                preScreen.levelToPlay = 3;
                break;
            case "Level4":
                levelSettings.randomized = true;
                levelSettings.currentLevel = 4;
                switch (levelTag.tag)
                {
                    case "Bamboo":
                        preScreen.worldToPlay = "1_bamboo modules";
                        levelSettings.currentEnv = 1;
                        camera.Select("PreGame");
                        break;
                    case "Dojo":
                        preScreen.worldToPlay = "2_dojo modules";
                        levelSettings.currentEnv = 2;
                        camera.Select("PreGame");
                        break;
                    case "Midnight":
                        preScreen.worldToPlay = "3_midnight modules";
                        levelSettings.currentEnv = 3;
                        camera.Select("PreGame");
                        break;
                    case "Cave":
                        preScreen.worldToPlay = "4_cave modules";
                        levelSettings.currentEnv = 4;
                        camera.Select("PreGame");
                        break;
                    case "Volcano":
                        preScreen.worldToPlay = "5_volcano modules";
                        levelSettings.currentEnv = 5;
                        camera.Select("PreGame");
                        break;
                }
                preScreen.levelToPlay = 4;
                break;
            case "Level5":
                levelSettings.randomized = true;
                levelSettings.currentLevel = 5;
                switch (levelTag.tag)
                {
                    case "Bamboo":
                        preScreen.worldToPlay = "1_bamboo modules";
                        levelSettings.currentEnv = 1;
                        camera.Select("PreGame");
                        break;
                    case "Dojo":
                        preScreen.worldToPlay = "2_dojo modules";
                        levelSettings.currentEnv = 2;
                        camera.Select("PreGame");
                        break;
                    case "Midnight":
                        preScreen.worldToPlay = "3_midnight modules";
                        levelSettings.currentEnv = 3;
                        camera.Select("PreGame");
                        break;
                    case "Cave":
                        preScreen.worldToPlay = "4_cave modules";
                        levelSettings.currentEnv = 4;
                        camera.Select("PreGame");
                        break;
                    case "Volcano":
                        preScreen.worldToPlay = "5_volcano modules";
                        levelSettings.currentEnv = 5;
                        camera.Select("PreGame");
                        break;
                }
                preScreen.levelToPlay = 5;
                break;
            // Boss slots all use level number 6, set before the world check. Each boss button acts
            // only in its own world (BossButton in Bamboo, Boss2Button in Midnight, Boss3Button in
            // Volcano); under any other tag the camera and worldToPlay stay unchanged.
            case "BossButton":
                levelSettings.currentLevel = 6;
                preScreen.levelToPlay = 6;
                switch (levelTag.tag)
                {
                    case "Bamboo":
                        // Boss entries select a per-boss camera view and a dedicated boss scene
                        // instead of module scenes; currentEnv still follows the world index (1, 3
                        // or 5).
                        camera.Select("Boss1Pre");
                        preScreen.worldToPlay = "Boss1Scene";
                        levelSettings.currentEnv = 1;
                        break;

                }
                break;
            case "Boss2Button":
                levelSettings.currentLevel = 6;
                preScreen.levelToPlay = 6;
                switch (levelTag.tag)
                {
                    case "Midnight":
                        camera.Select("Boss2Pre");
                        preScreen.worldToPlay = "Boss2Scene";
                        levelSettings.currentEnv = 3;
                        break;

                }
                break;
            case "Boss3Button":
                levelSettings.currentLevel = 6;
                preScreen.levelToPlay = 6;
                switch (levelTag.tag)
                {
                    case "Volcano":
                        camera.Select("Boss3Pre");
                        preScreen.worldToPlay = "Boss3Scene";
                        levelSettings.currentEnv = 5;
                        break;

                }
                break;
        }
    }

    /// <summary>
    /// Runs every frame, so boss button visibility follows MapSelect's changes to levelTag.tag
    /// without any notification.
    /// </summary>
    void Update()
    {
        // Renderer and Collider are toggled together, so a hidden boss button also stops receiving
        // OnMouseDown. Bamboo shows only BossButton, Midnight only Boss2Button, Volcano only
        // Boss3Button, and Dojo and Cave hide all three. Objects with other names pass through
        // untouched.
        switch (levelTag.tag)
        {
            case "Bamboo":
                if (gameObject.name == "BossButton")
                {
                    gameObject.GetComponent<Renderer>().enabled = true;
                    gameObject.GetComponent<Collider>().enabled = true;
                }
                if (gameObject.name == "Boss2Button")
                {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                if (gameObject.name == "Boss3Button")
                {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                break;
            case "Dojo":
                if (gameObject.name == "BossButton")
                {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                if (gameObject.name == "Boss2Button")
                {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                if (gameObject.name == "Boss3Button")
                {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                break;
            case "Midnight":
                if (gameObject.name == "BossButton")
                {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                if (gameObject.name == "Boss2Button")
                {
                    gameObject.GetComponent<Renderer>().enabled = true;
                    gameObject.GetComponent<Collider>().enabled = true;
                }
                if (gameObject.name == "Boss3Button")
                {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                break;
            case "Cave":
                if (gameObject.name == "BossButton")
                {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                if (gameObject.name == "Boss2Button")
                {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    gameObject.GetComponent<Collider>().enabled = false;
                }

                if (gameObject.name == "Boss3Button")
                {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                break;
            case "Volcano":
                if (gameObject.name == "BossButton")
                {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                if (gameObject.name == "Boss2Button")
                {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                if (gameObject.name == "Boss3Button")
                {
                    gameObject.GetComponent<Renderer>().enabled = true;
                    gameObject.GetComponent<Collider>().enabled = true;
                }
                break;
        }
        if (Input.touchCount > 0)
        {
            RaycastHit touchOn;
            Ray rayF = camera.GetCurrentCamera().ScreenPointToRay((Vector3)Input.GetTouch(0).position);
            if (Physics.Raycast(rayF.origin, rayF.direction * 10, out touchOn))
            {
                if (touchOn.transform == transform)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps a world and a button name to one slot index and compares it with the highest unlocked
    /// index from DatabaseUsage. The world gives a base (Bamboo 0, Dojo 6, Midnight 11, Cave 17,
    /// Volcano 22), and the button adds 0 for Level1, 1 to 4 for Level2 to Level5 and 5 for a boss
    /// button. Example: Midnight Level4 gives 11 + 3 = 14, locked while the maximum is 13 and
    /// playable from 14.
    /// </summary>
    private bool IsThisLocked(string world, string level)
    {
        // An unknown world keeps base 0 and an unknown button adds nothing, so both fall back to
        // the Bamboo Level1 index.
        int levelToCheck = 0;
        // These are separate ifs on exact, case-sensitive names; at most one world test and one
        // level test can match.
        if (world == "Bamboo")
        {
            levelToCheck = 0;
        }
        if (world == "Dojo")
        {
            levelToCheck = 6;
        }
        if (world == "Midnight")
        {
            levelToCheck = 11;
        }
        if (world == "Cave")
        {
            levelToCheck = 17;
        }
        if (world == "Volcano")
        {
            levelToCheck = 22;
        }
        if (level == "Level2")
        {
            levelToCheck += 1;
        }
        if (level == "Level3")
        {
            levelToCheck += 2;
        }
        if (level == "Level4")
        {
            levelToCheck += 3;
        }
        if (level == "Level5")
        {
            levelToCheck += 4;
        }
        // All three boss buttons add 5, placing a boss slot right after Level5 of its world, e.g.
        // Volcano's Boss3Button is 22 + 5 = 27.
        if (level == "BossButton" || level == "Boss2Button" || level == "Boss3Button")
        {
            levelToCheck += 5;
        }
        int maxLevelUnlocked = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().GetMaxLevelUnlocked();
        // The comparison is inclusive: a slot whose index equals the stored maximum is playable,
        // and with a maximum of 0 only index 0 (Bamboo Level1 or unmatched names) opens.
        if (levelToCheck <= maxLevelUnlocked) //can play
        {
            return false;
        }
        else //lock
        {
            return true;
        }
    }
}
