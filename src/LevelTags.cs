/*
 * Each frame paints this object's Renderer with the material matching its own tag, one of five
 * world names; MapSelect rewrites that tag, so the material follows the selected world. Unknown
 * tags leave the material as it is.
 */
using UnityEngine;
public class LevelTags : MonoBehaviour
{
    public Material bamboo;
    public Material dojo;
    public Material midnight;
    public Material cave;
    public Material volcano;

    void Update()
    {
        switch (tag)
        {
            case "Bamboo":
                GetComponent<Renderer>().material = bamboo;
                break;
            case "Dojo":
                GetComponent<Renderer>().material = dojo;
                break;
            case "Midnight":
                GetComponent<Renderer>().material = midnight;
                break;
            case "Cave":
                GetComponent<Renderer>().material = cave;
                break;
            case "Volcano":
                GetComponent<Renderer>().material = volcano;
                break;
        }
    }
}
