/*
 * Knocks an opponent away and destroys its AI when a layer-8 object tagged Rocket hits it before
 * the AI has finished.
 */
using UnityEngine;

public class NoEscapeOne : MonoBehaviour {
	
	AIMain myAi;
	public bool isDead = false;
	
	void Start(){
		myAi = GetComponent<AIMain>();
	}
	
	void OnCollisionEnter(Collision check){
		if(check.gameObject.layer == 8 && !myAi.isFinnish){
			if(check.gameObject.CompareTag("Rocket")){
				AddForceExplosion();
				myAi.CarDestroy();
				isDead = true;
			}
		}
	}
	
	void AddForceExplosion(){
		int i = Utils.nbRandomSens();
		
		// VelocityChange ignores mass, so the kick is the same for any body weight.
		rigidbody.AddRelativeForce(40*i,20,10*Utils.nbRandomSens3(),ForceMode.VelocityChange);
		rigidbody.AddRelativeTorque(0,10*Utils.nbRandomSens(),10*i,ForceMode.VelocityChange);
	}
}
