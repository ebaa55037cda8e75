/*
 * TravelSequence shows the white flash and resets the solar system, with timeTravelling true only
 * while those two calls run.
 */
using UnityEngine;

public class TimeTravel : MonoBehaviour {
	public static bool timeTravelling;
	public PlanetLookerToggle planetLookerToggle;

	public void TravelSequence(){
		timeTravelling = true;
		GameController.gameController.WhiteFlashEffect();
		GameController.physicsController.ResetSolarSystem();
		timeTravelling = false;
	}
}
