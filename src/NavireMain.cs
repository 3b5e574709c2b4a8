using UnityEngine;

/// <summary>
/// Boat landing. Mission type 36. Land on the boat's pad: the time in whole seconds, 3 stars when landed backwards.
/// </summary>
public class NavireMain : MonoBehaviour {
	private Write myWrite;
	private Transform myPlayer;
	private float mytime;
	public Transform Boat;

	void Awake() {
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myPlayer = GameObject.Find("Player").transform;
	}

	void Start () {
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		myWrite.ecrireTopLeft ("Land on the boat",0, true); // type of mission
	}

	void Update () {
		if (Config.Step!=Config.INMISSION) return;
		mytime += Time.deltaTime;
		Config.currentScore = (int)mytime;
		Config.winScore = Config.currentScore.ToString();
		// backwards: the Player's forward nearer the boat's back than its sides
		Config.currentScore2 = Vector3.Angle(myPlayer.forward, Boat.forward) > 135 ? 1 : 0;
	}

	public void MissionOK () {
		if (Config.currentScore2!=0) Config.winNbStar=3;
		else if (Config.currentScore<=Config.currentMISSION.star2) Config.winNbStar=2;
		else Config.winNbStar=1;
		Config.winScore = Config.currentScore.ToString();
	}
}
