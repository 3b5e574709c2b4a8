using UnityEngine;

/// <summary>
/// Radar collide. Mission type 3. Collision starter.
/// </summary>
public class RadarCollide :MonoBehaviour {
	public RadarMain myMission;

	void Start() {

	}

	void OnCollisionStay (Collision check) {
		if (Config.Step!=1 && Config.Step!=5) return; // 5 pause player
		if ( check.gameObject.layer ==8) {
			myMission.currentlyCollide();
		}
	}
}
