/*
 * Turns a kinematic body dynamic on its first hit by a layer 8 object.
 */
using UnityEngine;

public class BeginKine : MonoBehaviour {

	void OnCollisionEnter(Collision check) {
		if (check.gameObject.layer == 8 && rigidbody.isKinematic) {
			rigidbody.isKinematic = false;
		}
	}
}
