/*
 * A rocket launcher carried by the helicopter: the Player or one of its children, or, for a
 * launcher that a mission prefab holds, the Player itself. Launch fires one copy of rocketPrefab
 * from launchOffset in the carrier's space, in the carrier's direction, starting at the carrier's
 * speed. When currentTarget is set, the rocket homes on it.
 */
using UnityEngine;

public class WeaponSystem : MonoBehaviour
{
	public GameObject rocketPrefab; // carries a Rocket
	public Transform currentTarget;

	public Vector3 launchOffset = new Vector3(0f, -0.8f, 4.5f); // under the nose, in the carrier's space

	public void Launch() {
		HelicopterController carrier = GetComponentInParent<HelicopterController>();
		if (carrier == null) {
			carrier = GameObject.Find("Player").GetComponent<HelicopterController>();
		}
		Transform from = carrier.transform;
		GameObject newRocket = (GameObject)Instantiate(rocketPrefab, from.position + from.rotation * launchOffset, from.rotation);
		Rocket myRocket = newRocket.GetComponent<Rocket>();
		myRocket.SetInit(carrier.SpeedTotal);

		// Homing only with a target: Rocket steers toward currentTarget every step.
		myRocket.currentTarget = currentTarget;
		myRocket.isTeteChercheuse = currentTarget != null;
	}
}
