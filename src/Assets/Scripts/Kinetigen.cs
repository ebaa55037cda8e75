/*
 * Destroys every child of the panel hold or of the walker hold on request; the holds themselves
 * remain.
 */
using UnityEngine;

public class Kinetigen : MonoBehaviour {
	public Transform panelHold;
	public Transform walkerHold;

	public void DestroyPanels(){
		foreach(Transform t in panelHold){
			Destroy(t.gameObject);
		}
	}

	public void ClearWalkers(){
		foreach(Transform t in walkerHold){
			Destroy(t.gameObject);
		}
	}
}
