/*
 * A rocket launcher carried by the helicopter (it sits on the Player or one of its children).
 * Launch fires one copy of rocketPrefab from the launcher's position and direction, starting at
 * the carrier's speed. When currentTarget is set, the rocket homes on it.
 */
using UnityEngine;

public class WeaponSystem : MonoBehaviour
{
	public GameObject rocketPrefab; // carries a Rocket
	public Transform currentTarget;

	public void Launch() {
		GameObject newRocket = (GameObject)Instantiate(rocketPrefab, transform.position, transform.rotation);
		Rocket myRocket = newRocket.GetComponent<Rocket>();

		float speed = 0f;
		HelicopterController carrier = GetComponentInParent<HelicopterController>();
		if (carrier != null) {
			speed = carrier.SpeedTotal;
		}
		myRocket.SetInit(speed);

		// Homing only with a target: Rocket steers toward currentTarget every step.
		myRocket.currentTarget = currentTarget;
		myRocket.isTeteChercheuse = currentTarget != null;
	}
}
