/*
 * Lays out the player's name, read from DatabaseUsage when that component exists, as one cloned
 * Alphabet letter per character. Names under 15 characters go on one row. Longer ones put the
 * first 15 on an upper row 0.4 above the template and the rest on a lower row 0.4 below, and each
 * row restarts at the template's x. Letters are spaced 1/1.6 = 0.625 apart, scaled to 0.8 and
 * hidden when their x falls outside 34 to 44.
 */
using UnityEngine;

public class WordSpell : MonoBehaviour {
    public Settings gameSettings;
    public Alphabet alphabet;
    public Alphabet temp;
    public string word;
    private float scale;
    private float letter_scale;

    public void Start() {
		if (GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>() != null) {
			word = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().GetName();
		}
		
		scale = 1.6f;
		letter_scale = .8f;
		// A name of exactly 15 characters takes the two-row branch with an empty lower row.
		if (word.Length < 15)   // if it fits on one line
		{
        	for (int i = 0; i < word.Length; i++)
        	{
	    		// Letter i sits at the template's x + i/1.6; e.g. i = 4 gives +2.5.
	    		Vector3 pos = new Vector3 (alphabet.transform.position.x + (i/scale), alphabet.transform.position.y, alphabet.transform.position.z);
	            temp = Instantiate(alphabet,pos,alphabet.transform.localRotation);
				
				
				// Visibility depends only on world x: with the template at x = 40, i = 6 (43.75)
				// shows and i = 7 (44.375) onward is hidden.
				if(temp.transform.position.x > 44 || temp.transform.position.x < 34){
					if(temp.GetComponent<Renderer>()!= null){
						temp.GetComponent<Renderer>().enabled = false;
					}
				}
				else{
					if(temp.GetComponent<Renderer>()!= null){
						temp.GetComponent<Renderer>().enabled = true;
					}
				}
				
	            temp.transform.localScale = new Vector3( letter_scale, letter_scale, 0.01f);
	            temp.setChar(word[i]);
        	}
		}
		else 					//else if more than one line		
		{
			for (int i = 0; i < 15; i++) {
				Vector3 pos = new Vector3 (alphabet.transform.position.x + (i/scale), alphabet.transform.position.y + .4f, alphabet.transform.position.z);
	            temp = Instantiate(alphabet,pos,alphabet.transform.localRotation);
				
				
				if(temp.transform.position.x > 44 || temp.transform.position.x < 34){
					if(temp.GetComponent<Renderer>()!= null){
						temp.GetComponent<Renderer>().enabled = false;
					}
				}
				else{
					if(temp.GetComponent<Renderer>()!= null){
						temp.GetComponent<Renderer>().enabled = true;
					}
				}
				
	            temp.transform.localScale = new Vector3( letter_scale, letter_scale, 0.01f);
	            temp.setChar(word[i]);
			}
			for (int i = 15; i < word.Length; i++)
        	{
	    		// The lower-row index restarts at zero, so character 15 sits directly under
	    		// character 0.
	    		Vector3 pos = new Vector3 (alphabet.transform.position.x + ((i - 15)/scale), alphabet.transform.position.y - 0.4f, alphabet.transform.position.z);
	            temp = Instantiate(alphabet,pos,alphabet.transform.localRotation);
	            
	            if(temp.transform.position.x > 44 || temp.transform.position.x < 34){
					if(temp.GetComponent<Renderer>()!= null){
						temp.GetComponent<Renderer>().enabled = false;
					}
				}
				else{
					if(temp.GetComponent<Renderer>()!= null){
						temp.GetComponent<Renderer>().enabled = true;
					}
				}
				
	            temp.transform.localScale = new Vector3( letter_scale, letter_scale, 0.01f);
	            temp.setChar(word[i]);
        	}
		}
	}
}
