using UnityEngine;

/// <summary>
/// One letter tile of a spelled word. letters holds one material per character of characters, in
/// the same order; lower case shows as upper case, and a character not listed, such as a space,
/// leaves the tile hidden.
/// </summary>
public class Alphabet : MonoBehaviour {
	public string characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
	public Material[] letters;

	public void setChar(char letter) {
		int index = characters.IndexOf(char.ToUpper(letter));
		if (index < 0) {
			GetComponent<Renderer>().enabled = false;
			return;
		}
		GetComponent<Renderer>().material = letters[index];
	}
}
