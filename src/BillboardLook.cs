/*
 * Orients the object like the main camera by looking along the camera's forward, using the
 * camera's up so that roll follows too.
 */
using UnityEngine;

public class BillboardLook : MonoBehaviour {
	private Camera m_Camera;
	private Transform thisTransform;
	void Awake() {
		m_Camera = Camera.main;
		thisTransform = transform;
	}
	void Update() {
		// rotate the object to face the same direction as the camera
		thisTransform.LookAt (transform.position + m_Camera.transform.rotation * Vector3.forward, m_Camera.transform.rotation * Vector3.up);
	}
}
