/*
 * While a layer 8 collider stays in this trigger, the next physics step accelerates Player by (X,
 * 0, Z) times force, then the flag clears.
 */
using UnityEngine;

public class RepousseLimite : MonoBehaviour {
	public int X;
	public int Z;
	public float force;
	public bool activeRepousse;
	private Rigidbody myPlayer;
	
	void Start () {
		myPlayer = GameObject.Find("Player").rigidbody;
	}
	
	void FixedUpdate () {
		if (activeRepousse) {
			myPlayer.rigidbody.AddForce(X*force,0,Z*force,ForceMode.Acceleration);
			activeRepousse = false;
		}
	}
	
	void OnTriggerStay(Collider other) {
		if (other.gameObject.layer == 8) {
			activeRepousse = true;
		}
	}
}
