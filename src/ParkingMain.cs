using UnityEngine;

/// <summary>
/// Parking street. Mission type 2. Follow car and parks it. Take also stars.
/// </summary>
public class ParkingMain : MonoBehaviour {
	private Write myWrite;
	private HelicopterController myPlayer;

	void Awake() {
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
	}
	
	void Start () {
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		myWrite.ecrireTopLeft ("Follow your friend",0, true); // type of mission
	}
	
	public void MissionOK () { // not used
		if (Config.currentScore>=Config.currentMISSION.star3) Config.winNbStar=3;
		else if (Config.currentScore>=Config.currentMISSION.star2) Config.winNbStar=2;
		else Config.winNbStar=1;
		Config.winScore = Config.currentScore.ToString();
	}
	
	
	public void getStar () {
		audio.Play();
		Config.currentScore++;
		
	}
	

}
