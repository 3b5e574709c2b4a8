/*
 * Each frame copies the rotation of the camera found as main in Awake.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour {
	private Transform thisTransform;
	private Transform camTransform;
	
	void Awake() {
		thisTransform = transform;
		camTransform = Camera.main.transform;
	}
	
	void Update() {
		thisTransform.rotation = camTransform.rotation;
	}
}
