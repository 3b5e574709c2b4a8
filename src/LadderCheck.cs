using UnityEngine;

/// <summary>
/// Ladder check. Only for MIssion type 11 ->Flying Cow.
/// Check if the player come near the ladder.
/// </summary>
public class LadderCheck : MonoBehaviour {

	private RescueHeli myMission;
	private Transform myHeli;
	public Transform Fleches;
	private Vector3 tmp = Vector3.zero;
	
	void Start() {
		myMission = transform.parent.gameObject.GetComponent<RescueHeli> ();
		myHeli = GameObject.Find ("Player").transform;
	}

	void Update () {
		tmp.y = myHeli.eulerAngles.y;
		Fleches.eulerAngles = tmp;
	}

	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.layer == 8 && other.CompareTag("Body") ) myMission.EnterLadderCheck ();
	}
}
