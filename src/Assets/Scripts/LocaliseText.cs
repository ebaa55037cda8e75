/*
 * Supplies English text for the partial Localise class: research titles and descriptions, orbit
 * and status lines, and the away-power messages. Lines repeats one English string 12 times, so
 * every text can be indexed by Localise.languageInt whatever language is selected. UpdateData and
 * UpdateShipStatus write straight into UI Text. They index the orbits and statuses tables with
 * GameController.orbitingMass and GameController.shipStatus.
 */
using System.Linq;
using UnityEngine;

public partial class Localise {
	public string[] researchApproachEventHorizon = Lines("Approach Event Horizon");
	public string[] researchEnterPlanetFour = Lines("Enter Planet Four");
	public string[] researchEscapePlanetFour = Lines("Escape Planet Four");
	public string[] researchPlanetBooster = Lines("Planet Booster");
	public string[] researchPodModule = Lines("Pod Module");
	public string[] researchPowerBattery01 = Lines("Power Battery");
	public string[] researchReturnToEarthAgain = Lines("Return To Earth Again");
	/// <summary>
	/// Valid indices are 0 to 6 for orbits and 0 to 5 for statuses; any other index throws
	/// IndexOutOfRangeException.
	/// </summary>
	string[] orbits = {"Orbiting: Earth", "Orbiting: Earth", "Orbiting: Earth", "Orbiting: Earth, around a small sun", "Orbiting: Earth, boosted around the sun", "Orbiting: Earth, around a black hole", "Orbiting: Earth, around a new sun"};
	string[] statuses = {"Status: idle", "Status: idle", "Status: idle", "Status: boosting the planet", "Status: approaching the event horizon", "Status: in a new solar system"};

	public static string[] Lines(string english){
		// Twelve copies line up with the twelve entries GameScene.Build gives currentPowerUnit, so
		// any languageInt from 0 to 11 finds text.
		return Enumerable.Repeat(english, 12).ToArray();
	}

	public string CreateResearchDescription(string name){
		switch(name){
		case "ApproachEventHorizon":
			return "Send the planet towards the black hole.";
		case "EnterPlanetFour":
			return "Switch off Saturn's force field.";
		case "EscapePlanetFour":
			return "Leave Saturn behind for good.";
		case "PlanetBooster":
			return "Push the planet along its orbit and feed the sun.";
		case "PodModule":
			return "Fit a pod to the hopper.";
		case "PowerBattery01":
			return "Store more power while you are away.";
		case "ReturnToEarthAgain":
		// ReturnToEarthAgain and any unknown name, null included, get this text.
		default:
			return "Take the hopper back down to Earth.";
		}
	}

	public void UpdateData(string data){
		// Any value other than "sol" refreshes the orbit line instead. At scene start the sun line
		// reads "Sun mass: 100 / 250".
		if(data == "sol"){
			GameController.potatoProjectiles.sunMassDataText.text = "Sun mass: " + PhysicsController.sol.rb.mass.ToString("n0") + " / " + GameController.potatoProjectiles.targetSunMass.ToString("n0");
		}else{
			GameController.uiController.infoOrbit.text = orbits[GameController.orbitingMass];
		}
	}

	public void UpdateShipStatus(){
		GameController.gameController.shipStatusSpan.text = statuses[GameController.shipStatus];
	}

	public string[] PowerGained(float power){
		// E.g. power 3600 with English selected gives "While you were away, 3,600 watts were
		// gained." under a culture that groups thousands with commas.
		return Lines("While you were away, " + power.ToString("n0") + " " + currentPowerUnit[languageInt] + " were gained.");
	}

	public string[] FirstPowerGained(float power){
		return Lines("Your things kept working while you were away: " + power.ToString("n0") + " " + currentPowerUnit[languageInt] + " gained. A Power Battery could hold more.");
	}
}
