using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    // Use this for initialization
    private void Awake()
    {
        // Keeps this whole object, not just this component, alive when a new scene loads.
        DontDestroyOnLoad(transform.gameObject);
    }
}
