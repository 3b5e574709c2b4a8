using UnityEngine;

/// <summary>
/// Check's star.
/// Used in checkpoint mission type 0 or 33 (never used)
/// 3*5 stars rotating in the penalty zone. Touching these stars (trigger collides) give 1 star more at the end score star for the mission.  
/// </summary>
public class CheckStar : MonoBehaviour {
	private CheckMain myMission;

    void Start() {
		myMission = (CheckMain)transform.parent.GetComponent(typeof(CheckMain));
	}
	
	void OnTriggerEnter(Collider check) {
		if ( check.gameObject.layer == 8) { // body Car
			gameObject.SetActive(false);
			myMission.getStar();
		}					
	}
}
