using UnityEngine;

/// <summary>
/// Radar star. Mission type 3. Take 3 star to get more points.
/// </summary>
public class RadarStar : MonoBehaviour {
	private RadarMain myMission;
	
	
	void Start() {
		myMission = (RadarMain)transform.parent.GetComponent(typeof(RadarMain));
	}
	
	void OnTriggerEnter(Collider check) {
		if ( check.gameObject.layer == 8) { // body Car
			gameObject.SetActive(false);
			myMission.getStar();
		}					
	}
}
