using UnityEngine;

/// <summary>
/// Grass touched. for Mission type 0 &33. Penalty if the player go out of the road. 1 star less at the end.
/// </summary>
public class GrassTouched : MonoBehaviour {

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
