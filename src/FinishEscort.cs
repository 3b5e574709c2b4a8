/*
 * Any collider entering the trigger stops the AI car and completes the escort.
 */
using UnityEngine;

public class FinishEscort : MonoBehaviour {
	public FollowCar mission;
	public CarAIControlLighto aicar;

	void OnTriggerEnter (Collider other) {
		aicar.driving = false;
		mission.Complete();
	}
}
