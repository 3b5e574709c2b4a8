/*
 * Counts down a time limit taken from opt1 while the player flies to a beacon, and ends the
 * mission when the player stops near it or time runs out. While Config.Step is 1, Update lowers
 * the time, publishes it as winScore and puts the scaled ground distance in currentScore.
 * missionOK reads winScore back to award stars.
 */
using UnityEngine;

/// <summary>
/// Rescue main. Go to the accident location before the time runs out, and stop there.
/// </summary>
public class RescueMain : MonoBehaviour {
	
	private float mytime = 0;
	public bool isFinnished = false;
	private Write myWrite;
	public Transform Beacon;
	private HelicopterController myPlayer;
	private ManageMission manageMission;
	
	private string Msg1 = "Go to the plane accident location\nGo fast !!";

	void Awake () {
		myPlayer = GameObject.Find("Player").GetComponent<HelicopterController>();
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
	}
		
	void Start() {
		isFinnished = false;
		Config.currentScore = 0;
		Debug.Log (Config.currentMISSION);
		mytime = Config.currentMISSION.opt1;
		Config.winScore = mytime.ToString("F1");
		isFinnished = false;
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		if (Config.currentMISSION.opt2==1) Msg1 = "Go to the car accident location\nGo fast !!";
		myWrite.ecrireTopLeft ( Msg1,0, true); 
	}

	void Update() {
		if (Config.Step==1 && isFinnished==false) {
			mytime = mytime - Time.deltaTime;
			if (mytime <0) {
				mytime = 0;
				missionFailed();
			}
			Config.winScore = mytime.ToString("F1");	// score only for check final

			// Uses only x and z, so height above the beacon does not count. Dividing by 1.8 and
			// rounding turns 90 units into 50.
			float distanceToBeacon = Vector2.Distance (new Vector2(Beacon.position.x,Beacon.position.z), new Vector2(myPlayer.transform.position.x,myPlayer.transform.position.z));
			Config.currentScore = Mathf.RoundToInt(distanceToBeacon/1.8f );
				
			if (myPlayer.SpeedTotal <10 && distanceToBeacon<30) missionOK();
		}
	}
	
	
			
	void missionFailed() {
		myWrite.hasFailedExplication=true;
		myWrite.failedExplication = "It is too late...";
		manageMission.LostMission();
	}
		
	public void missionOK() {
		isFinnished = true;
		float mytime = float.Parse(Config.winScore);
		// More time left earns more stars: with star3 20 and star2 10, 15 seconds remaining gives
		// 2 stars.
		if (mytime > Config.currentMISSION.star3) Config.winNbStar=3;
		else if (mytime > Config.currentMISSION.star2) Config.winNbStar=2;
		else Config.winNbStar=1;
		Config.winScore = mytime.ToString();
		manageMission.WinMission();
	}
}
