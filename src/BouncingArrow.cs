/*
 * Bobs the object between its starting local position and endX while its renderer is on. It also
 * shows or hides the renderers in toAdjustRenderer to match.
 */
using UnityEngine;

public class BouncingArrow : MonoBehaviour {
	
	Vector3 startX;
	public Vector3 endX; 
	
	bool moveBack = true;
	
	bool isEnabled = false;
	
	public GameObject[] toAdjustRenderer;
	
	// Use this for initialization
	void Start () {
		
		if( GetComponent<Renderer>().enabled ) {
			isEnabled = true; 
		}
		
		startX = transform.localPosition; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GetComponent<Renderer>().enabled)
		{
			// Move back and forth ::
			if(moveBack)
			{
				// Start moving towards end position ::	
				transform.localPosition = Vector3.Lerp(transform.localPosition, endX, Time.deltaTime * 3);
				
				// Lerp by Time.deltaTime*3 only approaches the target, so the direction flips once
				// the object is within 0.4 units of it. At 60 fps each frame covers 5% of the
				// remaining gap.
				if(Vector3.Distance(transform.localPosition, endX) < 0.4f)
				{
					moveBack = false;	
				}
			}
			else
			{
				// Start moving towards start position ::	
				transform.localPosition = Vector3.Lerp(transform.localPosition, startX, Time.deltaTime * 3);
				
				if(Vector3.Distance(transform.localPosition, startX) < 0.4f)
				{
					moveBack = true;	
				}
			}
			
			for(int i = 0; i < toAdjustRenderer.Length; i++)
				toAdjustRenderer[i].GetComponent<Renderer>().enabled = true;
			
			isEnabled = true;
		}
		else {
			
			// isEnabled makes the hide loop run once each time the renderer turns off, not on
			// every frame.
			if(isEnabled) {
				for(int i = 0; i < toAdjustRenderer.Length; i++)
					toAdjustRenderer[i].GetComponent<Renderer>().enabled = false;
				
				isEnabled = false;
			}
			
		}
		
	}
}
