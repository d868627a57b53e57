/*
 * Redraws the credits-earned figure through the PostScreenNumbers on creditsEarned.
 */
using UnityEngine;

public class PostScreen : MonoBehaviour
{
	public GameObject creditsEarned;
	
	public void ShowFinal()
	{
		creditsEarned.GetComponent<PostScreenNumbers>().ShowNumbers();
	}
}
