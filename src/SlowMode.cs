/*
 * A trigger that moves the parent RescueHeli into its slow approach step when a layer 8 object
 * enters.
 */
using UnityEngine;

public class SlowMode : MonoBehaviour {
	
	RescueHeli myMission;
	
	
	void  Start ()
	{
		myMission = transform.parent.GetComponent<RescueHeli>();
	}
	
	public void  OnTriggerEnter ( Collider other  )
		{
		if (other.gameObject.layer ==8)
				myMission.EnterSlowMode();
		}
}
