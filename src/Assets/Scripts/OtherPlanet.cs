using UnityEngine;

public class OtherPlanet : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		TriggerHit(other);
	}

	public void TriggerHit(Collider other){
		PhysicsObject physObj = other.gameObject.GetComponent<PhysicsObject>();
		if(physObj != null){
			physObj.RemovePhysics();
		}
	}
}
