/*
 * Shows a menu kitten only once its required level is unlocked and, while myCamera is enabled,
 * starts a random idle animation whenever none is playing. Start stores the position that Check
 * restores; Check can be called again later to refresh visibility.
 */
using UnityEngine;

public class MainMenuKitten : MonoBehaviour
{
    public int levelUnlock;
    public Camera myCamera;
    private DatabaseUsage database;
    private Vector3 startPos;
    void Start()
    {
        startPos = transform.position;
        Check();
    }
    void Update()
    {
        if (myCamera.enabled && GetComponent<Animation>().isPlaying == false)
        {
            // Random.Range with int bounds excludes the upper bound, so 0 to 5 each pick one of
            // the six clips.
            switch (Random.Range(0, 6))
            {
                case 0:
                    GetComponent<Animation>().Play("Balance");
                    break;
                case 1:
                    GetComponent<Animation>().Play("Bounce");
                    break;
                case 2:
                    GetComponent<Animation>().Play("Flip");
                    break;
                case 3:
                    GetComponent<Animation>().Play("Freedom");
                    break;
                case 4:
                    GetComponent<Animation>().Play("Scratch");
                    break;
                case 5:
                    GetComponent<Animation>().Play("Spin");
                    break;
            }
        }
    }
    public void Check()
    {
        if (database == null)
        {
            database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
        }

        // A maximum of 0 returns early and leaves the kitten where it is; otherwise one with
        // levelUnlock 6 is moved to (-100,-100,-100) while the maximum is 5 and returned to
        // startPos from 6.
        if (database.GetMaxLevelUnlocked() == 0)
        {
            return;
        }

        if (database.GetMaxLevelUnlocked() < levelUnlock)
        {
            transform.position = new Vector3(-100f, -100f, -100f);
        }
        else
        {
            transform.position = startPos;
        }
    }
}
