using UnityEngine;

public class InformerControl : MonoBehaviour {

	public void InformerUp(string which){
		(which == "thingmaker" ? GameController.uiController.tmIndicator : GameController.uiController.ilIndicator).transform.parent.gameObject.SetActive(true);
	}

	public void InformerClear(string which){
		(which == "thingmaker" ? GameController.uiController.tmIndicator : GameController.uiController.ilIndicator).transform.parent.gameObject.SetActive(false);
	}
}
