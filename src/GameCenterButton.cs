using UnityEngine;

/// <summary>
/// Button that looks at a camera and swaps its material; it removes itself on start
/// </summary>
public class GameCenterButton : MonoBehaviour
{    
    public Camera myCamera;

    public Material released;
    public Material pressed;

	// Use this for initialization
	void Start ()
	{
        // Destroy takes effect at the end of the frame, so one Update can still run.
        Destroy(gameObject);
	}
	
	// Update is called once per frame
    void Update()
    {
        //ios touch input
        if ((Input.touchCount > 0) && this.myCamera.enabled)
        {
            Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);

            RaycastHit hit;
            // Scaling the direction does not limit the distance; the ray is unbounded.
            if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
            {                
                if (hit.transform == transform)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                    }
                    else if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                    }
                }
                else
                {
                    // Resets the material when a touch hits any other collider.
                    OnMouseExit();
                }
            }
        }
    }


    void OnMouseUp()
    {
        GetComponent<Renderer>().material = released;
    }

    void OnMouseDown()
    {
        GetComponent<Renderer>().material = pressed;
    }

    void OnMouseExit()
    {
        GetComponent<Renderer>().material = released;
    }
}
