/*
 * State of one AI car. CarDestroy stops it, when a rocket hits it or a magnet lifts it, and tells
 * the mission main (isOUT) that the car is out; ForceFinnish stops it and marks it finished.
 * Stopping turns off its CarAIControlLighto driver and halts its Rigidbody, when it has them.
 * A car that collides with the Player (layer 8) is reported to the dodge mission's main.
 */
using UnityEngine;

public class AIMain : MonoBehaviour
{
	public bool isFinnish;

	public void CarDestroy() {
		StopCar();
		GameObject mission = GameObject.Find("Mission");
		if (mission != null) {
			mission.SendMessage("isOUT", true, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void ForceFinnish() {
		isFinnish = true;
		StopCar();
	}

	void OnCollisionEnter(Collision check) {
		if (check.gameObject.layer != 8) {
			return;
		}
		GameObject mission = GameObject.Find("Mission");
		DodgeMain dodge = mission != null ? mission.GetComponent<DodgeMain>() : null;
		if (dodge != null) {
			dodge.CollisionAi(this);
		}
	}

	private void StopCar() {
		CarAIControlLighto driver = GetComponent<CarAIControlLighto>();
		if (driver != null) {
			driver.driving = false;
		}
		if (rigidbody != null) {
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
		}
	}
}
