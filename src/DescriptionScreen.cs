/*
 * Sets this object's renderer material to show the given description.
 */
using UnityEngine;

public class DescriptionScreen : MonoBehaviour
{

	public DescriptionScreen ()
	{
	}
	public void SetDesc(Material desc)
	{
		gameObject.GetComponent<Renderer>().material = desc;
	}
}
