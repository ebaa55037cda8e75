/*
 * ToggleSettings flips the shared settingsOpen flag and shows or hides the settings panel to
 * match; SoftRestart reloads the active scene by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Options : MonoBehaviour {
	public static bool settingsOpen;

	public void ToggleSettings(){
		settingsOpen = !settingsOpen;
		GameController.uiController.settingsBg.gameObject.SetActive(settingsOpen);
	}

	public void SoftRestart(){
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
}
