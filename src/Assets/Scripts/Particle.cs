/*
 * Ages the object each frame; once lifeT reaches life, the object is deactivated and removed from
 * PhysicsController.physObjects.
 */
using UnityEngine;

public class Particle : MonoBehaviour {
	public string lifeType;
	public float lifeT;
	public float life;

	void Update () {
		lifeT += Time.deltaTime;
		if(lifeT >= life){
			gameObject.SetActive(false);
			PhysicsController.physObjects.Remove(gameObject.GetComponent<PhysicsObject>());
		}
	}
}
