/*
 * Sets this renderer's material every frame from the tag string in levelTag, with one Inspector
 * material for each known tag.
 */
using UnityEngine;

public class LevelBackground : MonoBehaviour {
	public LevelTags levelTag;
	public Material bamboo;
	public Material dojo;
	public Material midnight;
	public Material cave;
	public Material volcano;
	
	// Update is called once per frame
	void Update () {
		// A tag that matches no case leaves the current material unchanged.
		switch(levelTag.tag) {
			case "Bamboo": GetComponent<Renderer>().material = bamboo; break;
			case "Dojo": GetComponent<Renderer>().material = dojo; break;
			case "Midnight": GetComponent<Renderer>().material = midnight; break;
			case "Cave": GetComponent<Renderer>().material = cave; break;
			case "Volcano": GetComponent<Renderer>().material = volcano; break;
		}
	}
}
