/*
 * Calls ChaseMission1.nextFind every time a layer-8 collider not named "Trash" enters.
 */
using UnityEngine;

public class DockerBslow2 : MonoBehaviour {
	public int ID;
	public ChaseMission1 myMission;
	int nbCol = 0;
	void Start()
	{
	}
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer == 8 & other.name != "Trash")
		{
			this.myMission.nextFind();
		}
	}

}
