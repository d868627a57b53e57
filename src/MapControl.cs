/*
 * Keeps the five world tabs exclusive: Select(name) calls Select on the matching MapSelect and
 * Deselect on the other four, gives the chosen tab its down material and clears mouseClicked on
 * the others so their hover and exit handling resumes. The chosen tab's own mouseClicked is left
 * to the caller, as MapSelect sets it before calling.
 */
using UnityEngine;

public class MapControl : MonoBehaviour {
    public MapSelect bamboo;
    public MapSelect dojo;
    public MapSelect midnight;
    public MapSelect cave;
    public MapSelect volcano;
    /// <summary>
    /// Names must equal Bamboo, Dojo, Midnight, Cave or Volcano exactly; any other string changes
    /// nothing.
    /// </summary>
    public void Select(string name)
    {
        if (name == "Bamboo")
        {
            bamboo.Select();
            dojo.Deselect();
            midnight.Deselect();
            cave.Deselect();
            volcano.Deselect();

            // Set after Select, because MapSelect.Select only enables the renderer and leaves
            // whatever material was last applied, such as the hover or lock material.
            bamboo.button.GetComponent<Renderer>().material = bamboo.down;
            // With mouseClicked cleared, OnMouseExit can hide those tabs again; a locked tab keeps
            // the lock material Deselect gave it.
            volcano.mouseClicked = false;
            cave.mouseClicked = false;
            midnight.mouseClicked = false;
            dojo.mouseClicked = false;
        }
        if (name == "Dojo")
        {
            bamboo.Deselect();
            dojo.Select();
            midnight.Deselect();
            cave.Deselect();
            volcano.Deselect();

            dojo.button.GetComponent<Renderer>().material = dojo.down;
            volcano.mouseClicked = false;
            cave.mouseClicked = false;
            midnight.mouseClicked = false;
            bamboo.mouseClicked = false;
        }
        if (name == "Midnight")
        {
            bamboo.Deselect();
            dojo.Deselect();
            midnight.Select();
            cave.Deselect();
            volcano.Deselect();

            midnight.button.GetComponent<Renderer>().material = midnight.down;
            volcano.mouseClicked = false;
            cave.mouseClicked = false;
            bamboo.mouseClicked = false;
            dojo.mouseClicked = false;
        }
        if (name == "Cave")
        {
            bamboo.Deselect();
            dojo.Deselect();
            midnight.Deselect();
            cave.Select();
            volcano.Deselect();

            cave.button.GetComponent<Renderer>().material = cave.down;
            volcano.mouseClicked = false;
            bamboo.mouseClicked = false;
            midnight.mouseClicked = false;
            dojo.mouseClicked = false;
        }
        if (name == "Volcano")
        {
            bamboo.Deselect();
            dojo.Deselect();
            midnight.Deselect();
            cave.Deselect();
            volcano.Select();

            volcano.button.GetComponent<Renderer>().material = volcano.down;
            bamboo.mouseClicked = false;
            cave.mouseClicked = false;
            midnight.mouseClicked = false;
            dojo.mouseClicked = false;
        }
    }
}
