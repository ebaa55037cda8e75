/*
 * Holds one public flag, realityJumping, and has no behaviour.
 */
using UnityEngine;

public class JumpToReality : MonoBehaviour {
	public bool realityJumping;
}
