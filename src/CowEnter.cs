/*
 * Tells the mission a cow landed, once, then destroys itself.
 */
using UnityEngine;

public class CowEnter : MonoBehaviour {

	public FlyingCowMission mission;

	void OnTriggerEnter(Collider cow)
	{
		if(cow.tag == "cow"){
			
			mission.landCow();
			Destroy(this.gameObject);
		}
	}
}
