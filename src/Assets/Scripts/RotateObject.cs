/*
 * Rotates this object each frame by axis degrees, in its local space.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {
	public Vector3 axis;


	void Update () {
		this.gameObject.transform.Rotate(axis.x,axis.y,axis.z);

	}
}
