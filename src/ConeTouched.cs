using UnityEngine;

/// <summary>
/// Cone touched. for Mission type 0 &33. Penalty if the player touch a cone. 1 star less at the end.
/// </summary>
public class ConeTouched : MonoBehaviour {
	private CheckMain myCheckmain;

	void Awake() {
		myCheckmain = (CheckMain)GameObject.Find("Mission").GetComponent(typeof(CheckMain));
	}
	
	void OnTriggerEnter(Collider check) {
		if (Config.Step!=1) return;
		if ( check.gameObject.layer == 8) {
			myCheckmain.TouchCone();							
		}
	}
}
