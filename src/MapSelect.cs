/*
 * One clickable world tab whose GameObject name is its world key. Start reapplies the world stored
 * in Settings.currentMap, or Bamboo when empty, through MapControl and the shared LevelTags tag,
 * then works out whether this world is locked. A click on an unlocked tab stores its name in
 * Settings, has MapControl mark it chosen, retags LevelTags and asks the level buttons and rank
 * displays to refresh.
 */
using UnityEngine;

public class MapSelect : MonoBehaviour
{
    public LevelTags levelTags;
    public Material down;
    public Material hover;
    public Material lockedMaterial;
    public GameObject button;
    public MapControl mapControl;
    public Settings levelSettings;
    public CameraControl camera;
    /// <summary>
    /// Set on the chosen tab so hover and exit stop changing its button; MapControl clears it on
    /// the others.
    /// </summary>
    public bool mouseClicked = false;
    private bool locked = false;
    void Start()
    {
        levelSettings = GameObject.FindObjectOfType(typeof(Settings)) as Settings;

        button.GetComponent<Renderer>().enabled = false;

        // An empty currentMap means no world is stored yet, so Bamboo is applied; otherwise the
        // stored name is reapplied and that tab marked chosen.
        if (levelSettings.currentMap == string.Empty)
        {
            mapControl.Select("Bamboo");
            levelTags.tag = "Bamboo";
            if (name == "Bamboo")
            {
                mouseClicked = true;
            }
        }
        else
        {
            mapControl.Select(levelSettings.currentMap);
            levelTags.tag = levelSettings.currentMap;
            if (name == levelSettings.currentMap)
            {
                mouseClicked = true;
            }
        }
        // Runs after mapControl.Select, whose Deselect calls read locked; moving this call changes
        // which tabs show lockedMaterial when the menu opens.
        LockCheck();
    }
    void OnMouseOver()
    {
        if (locked)
        {
            return;
        }
        if (!mouseClicked)
        {
            button.GetComponent<Renderer>().enabled = true;
            button.GetComponent<Renderer>().material = hover;
        }
    }
    void OnMouseExit()
    {
        if (!mouseClicked && !locked)
        {
            button.GetComponent<Renderer>().enabled = false;
        }
    }
    void OnMouseDown()
    {
        if (locked)
        {
            return;
        }
        mouseClicked = true;
        // levelTags.tag is set before UpdateLevelButtons, so anything those refresh calls read
        // from it already holds the new world.
        levelSettings.currentMap = name;
        mapControl.Select(name);
        levelTags.tag = name;
        UpdateLevelButtons();
        if (GetComponent<AudioSource>().isPlaying == false)
        {
            GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Level1 to Level5 and RankDisplay1 to RankDisplay6 must exist as active objects with these
    /// components, since the results are used directly; boss buttons are checked for null first, so
    /// a scene may omit them.
    /// </summary>
    private void UpdateLevelButtons()
    {
        GameObject.Find("Level1").GetComponent<Buttons>().LockCheck();
        GameObject.Find("Level2").GetComponent<Buttons>().LockCheck();
        GameObject.Find("Level3").GetComponent<Buttons>().LockCheck();
        GameObject.Find("Level4").GetComponent<Buttons>().LockCheck();
        GameObject.Find("Level5").GetComponent<Buttons>().LockCheck();
        if (GameObject.Find("BossButton") != null)
        {
            GameObject.Find("BossButton").GetComponent<Buttons>().LockCheck();
        }
        if (GameObject.Find("Boss1Button") != null)
        {
            GameObject.Find("Boss1Button").GetComponent<Buttons>().LockCheck();
        }
        if (GameObject.Find("Boss2Button") != null)
        {
            GameObject.Find("Boss2Button").GetComponent<Buttons>().LockCheck();
        }

        GameObject.Find("RankDisplay1").GetComponent<RankDisplay>().RankCheck();
        GameObject.Find("RankDisplay2").GetComponent<RankDisplay>().RankCheck();
        GameObject.Find("RankDisplay3").GetComponent<RankDisplay>().RankCheck();
        GameObject.Find("RankDisplay4").GetComponent<RankDisplay>().RankCheck();
        GameObject.Find("RankDisplay5").GetComponent<RankDisplay>().RankCheck();
        GameObject.Find("RankDisplay6").GetComponent<RankDisplay>().RankCheck();
    }
    public void LockCheck()
    {
        // Uses the same world bases as LevelSelect.IsThisLocked, so a tab opens exactly when its
        // Level1 slot does. Example: with a maximum of 10, Midnight (11) is locked and Dojo (6)
        // open; an unknown name gives 0 and is open whenever the maximum is 0 or more.
        int levelToCheck = 0;
        if (name == "Bamboo")
        {
            levelToCheck = 0;
        }
        if (name == "Dojo")
        {
            levelToCheck = 6;
        }
        if (name == "Midnight")
        {
            levelToCheck = 11;
        }
        if (name == "Cave")
        {
            levelToCheck = 17;
        }
        if (name == "Volcano")
        {
            levelToCheck = 22;
        }
        int maxLevelUnlocked = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().GetMaxLevelUnlocked();


        if (levelToCheck <= maxLevelUnlocked) //can play
        {
            locked = false;
        }
        else
        {
            locked = true;
        }
    }
    /// <summary>
    /// Only shows the button; the caller sets its material.
    /// </summary>
    public void Select()
    {
        button.GetComponent<Renderer>().enabled = true;
    }
    /// <summary>
    /// A locked tab stays visible with lockedMaterial, an unlocked one is hidden.
    /// </summary>
    public void Deselect()
    {
        if (locked)
        {
            button.GetComponent<Renderer>().enabled = true;
            button.GetComponent<Renderer>().material = lockedMaterial;
        }
        else
        {
            button.GetComponent<Renderer>().enabled = false;
        }
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            RaycastHit touchOn;
            Ray rayF = camera.GetCurrentCamera().ScreenPointToRay((Vector3)Input.GetTouch(0).position);
            if (Physics.Raycast(rayF.origin, rayF.direction * 10, out touchOn))
            {
                if (touchOn.transform == transform)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does what a click does but skips the lock test, the sound and mouseClicked, so it also
    /// switches to a locked world.
    /// </summary>
    public void PickThisMap()
    {
        levelSettings.currentMap = name;
        mapControl.Select(name);
        levelTags.tag = name;
        UpdateLevelButtons();
    }
}
