/*
 * Shows or hides the parent of one of two indicators: "thingmaker" selects the Thing Maker
 * indicator, and any other value, null included, selects the Idea Lister one.
 */
using UnityEngine;

public class InformerControl : MonoBehaviour {

	public void InformerUp(string which){
		if(which == "thingmaker"){
			GameController.uiController.tmIndicator.transform.parent.gameObject.SetActive(true);
		}else{
			GameController.uiController.ilIndicator.transform.parent.gameObject.SetActive(true);
		}
	}

	public void InformerClear(string which){
		if(which == "thingmaker"){
			GameController.uiController.tmIndicator.transform.parent.gameObject.SetActive(false);
		}else{
			GameController.uiController.ilIndicator.transform.parent.gameObject.SetActive(false);
		}
	}
}
