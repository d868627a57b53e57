/*
 * Copies the player's body or left-eye material onto this object's renderer every frame while the
 * MenuScreen scene is loaded; isEye chooses which one.
 */
using UnityEngine;

public class KittySkinChanger : MonoBehaviour {
	public bool isEye;
	private GameObject kitty;
	private GameObject leftEye;

	void Start () {
		kitty = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().mesh;
		leftEye = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().leftEye;
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName == "MenuScreen") {
			if(isEye) {
				// The player is looked up again when the cached object is null or destroyed,
				// because Start fetches it only once.
				if(leftEye == null) leftEye = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().leftEye;
				GetComponent<Renderer>().material = leftEye.GetComponent<Renderer>().material;
			}else {
				if(kitty == null) kitty = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().mesh;
				GetComponent<Renderer>().material = kitty.GetComponent<Renderer>().material;
			}
		}
	}
}
