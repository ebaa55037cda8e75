/*
 * Keeps the power total and the rate at which it grows. UpdatePowerGain rebuilds the rate from the
 * ItemData on every child of thingMakerList, and ItemData.MakeThing calls it after each purchase.
 * Every frame, Update adds rate × frame time to the static power, then refreshes the power readout
 * and the idea cost colours.
 */
using System.Collections.Generic;
using UnityEngine;

public class HoldResources : MonoBehaviour {
	public static float power;
	public static Transform thingMakerList;
	public static float idlePowerCap = 3600;
	public static float irishPride = 1;
	public static float kinetigenPower;
	public GameObject noThings;
	public GameObject noIdeas;
	public List<SpudaliteRotateFire> spudaliteLasers = new List<SpudaliteRotateFire>();
	float powerGain;

	void Update () {
		power += powerGain * Time.deltaTime;
		UpdatePower();
	}

	public void UpdatePower(){
		GameController.uiController.staticPower.text = power.ToString("n0");
		// Arabic text goes through ArabicSupport's ArabicFixer before display; every other
		// language is shown as stored.
		if(Localise.language != "AR"){
			GameController.uiController.staticUnits.text = GameController.localise.currentPowerUnit[Localise.languageInt];
		}else{
			GameController.uiController.staticUnits.text = ArabicSupport.ArabicFixer.Fix(GameController.localise.currentPowerUnit[Localise.languageInt]);
		}
		GameController.holdResearch.CheckResearchAffordable();
	}

	public void UpdatePowerGain(){
		powerGain = 0;
		foreach(Transform t in thingMakerList){
			ItemData item = t.GetComponent<ItemData>();
			// A row adds powerGain × multiplier × count, and the sum is then scaled by irishPride;
			// e.g. 3 solar panels at 1/s plus 2 probetatos at 5/s give 13/s, or 26/s with
			// irishPride at 2.
			powerGain += item.powerGain * item.multiplier * item.count;
		}
		powerGain *= irishPride;
		GameController.uiController.staticPerSecond.text = powerGain.ToString("n0") + "/s";
	}
}
