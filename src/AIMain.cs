/*
 * State of one AI car. CarDestroy stops it, when a rocket hits it or a magnet lifts it, and marks
 * it destroyed; ForceFinnish stops it and marks it finished. Stopping turns off its
 * CarAIControlLighto driver and halts its Rigidbody, when it has them.
 */
using UnityEngine;

public class AIMain : MonoBehaviour
{
	public bool isFinnish;
	public bool isDestroyed;

	public void CarDestroy() {
		isDestroyed = true;
		StopCar();
	}

	public void ForceFinnish() {
		isFinnish = true;
		StopCar();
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
