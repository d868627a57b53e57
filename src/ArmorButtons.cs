/*
 * Shows one armor set at a time on a model through on-screen buttons, and turns a camera pivot
 * according to where the mouse sits across the screen. ClearArmor hides every claw weapon and
 * armor renderer. It runs at Start and before each set is shown, so two sets never appear
 * together, and Revert only clears. Update turns the mouse x into a fraction of screen width and
 * picks a turning speed from it.
 */
using UnityEngine;

public class ArmorButtons : MonoBehaviour
{
	public Texture btnTexture;
	
	public GameObject[] DragonArmor;
	public GameObject[] DarkArmor;
	public GameObject[] SamuraiArmor;
	
	public GameObject[] clawWeapons;
	
	public GameObject camPivot;
	
	Vector2 MousePosition;
	
	float rotateSpeed;
	
	
    //
    // MONO FUNCTIONS
    //

    void Start ()
    {
		ClearArmor();
    }

    /// <summary>
    /// The loops use fixed counts, so clawWeapons needs at least 6 entries, DragonArmor 13,
    /// DarkArmor 9 and SamuraiArmor 12, or the loop throws an index error.
    /// </summary>
    private void ClearArmor()
	{
		for (int i = 0; i < 6; i++)
		{
			clawWeapons[i].GetComponent<Renderer>().enabled = false;
		}
		
		for (int i = 0; i < 13; i++)
		{
			DragonArmor[i].GetComponent<Renderer>().enabled = false;
		}
		for (int i = 0; i < 9; i++)
		{
			DarkArmor[i].GetComponent<Renderer>().enabled = false;
		}
		for (int i = 0; i < 12; i++)
		{
			SamuraiArmor[i].GetComponent<Renderer>().enabled = false;
		}
		
		
	}

	void Update()
	{
		MousePosition = Input.mousePosition;
		MousePosition.x = MousePosition.x / Screen.width;
		// The left 30% of the screen gives 2.5, the right 40% gives -2.5 and the middle gives 0;
		// for example, x = 960 on a 1920-wide screen is 0.5, so the speed is 0. At exactly 0.3 or
		// 0.6 no branch matches and the previous speed is kept.
		if (MousePosition.x < 0.3)
		{
			rotateSpeed = 2.5f;
		}
		if (MousePosition.x > 0.6)
		{
			rotateSpeed = -2.5f;
		}
		if (MousePosition.x > 0.3 && MousePosition.x < 0.6)
		{
			rotateSpeed = 0;
		}
		
		// Each frame asks iTween to add a 10800-degree turn about the pivot's y axis, passing
		// rotateSpeed as the speed.
		iTween.RotateAdd(camPivot, iTween.Hash("speed", rotateSpeed, "y", 10800));
	}

    //
    // GUI FUNCTIONS
    //
    void OnGUI ()
    {
        if (GUI.Button(new Rect(10,10,200,50), "Dragon Armor"))
		{
			ClearArmor();
			for (int i = 0; i < 13; i++)
			{
				DragonArmor[i].GetComponent<Renderer>().enabled = true;
			}
		}
		
        if (GUI.Button(new Rect(10,70,200,50), "Dark Armor"))
        {
			ClearArmor();
			for (int i = 0; i < 9; i++)
			{
				DarkArmor[i].GetComponent<Renderer>().enabled = true;
			}
		}
		
        if (GUI.Button(new Rect(10,130,200,50), "Samurai Armor"))
        {
			ClearArmor();
			for (int i = 0; i < 12; i++)
			{
				SamuraiArmor[i].GetComponent<Renderer>().enabled = true;
			}
        }

		
		
		if (GUI.Button(new Rect(10,190,200,50), "Revert"))
        {
			ClearArmor();
        }
    }
}
