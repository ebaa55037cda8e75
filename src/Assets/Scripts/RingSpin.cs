/*
 * Turns this object every frame by axis, read as Euler degrees per frame.
 */
using UnityEngine;

public class RingSpin : MonoBehaviour {
	public Vector3 axis;

	void Start () {
	}
	
	void Update () {
		this.gameObject.transform.Rotate(axis.x,axis.y,axis.z);
	}
}
