/*
 * Keeps Fleches turned to the player's yaw every frame and tells the assigned FlyingCowMission
 * when a layer 8 collider tagged Body enters its trigger.
 */
using UnityEngine;

public class LadderCheck1 : MonoBehaviour {
	
	public FlyingCowMission myMission; 
	private Transform myHeli;
	public Transform Fleches;
	private Vector3 tmp = Vector3.zero;
	
	void Start() {
		myHeli = GameObject.Find ("Player").transform;
	}
	
	void Update () {
		tmp.y = myHeli.eulerAngles.y;
		Fleches.eulerAngles = tmp;
	}
	
	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.layer == 8 && other.CompareTag("Body") ) myMission.EnterLadderCheck ();
	}
}
