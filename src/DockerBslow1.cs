/*
 * Works like DockerBslow, but reports to an inspector-assigned FlyingCowMission and ignores any
 * collider named "Trash" on both entry and exit, so the count stays balanced.
 */
using UnityEngine;

public class DockerBslow1 : MonoBehaviour {
	public int ID;
	public FlyingCowMission myMission;
	int nbCol = 0;
	void Start()
	{
	}
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer == 8 & other.name != "Trash")
		{
			nbCol++;
			this.myMission.EnterSlowMode(this.ID);
		}
	}
	public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.layer == 8 & other.name != "Trash")
		{
			nbCol--;
			if(nbCol <= 0)
			{
				
				this.myMission.ExitSlowMode();
				nbCol = 0;
			}
		}
	}
}
