/*
 * An empty component whose static realYear is one value shared game-wide.
 */
using UnityEngine;

public class SpaceTime : MonoBehaviour {
	public static int realYear;
}
