// Stand-in for the social posting service (the Facebook and Twitter sharing that the game's
// DatabaseUsage calls). Nothing is sent: each post is kept in a list and printed as a line.
using System.Collections.Generic;
using UnityEngine;

public static class SocialPoster
{
	/// <summary>Every post made, as "network: message".</summary>
	public static List<string> posts = new List<string>();

	public static void Post(string network, string message)
	{
		posts.Add(network + ": " + message);
		Debug.Log("Posted to " + posts[posts.Count - 1]);
	}
}
