/*
 * Shows thisGameobject only while the player is more than 1250 from the origin on x or z, toggling
 * it only when that changes; nothing is checked while Config.refreshObjectQuality is false.
 */
using UnityEngine;

public class ManageLimit : MonoBehaviour {

	private Transform player;
	public GameObject thisGameobject;
	private bool isActive;
	
    void Start() {
		player = GameObject.Find("Player").transform;
		isActive = true;
    }
	
	void Update() {
	
		if (!Config.refreshObjectQuality) {
			return;
		}
		
		bool tooFar = (Mathf.Abs(player.position.x) > 1250) || (Mathf.Abs(player.position.z) > 1250);
	
		if (!isActive && tooFar) {
			isActive = true;
			thisGameobject.SetActive(true);
		} else if (isActive && !tooFar) {
			isActive = false;
			thisGameobject.SetActive(false);
		}
	}
}
