/*
 * Turns off this object's particle emission at start when DatabaseUsage reports low quality.
 */
using UnityEngine;

public class LowQualityParticle : MonoBehaviour
{
    void Start()
    {
        if (GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IsLowQuality())
        {
            gameObject.GetComponent<ParticleSystem>().enableEmission = false;
        }
    }
}
