/*
 * Adds a constant downward acceleration of 8 to a non-kinematic body each physics step.
 */
using UnityEngine;

public class AddGravity : MonoBehaviour {

	void FixedUpdate() {
		if (!rigidbody.isKinematic) {
			rigidbody.AddForce(-Vector3.up*8, ForceMode.Acceleration); 
		}
	}
 
}
