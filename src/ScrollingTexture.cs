/*
 * Scrolls the main texture vertically, recomputing its offset from elapsed time every 0.05
 * seconds.
 */
using UnityEngine;

public class ScrollingTexture : MonoBehaviour
{
	public float scrollSpeed = 0.1f;
	void Start()
	{
		InvokeRepeating("OffsetTexture", 0f, 0.05f);
	}
	void OffsetTexture()
    {
        // The offset keeps growing without wrapping, for example 0.1 × 30 s = 3.
        float offset = Time.time * scrollSpeed;
        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0f, offset));
    }
}
