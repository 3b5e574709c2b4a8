/*
 * Toggles every object in allActive when the player crosses Config.ObjectDistance times
 * DistanceMult; with 400 and 0.5 they show below 200.
 */
using UnityEngine;

public class ManageObjectDetail : MonoBehaviour {

	private Transform thisTransform;
	private Transform player;
	private bool isActive;
	public float DistanceMult = 1;
	public GameObject[] allActive;
	
    void Start() {
		thisTransform = transform;
		player = GameObject.Find("Player").transform;
		// Starting true means a player already out of range hides them on the first checked frame.
		isActive = true;
    }
	
	void Update() {
	
		if (!Config.refreshObjectQuality) {
			return;
		}
		float d = Utils.DistanceFast(player.position, thisTransform.position);
	
		if (!isActive && d < Config.ObjectDistance*DistanceMult) {
			isActive = true;
			ActiveAll(true);
		} else if (isActive && d >= Config.ObjectDistance*DistanceMult) {
			isActive = false;
			ActiveAll(false);
		}
	}
	
	void ActiveAll(bool yes) {
		foreach (GameObject theObj in allActive) {
			theObj.SetActive(yes);
		}
	}
}
