/*
 * A slow-mode zone for WreckMain. It counts layer-8 colliders inside in nbCol and passes entry
 * with its ID to the parent mission, reporting exit only when the last collider leaves. The count
 * is clamped back to 0.
 */
using UnityEngine;

public class WreckSlowmode : MonoBehaviour {
	public int ID;
	WreckMain myMission;
	int nbCol = 0;
	void Start()
	{
		this.myMission = transform.parent.GetComponent<WreckMain>();
	}
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer == 8)
		{
			nbCol++;
			this.myMission.EnterSlowMode(this.ID);
		}
	}
	public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.layer == 8)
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
