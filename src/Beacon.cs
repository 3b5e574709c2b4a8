/*
 * Moves the child BeaconRings down at Speed per second and lifts each by maxY minus minY once it
 * drops below minY; with 0 and 100, a ring at -2 goes to 98.
 */
using UnityEngine;

public class Beacon : MonoBehaviour {
	public float Speed = 200;
	public float minY;
	public float maxY;
	private Vector3 pos = Vector3.zero;
	private BeaconRing[] allRing;
	
	void Start() {
		allRing = GetComponentsInChildren<BeaconRing>();
	}
	
	void Update () {
		foreach (BeaconRing br in allRing) {
			pos = br.transform.position;
			pos.y -= Time.deltaTime * Speed;
			if (pos.y < minY) {
				pos.y += (maxY - minY);
			} 
			br.transform.position = pos;
		}
	}
}
