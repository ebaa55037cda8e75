/*
 * Holds research state, much of it in statics read elsewhere, and the effects of finished
 * research. CheckResearchAffordable recolours each idea's cost span by comparing its cost with
 * HoldResources.power, and HoldResources.UpdatePower calls it on every power update. Most of the
 * Research methods are what an idea's ResearchThing calls. Each one sets a flag, starts an effect
 * on another controller, spawns an object or raises a limit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HoldResearch : MonoBehaviour {
	public static bool boosterActivated;
	public static Transform ideaList;
	public static bool ruinsRevealed;
	public static bool ruinsAnalysed;
	public static float ruinsData;
	public float ruinsDataRequired;
	public List<string> researchComplete = new List<string>();
	public List<string> researchRevealed = new List<string>();
	public Text atmosphereDataText;
	public Text inhabitantsDataText;
	public ForceField forceField;

	public void CheckResearchAffordable(){
		foreach(Transform idea in ideaList){
			ResearchData rd = idea.GetComponent<ResearchData>();
			// The test is >=, so an idea whose cost equals the current power already gets the
			// first colour; e.g. 5,000 power and a cost of 5,000 picks the first colour.
			if(HoldResources.power >= rd.cost){
				rd.costSpan.color = new Color32(0,255,194,255);
			}else{
				rd.costSpan.color = new Color32(255,223,90,255);
			}
		}
	}

	public void RuinsAnalysed(){
		ruinsAnalysed = true;
	}

	public void ResearchApproachEventHorizon(){
		PhysicsController.approachEventHorizon = true;
	}

	public void ResearchEnterPlanetFour(){
		forceField.DisableForceField();
	}

	public void ResearchEscapePlanetFour(){
		Instantiate(GameController.gameController.endingOne, GameController.gameController.endingHold, false);
		GameController.endingOnePlayed = true;
	}

	public void ResearchPlanetBooster(){
		// Records the sun's mass and diameter at the moment of research and resets the multiplier
		// to 1 before the booster starts. GameScene.Build only overwrites the two start values
		// while boosterActivated is false.
		PotatoProjectiles.startSunMass = PhysicsController.sol.rb.mass;
		PotatoProjectiles.startSunDiameter = PhysicsController.sol.transform.localScale.x;
		PotatoProjectiles.sunMassMultiplier = 1;
		GameController.physicsController.ActivateBooster();
	}

	public void ResearchPodModule(){
		// The pod is created as a child of the hopper's transform, so it moves with the hopper.
		PhysicsController.hopperPod = Instantiate(HoldPrefabs.hopperPod, PhysicsController.hopper.transform).GetComponent<PhysicsObject>();
	}

	public void ResearchPowerBattery01(){
		// Each call raises the shared cap by 3600, e.g. from its starting 3600 to 7200.
		HoldResources.idlePowerCap += 3600;
	}

	public void ResearchReturnToEarthAgain(){
		GameController.physicsController.AlignForLaunch();
	}
}
