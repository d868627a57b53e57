/*
 * When a scene with index above 1 loads while this camera is on, turns off its Camera and
 * AudioListener and points CameraControl at the scene's Main Camera and listener.
 */
using UnityEngine;

public class LoadingCamera : MonoBehaviour
{
    void OnLevelWasLoaded(int level)
    {
        if (level > 1 && GetComponent<Camera>().enabled)
        {
            GetComponent<Camera>().enabled = false;
            GetComponent<Camera>().GetComponent<AudioListener>().enabled =false;

            CameraControl controller = GameObject.Find("CameraControls").GetComponent<CameraControl>();
            controller.gameCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
            controller.audio_gameCamera = GameObject.Find("Main Camera").GetComponent<AudioListener>();

            controller.current = controller.gameCamera;
        }
    }
}
