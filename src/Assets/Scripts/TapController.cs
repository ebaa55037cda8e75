/*
 * Tracks which research entry is expanded and which panel has focus. ExpandResearch collapses the
 * previous entry first, so at most one entry is expanded at a time. MoveDynamicSpreadTo maps 0, 1
 * and 2 to "ps", "pl" and "wo", and leaves panelFocus unchanged for any other number.
 */
using UnityEngine;

public class TapController : MonoBehaviour {
	public static string psFocus = "thingmaker";
	public static string panelFocus;
	public static ItemData selectedItem;
	public static bool tapEnabled;
	public float itemFadeDuration;
	ResearchData expanded;

	public void ExpandResearch(ResearchData rd){
		ContractResearch();
		expanded = rd;
		rd.ShiftLayout(true);
	}

	public void ContractResearch(){
		if(expanded != null){
			expanded.ShiftLayout(false);
			expanded = null;
		}
	}

	public void ContractItems(){
		selectedItem = null;
	}

	public void MoveDynamicSpreadTo(int panel){
		switch(panel){
			case 0:
			panelFocus = "ps";
			break;
			case 1:
			panelFocus = "pl";
			break;
			case 2:
			panelFocus = "wo";
			break;
		}
	}
}
