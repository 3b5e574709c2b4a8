using UnityEngine;

/// <summary>
/// Parcours star. 3 found in 1 comples. Take them to gain stars at the end. For mission type 1.
/// </summary>
public class ParcoursStar : MonoBehaviour {
	private ParcoursMain myWaterLand;
	
	
	void Start() {
		myWaterLand = (ParcoursMain)transform.parent.GetComponent(typeof(ParcoursMain));
	}
	
	void OnTriggerEnter(Collider check) {
		if ( check.gameObject.layer == 8) { // body Car
			gameObject.SetActive(false);
			myWaterLand.getStar();
		}					
	}
}
