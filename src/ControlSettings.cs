/*
 * Holds the response curves of the flight controls, set in the inspector on the Main Camera.
 * PlayerMoveCopter2 copies them in Awake and evaluates each on the size of an input (0 to 1),
 * putting the sign back itself, so a curve only covers 0 to 1. By default each is linear.
 */
using UnityEngine;

public class ControlSettings : MonoBehaviour
{
	public AnimationCurve FORWARD_CURVE = AnimationCurve.Linear(0, 0, 1, 1);
	public AnimationCurve GYRO_CURVE = AnimationCurve.Linear(0, 0, 1, 1);
	public AnimationCurve TURN_CURVE = AnimationCurve.Linear(0, 0, 1, 1);
	public AnimationCurve STRAFE_CURVE = AnimationCurve.Linear(0, 0, 1, 1);
	public AnimationCurve THRUST_CURVE = AnimationCurve.Linear(0, 0, 1, 1);
}
