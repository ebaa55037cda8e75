/*
 * Runs one Thing Maker row. Start has the UI controller resize the row, then shows it only if
 * conditionsMet is set. MakeThing buys one when power is at least cost: it raises count, refreshes
 * the row and has HoldResources recompute the per-second gain. It then spawns the prefab, if there
 * is one, into the current planet's orbiting probe hold.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemData : MonoBehaviour {
	public int count;
	public float powerGain;
	public float multiplier = 1;
	public bool conditionsMet;
	public int cost;
	public GameObject prefab;

	void Start () {
		GameController.uiController.ResizeItem(gameObject);
		UpdateInfo();
	}

	public void UpdateInfo(){
		transform.Find("Count").GetComponent<Text>().text = count.ToString();
		// The row's visibility always follows conditionsMet, so a row whose conditions are unmet
		// is hidden even if its count is above zero.
		gameObject.SetActive(conditionsMet);
	}

	public void MakeThing(){
		if(HoldResources.power >= cost){
			HoldResources.power -= cost;
			count++;
			UpdateInfo();
			GameController.holdResources.UpdatePowerGain();
			// A row without a prefab, such as the solar panel, only adds to the power gain.
			if(prefab == null){
				return;
			}
			// Planet one's hold is the default; any currentPlanet other than the three named cases
			// uses it.
			Transform hold = GameController.orbitingProbeHold;
			switch(GameController.currentPlanet){
			case "planetTwo":
				hold = GameController.gameController.planetTwoOrbitingProbeHold;
				break;
			case "planetThree":
				hold = GameController.gameController.planetThreeOrbitingProbeHold;
				break;
			case "planetFour":
				hold = GameController.gameController.planetFourOrbitingProbeHold;
				break;
			}
			PhysicsController.CreatePhysObj(prefab, hold, PhysicsController.hopper, 1);
		}else{
			// With too little power, nothing changes except that the disabled sound plays.
			GameController.soundController.PlaySfx(GameController.soundController.uiDisabled);
		}
	}
}
