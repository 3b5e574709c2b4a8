/*
 * Reports whether the bucket sits in a layer-4 trigger. Outside Config.Step 2 and 6 it pins the
 * first joint 0.2 units above PlayerLadder; in those steps that joint turns non-kinematic.
 */
using UnityEngine;

public class Bucket : MonoBehaviour {

	private Transform thisT;
	private float newY;
	private float lastY;
	public bool isWatter;
	public Transform firstJoin;

	private Transform Target;

	void Awake(){
	    thisT = transform;
	    Target = GameObject.Find("PlayerLadder").transform;
	}
	
	void FixedUpdate(){
		if(Config.Step == 2 || Config.Step == 6){
			if(firstJoin.rigidbody.isKinematic){
				firstJoin.rigidbody.isKinematic = false;
			}
		}else{
		    lastY = newY;
		    newY = thisT.position.y;
		    firstJoin.position = Target.position + (Vector3.up*0.2f);
		    firstJoin.rotation = Target.rotation;
		}
	}
	
	void OnTriggerEnter(Collider check){
		if(check.gameObject.layer == 4){
			isWatter = true;
		}
	}
	
	void OnTriggerExit(Collider check){
	    // Leaving the trigger clears the flag only while rising, judged by Y from the last two
	    // tracked steps.
	    if(check.gameObject.layer == 4 &&  newY > lastY){
			isWatter = false;
		}
	}
}
