/*
 * The same collectible as DockerBstar, but the mission it reports to is assigned in the inspector.
 */
using UnityEngine;

public class DockerBstar1 : MonoBehaviour {
	public FlyingCowMission myWaterLand;
	
	// Use this for initialization
	void Start () {

	}
	void OnTriggerEnter(Collider check)
	{
		if (check.gameObject.layer == 8) {
			this.gameObject.SetActive(false);
			this.myWaterLand.getStar();
		}
	}
}
