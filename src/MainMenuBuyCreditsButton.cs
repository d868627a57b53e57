/*
 * A menu button that, on release, plays a particle burst, hides the coin and after activateAfter
 * seconds switches CameraControl to the BuyCoins view and shows the coin again. Mouse events swap
 * the pressed, released and hover materials; Update maps touches seen through myCamera to the same
 * material reset and runs the delayed switch.
 */
using UnityEngine;

public class MainMenuBuyCreditsButton : MonoBehaviour
{
    public Camera myCamera;
    public Material pressed;
    public Material released;
    public Material hover;
    public CameraControl cameraControl;
    public ParticleSystem buttonParticle;
    public GameObject coin;
    private bool working = true;
    /// <summary>
    /// Time the delayed switch fires; -1 means nothing pending, which Update's greater-than-zero
    /// test skips.
    /// </summary>
    private float switchAtTime = -1f;
    public float activateAfter = 1.0f;
    void OnMouseUp()
    {
        if (released != null)
        {
            GetComponent<Renderer>().material = released;
        }
        // Example: released at Time.time 10 with activateAfter 1.0 gives 11, and the first frame
        // after 11 switches; a second release before then pushes the time back.
        switchAtTime = Time.time + activateAfter;
        coin.GetComponent<Renderer>().enabled = false;

        buttonParticle.Play();
    }
    void OnMouseDown()
    {
        if (pressed != null)
        {
            GetComponent<Renderer>().material = pressed;
        }
    }
    void OnMouseExit()
    {
        if (released != null)
        {
            GetComponent<Renderer>().material = released;
        }
    }
    void OnMouseOver()
    {
        if (hover != null)
        {
            GetComponent<Renderer>().material = hover;
        }
    }
	void Update()
	{
		if (Input.touchCount > 0 && myCamera.enabled)
        {
            RaycastHit touchOn;
            Ray rayF = myCamera.ScreenPointToRay((Vector3)Input.GetTouch(0).position);
            if (Physics.Raycast(rayF.origin, rayF.direction * 10, out touchOn))
            {
                if (touchOn.transform == transform)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {

                    }
                    else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        OnMouseExit();
                    }
                }
                else
                {
                    OnMouseExit();
                }
            }
        }
        if (switchAtTime > 0 && Time.time > switchAtTime)
        {
            cameraControl.Select("BuyCoins");
            // Reset at once so the view change and coin reset happen once per release.
            switchAtTime = -1f;
            coin.GetComponent<Renderer>().enabled = true;
        }
	}
}
