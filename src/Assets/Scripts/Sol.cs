/*
 * Absorbs physics objects that enter the sun's trigger, but only while PhysicsController.reEarth
 * is false. Each recognised body first queues its own message through WordOutputter. Its Rigidbody
 * mass is then added to the sun's; for spud and potato it is scaled by
 * PotatoProjectiles.sunMassMultiplier and an upgrade level. After that,
 * PotatoProjectiles.UpdateSol is called. Potatoes are deactivated and reset for reuse, other
 * bodies are destroyed, and both are moved under GameController.sunPotatoHold.
 */
using UnityEngine;

public class Sol : MonoBehaviour {
	private Rigidbody rb;

	void Start () {
		// rb must be set here before any trigger arrives, because OnTriggerEnter adds absorbed
		// mass to it.
		rb = this.gameObject.GetComponent<Rigidbody>();
	}

	void OnTriggerEnter(Collider other){
		if(PhysicsController.reEarth == false){
			PhysicsObject obj = other.gameObject.GetComponent<PhysicsObject>();
			if(obj != null){
				//message
				switch(obj.type){
				case "mercury":
					WordOutputter.QueueMessage(GameController.woScript.m55,"text",1.5f);
					break;
				case "venus":
					WordOutputter.QueueMessage(GameController.woScript.m57,"text",1.5f);
					break;
				case "mars":
					WordOutputter.QueueMessage(GameController.woScript.m58,"text",1.5f);
					break;
				case "ceres":
					WordOutputter.QueueMessage(GameController.woScript.m62_1,"text",1.5f);
					break;
				case "jupiter":
					WordOutputter.QueueMessage(GameController.woScript.m60,"text",1.5f);
					break;
				case "saturn":
					WordOutputter.QueueMessage(GameController.woScript.m59,"text",1.5f);
					break;
				case "uranus":
					WordOutputter.QueueMessage(GameController.woScript.m56,"text",1.5f);
					break;
				case "neptune":
					WordOutputter.QueueMessage(GameController.woScript.m61,"text",1.5f);
					break;
				case "pluto":
					WordOutputter.QueueMessage(GameController.woScript.m62,"text",1.5f);
					break;
				case "eris":
					WordOutputter.QueueMessage(GameController.woScript.m62_2,"text",1.5f);
					break;
				}
				//planets
				switch(obj.type){
				// spud and potato get no message in the first switch but are absorbed here; any
				// other type passes through both switches unchanged.
				case "spud":
				case "potato":
				case "mercury":
				case "venus":
				case "mars":
				case "ceres":
				case "jupiter":
				case "saturn":
				case "uranus":
				case "neptune":
				case "pluto":
				case "eris":
					//adjust mass - potatoes called; spudMassUpgrade, potatoMassUpgrade
					if(obj.type == "spud" || obj.type == "potato"){
						int multiplier = 1;
						if(obj.type == "spud"){
							multiplier = GameController.potatoProjectiles.spudMassUpgrade;
						}else{
							multiplier = GameController.potatoProjectiles.potatoMassUpgrade;
						}
						// Example: a 2 kg spud with an upgrade of 3 and a sunMassMultiplier of 10
						// adds 2 × 10 × 3 = 60 kg.
						rb.mass += obj.rb.mass * PotatoProjectiles.sunMassMultiplier * multiplier;
					}else{
						rb.mass += obj.rb.mass;
					}
					PotatoProjectiles.UpdateSol();
					obj.RemovePhysics();

					//if thing is future potato then reset it
					if(obj.type == "spud" || obj.type == "potato"){
						obj.gameObject.SetActive(false);
						obj.landed = false;
						obj.rb.isKinematic = false;
					}else{
						Destroy(obj.gameObject);
					}
					//swap object to be child of sol
					obj.gameObject.transform.SetParent(GameController.sunPotatoHold);
					break;
				}
			}
		}
	}
}
