/*
 * Buttons along the right edge each equip one weapon pair or staff. Each button first calls
 * ClearWeapons to hide every claw, twin and staff renderer. The three claw options also call
 * ClearArms to hide the arm pieces, while the twin and staff options leave the arm pieces as they
 * are. Start hides all weapons, and nothing in this class turns arm pieces back on.
 */
using UnityEngine;

public class WeaponsSwitch : MonoBehaviour
{
	public GameObject[] clawWeapons;
	public GameObject[] swordWeapons;
	public GameObject[] staffWeapons;
	public GameObject[] twinWeapons;
	
	public GameObject[] armPieces;
	
	void OnGUI ()
    {
		// Buttons sit 210 px in from the right edge, starting at y = 10 and spaced 40 px apart.
		if (GUI.Button(new Rect(Screen.width-210,10,200,30), "Shredding Claws"))
		{
			ClearWeapons();
			ClearArms();
			// The claw pairs use indices (0,2), (1,4) and (3,5), so each of the six claw entries
			// belongs to exactly one pair.
			clawWeapons[0].GetComponent<Renderer>().enabled = true;
			clawWeapons[2].GetComponent<Renderer>().enabled = true;
		}
		if (GUI.Button(new Rect(Screen.width-210,50,200,30), "Scisor Claws"))
		{
			ClearWeapons();
			ClearArms();
			clawWeapons[1].GetComponent<Renderer>().enabled = true;
			clawWeapons[4].GetComponent<Renderer>().enabled = true;
		}
		
		if (GUI.Button(new Rect(Screen.width-210,90,200,30), "Red Claws"))
		{
			ClearWeapons();
			ClearArms();
			clawWeapons[3].GetComponent<Renderer>().enabled = true;
			clawWeapons[5].GetComponent<Renderer>().enabled = true;
		}
		
		if (GUI.Button(new Rect(Screen.width-210,130,200,30), "Twin Sai"))
		{
			ClearWeapons();
			// The twin pairs (1,5), (0,2) and (3,4) likewise split all six twin entries between
			// three options.
			twinWeapons[1].GetComponent<Renderer>().enabled = true;
			twinWeapons[5].GetComponent<Renderer>().enabled = true;
		}
		
		if (GUI.Button(new Rect(Screen.width-210,170,200,30), "Twin Kama"))
		{
			ClearWeapons();
			twinWeapons[0].GetComponent<Renderer>().enabled = true;
			twinWeapons[2].GetComponent<Renderer>().enabled = true;
		}
		
		if (GUI.Button(new Rect(Screen.width-210,210,200,30), "Twin Stick"))
		{
			ClearWeapons();
			twinWeapons[3].GetComponent<Renderer>().enabled = true;
			twinWeapons[4].GetComponent<Renderer>().enabled = true;
		}
		
		if (GUI.Button(new Rect(Screen.width-210,250,200,30), "Moon Scythe"))
		{
			ClearWeapons();
			// Each staff option enables one of the three staff entries.
			staffWeapons[1].GetComponent<Renderer>().enabled = true;
		}
		
		if (GUI.Button(new Rect(Screen.width-210,290,200,30), "Claw Staff"))
		{
			ClearWeapons();
			staffWeapons[0].GetComponent<Renderer>().enabled = true;
		}
		
		if (GUI.Button(new Rect(Screen.width-210,330,200,30), "Tongs Staff"))
		{
			ClearWeapons();
			staffWeapons[2].GetComponent<Renderer>().enabled = true;
		}
	}
	
	void Start()
	{
		ClearWeapons();
		
	}
	void Update()
	{
		
	}
	/// <summary>
	/// The fixed counts require clawWeapons and twinWeapons to hold at least 6 entries and
	/// staffWeapons at least 3.
	/// </summary>
	void ClearWeapons()
	{
		for (int i = 0; i < 6; i++)
		{
			clawWeapons[i].GetComponent<Renderer>().enabled = false;
		}
		for (int i = 0; i < 6; i++)
		{
			twinWeapons[i].GetComponent<Renderer>().enabled = false;
		}
		for (int i = 0; i < 3; i++)
		{
			staffWeapons[i].GetComponent<Renderer>().enabled = false;
		}
		
	}
	
	/// <summary>
	/// armPieces must hold at least 6 entries.
	/// </summary>
	void ClearArms()
	{
		for (int i = 0; i < 6; i++)
		{
			armPieces[i].GetComponent<Renderer>().enabled = false;
		}
	}
}
