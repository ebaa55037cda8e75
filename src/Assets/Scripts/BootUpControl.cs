/*
 * Only state lives here: a static booting-up flag shared by all instances, and a current panel
 * name for each instance.
 */
using UnityEngine;

public class BootUpControl : MonoBehaviour {
	public static bool bootingUp;
	public string currentPanel;
}
