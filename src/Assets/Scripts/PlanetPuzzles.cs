/*
 * Each method activates one of GameController's puzzle objects. The two Earth methods share the
 * planet one puzzle, and the two planet three stages share theirs. Activating a puzzle that is
 * already active changes nothing.
 */
using UnityEngine;

public class PlanetPuzzles : MonoBehaviour {
	public bool solOpened;

	public void EarthStage2(){
		GameController.gameController.planetOnePuzzle.SetActive(true);
	}

	public void EarthJetisson(){
		GameController.gameController.planetOnePuzzle.SetActive(true);
	}

	public void PlanetTwoStage4(){
		GameController.gameController.planetTwoPuzzle.SetActive(true);
	}

	public void PlanetThreeStage1(){
		GameController.gameController.planetThreePuzzle.SetActive(true);
	}

	public void PlanetThreeStage5(){
		GameController.gameController.planetThreePuzzle.SetActive(true);
	}

	public void PlanetFourStage1(){
		GameController.gameController.planetFourPuzzle.SetActive(true);
	}
}
