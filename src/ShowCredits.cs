/*
 * Starts the post-screen number displays: the tutorial one only when assigned, then credits and
 * experience.
 */
using UnityEngine;

public class ShowCredits : MonoBehaviour {
	public GameObject credits;
	public GameObject experience;
	
	public GameObject tutorialEarnedCredits;

	
	public void ShowFinal()
	{
		if(tutorialEarnedCredits != null)
		{
			tutorialEarnedCredits.GetComponent<PostScreenNumbers>().ShowNumbers();
		}
		
		credits.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		experience.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		
		
	}
}
