/*
 * A pickup that hides itself when a layer-8 collider touches it and calls the parent
 * CanadairMain's getStar.
 */
using UnityEngine;

public class CanadairStar : MonoBehaviour {

	private CanadairMain myWaterLand;
	
	void Start () {
	    myWaterLand = (CanadairMain) transform.parent.GetComponent(typeof(CanadairMain));
	}
	
	void OnTriggerEnter(Collider check){
		if(check.gameObject.layer == 8){
		    gameObject.SetActive(false);
		    myWaterLand.getStar();
		}
	}
}
