using UnityEngine;

//Attach this to a Quad to have it's texture UVs animate
public class AnimatedUVs : MonoBehaviour
{
	public int materialIndex;
	
	
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";

	Vector2 uvOffset = Vector2.zero;
	
	//After the update function
	void LateUpdate()
	{
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		// Only x is wrapped back below 1; y keeps growing.
		if( uvOffset.x > 1 )
			uvOffset.x -= 1;
		// The offset still advances while the renderer is disabled.
		if( GetComponent<Renderer>().enabled )
		{
			GetComponent<Renderer>().materials[materialIndex].SetTextureOffset( textureName, uvOffset );
		}
	}



	
}
