/*
 * Every frame, copies the target's world rotation onto this object, so it turns exactly as the
 * target does.
 */
using UnityEngine;

public class CopyShadowRotation : MonoBehaviour {
	public Transform target;

	void Update () {
		transform.rotation = target.rotation;
	}
}
