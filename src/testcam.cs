/*
 * In each physics step, turns this object toward the target, shifted by rotateView, by a fraction
 * of Time.deltaTime times smooth; for example, 0.02 with smooth 5 moves it about 10% of the way.
 */
using UnityEngine;

public class testcam : MonoBehaviour {

	public Transform target;

	public float smooth;
	
	public Vector3 lookRT;
	public Vector3 velrf;
	public Vector3 rotateView;
	
	// Update is called once per frame
	void Update () {
		Vector3 targetDir = target.position - transform.position;
		
		

		
	}
	
	void FixedUpdate() {
		Vector3 targetDir = (target.position - transform.position) + rotateView;
		
		Quaternion rotation = Quaternion.LookRotation(targetDir);
		transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * smooth);
	}
}
