/*
 * Highlights one choice in a group of selectable objects by swapping renderer materials. Select
 * maps a name string to an index in currentItem, gives the matching object the lit material and
 * the rest of its group the unlit one, and clears the selected flag on other weapon slots. Reset
 * returns item1 to item4 to unselected and unlit. Both methods need lit, unlit and each referenced
 * EQSelection assigned and carrying a Renderer.
 */
using UnityEngine;

public class SelectionControl : MonoBehaviour {
	/// <summary>
	/// Given to the highlighted object, while unlit goes to every other object in the same group.
	/// </summary>
	public Material lit;
	public Material unlit;
	public string currentItemType;
	/// <summary>
	/// Set only by Select: 1 to 4 for weapon names, 0 to 4 for fur names, so "Weapons3" and "Fur3"
	/// both leave 3 here. Reset leaves it at its last value.
	/// </summary>
	public int currentItem;
	public EQSelection item1;
	public EQSelection item2;
	public EQSelection item3;
	public EQSelection item4;
	public EQSelection item5;
	public EQSelection item6;
	public EQSelection item7;
	public EQSelection item8;
	public EQSelection fur0;
	public EQSelection fur1;
	public EQSelection fur2;
	public EQSelection fur3;
	public EQSelection fur4;

	/// <summary>
	/// Clears the selected flag and applies unlit to item1 through item4 only; the fur objects keep
	/// their materials.
	/// </summary>
	public void Reset(){
		item1.selected = false;
		item2.selected = false;
		item3.selected = false;
		item4.selected = false;
		
		item1.GetComponent<Renderer> ().material = unlit;
		item2.GetComponent<Renderer> ().material = unlit;
		item3.GetComponent<Renderer> ().material = unlit;
		item4.GetComponent<Renderer> ().material = unlit;

	}


	/// <summary>
	/// Matches name exactly and case-sensitively; an unmatched string falls through the switch and
	/// changes nothing. Each weapon case leaves the chosen item's selected flag as it was, so
	/// setting it falls to the caller. "Weapons1" and "Weapons1F" do the same thing.
	/// </summary>
	public void Select(string name){
		switch (name) {
		case "Weapons1":
			currentItem=1;
			item1.GetComponent<Renderer> ().material = lit;
			item2.GetComponent<Renderer> ().material = unlit;
			item3.GetComponent<Renderer> ().material = unlit;
			item4.GetComponent<Renderer> ().material = unlit;
			item2.selected = false;
			item3.selected = false;
			item4.selected = false;
			break;
		case "Weapons1F":
			currentItem=1;
			item1.GetComponent<Renderer> ().material = lit;
			item2.GetComponent<Renderer> ().material = unlit;
			item3.GetComponent<Renderer> ().material = unlit;
			item4.GetComponent<Renderer> ().material = unlit;
			item2.selected = false;
			item3.selected = false;
			item4.selected = false;
			break;
		case "Weapons2":
			currentItem=2;
			item1.GetComponent<Renderer> ().material = unlit;
			item2.GetComponent<Renderer> ().material = lit;
			item3.GetComponent<Renderer> ().material = unlit;
			item4.GetComponent<Renderer> ().material = unlit;
			item1.selected = false;
			item3.selected = false;
			item4.selected = false;
			break;
		case "Weapons3":
			currentItem=3;
			item1.GetComponent<Renderer> ().material = unlit;
			item2.GetComponent<Renderer> ().material = unlit;
			item3.GetComponent<Renderer> ().material = lit;
			item4.GetComponent<Renderer> ().material = unlit;
			item2.selected = false;
			item1.selected = false;
			item4.selected = false;
			break;
		case "Weapons4":
			currentItem=4;
			item1.GetComponent<Renderer> ().material = unlit;
			item2.GetComponent<Renderer> ().material = unlit;
			item3.GetComponent<Renderer> ().material = unlit;
			item4.GetComponent<Renderer> ().material = lit;
			item1.selected = false;
			item3.selected = false;
			item2.selected = false;
			break;
		// Fur cases recolour fur0 to fur4 only, yet clear selected on item1 to item3, leaving
		// weapon materials and item4.selected untouched.
		case "Fur0":
			currentItem=0;
			fur0.GetComponent<Renderer> ().material = lit;
			fur1.GetComponent<Renderer> ().material = unlit;
			fur2.GetComponent<Renderer> ().material = unlit;
			fur3.GetComponent<Renderer> ().material = unlit;
			fur4.GetComponent<Renderer> ().material = unlit;
			item1.selected = false;
			item3.selected = false;
			item2.selected = false;
			break;
		case "Fur1":
			currentItem=1;
			fur0.GetComponent<Renderer> ().material = unlit;
			fur1.GetComponent<Renderer> ().material = lit;
			fur2.GetComponent<Renderer> ().material = unlit;
			fur3.GetComponent<Renderer> ().material = unlit;
			fur4.GetComponent<Renderer> ().material = unlit;
			item1.selected = false;
			item3.selected = false;
			item2.selected = false;
			break;
		case "Fur2":
			currentItem=2;
			fur0.GetComponent<Renderer> ().material = unlit;
			fur1.GetComponent<Renderer> ().material = unlit;
			fur2.GetComponent<Renderer> ().material = lit;
			fur3.GetComponent<Renderer> ().material = unlit;
			fur4.GetComponent<Renderer> ().material = unlit;
			item1.selected = false;
			item3.selected = false;
			item2.selected = false;
			break;
		case "Fur3":
			currentItem=3;
			fur0.GetComponent<Renderer> ().material = unlit;
			fur1.GetComponent<Renderer> ().material = unlit;
			fur2.GetComponent<Renderer> ().material = unlit;
			fur3.GetComponent<Renderer> ().material = lit;
			fur4.GetComponent<Renderer> ().material = unlit;
			item1.selected = false;
			item3.selected = false;
			item2.selected = false;
			break;
		case "Fur4":
			currentItem=4;
			fur0.GetComponent<Renderer> ().material = unlit;
			fur1.GetComponent<Renderer> ().material = unlit;
			fur2.GetComponent<Renderer> ().material = unlit;
			fur3.GetComponent<Renderer> ().material = unlit;
			fur4.GetComponent<Renderer> ().material = lit;
			item1.selected = false;
			item3.selected = false;
			item2.selected = false;
			break;
		}
	}
}
