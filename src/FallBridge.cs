/*
 * Fails the current DodgeMain mission as soon as a collider on layer 8 enters this trigger during
 * a mission.
 */
using UnityEngine;

public class FallBridge : MonoBehaviour
{
	DodgeMain myCheckmain;
	
	void Awake()
	{
		myCheckmain = (DodgeMain)GameObject.Find("Mission").GetComponent(typeof(DodgeMain));
	}
	
	
	void OnTriggerEnter(Collider check)
	{
		if(Config.Step!=Config.INMISSION)
			return;

		if(check.gameObject.layer == 8)
		{
			myCheckmain.MissionFailed();
		}
	}
}
