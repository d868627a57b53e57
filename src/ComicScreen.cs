using UnityEngine;

/// <summary>
/// Shows one material from the comic array; count is kept within 0 to Length - 1 by the page
/// methods.
/// </summary>
public class ComicScreen : MonoBehaviour {
	
	//array of the screens that make up the comic
	public Material[] comic;
	
	//the current screen being shown
	public int count;
	
	//take to the next comic
	public void NextComic(){
		
		//if the count is less than the length of the array, then take the count up one
		if (count < comic.Length - 1)
			count ++;
	}
	
	//take to the previous comic
	public void PrevComic(){
		
		//if the count is more than 0, then take the count down one
		if (count > 0)
			count --;	
	}
	
	// Update is called once per frame
	void Update () {
		
		//set the material to the current screen that is being shown
		GetComponent<Renderer>().material = comic[count];
	}
}
