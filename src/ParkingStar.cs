using UnityEngine;

/// <summary>
/// Parking star. Mission type 2 only. Take theses 3 stars to get better score.
/// </summary>
public class ParkingStar : MonoBehaviour {
	private ParkingMain myMission;
	
	
	void Start() {
		myMission = (ParkingMain)transform.parent.GetComponent(typeof(ParkingMain));
	}
	
	void OnTriggerEnter(Collider check) {
		if ( check.gameObject.layer == 8) { // body Car
			gameObject.SetActive(false);
			myMission.getStar();
		}					
	}
}
