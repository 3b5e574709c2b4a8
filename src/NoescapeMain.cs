/*
 * Counts opponents as they leave play and settles the mission once enough are counted. Awake
 * resets the shared Config scores and Start picks the header text from opt3. While Config.Step is
 * 1, isOUT and finishOK advance the counters until currentScore2 reaches opt2, and missionFin then
 * decides win or loss.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Noescape main. Push AI out of center circle. 
/// Could be configured if mission use all AI cars, or maybe one only. (push One car)
/// </summary>
public class NoescapeMain : MonoBehaviour {

	private Write myWrite;
	
	private ManageMission manageMission;

	void Awake() {
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
	}
	
	void Start() {
		if (Config.currentMISSION.opt3 == 1) myWrite.ecrireTopLeft ("Crash all the gangsters !",0, false);
		else myWrite.ecrireTopLeft ("Push the opponents off the bridge !",0, false);
	}
	
	
	/// <summary>
	/// Counts a pushed-out opponent in both counters. currentScore2 tracks every opponent settled,
	/// while currentScore tracks only those pushed out.
	/// </summary>
	public void isOUT( bool playMusic) {
		if (Config.Step!=1) return;
		Config.currentScore2++;
		Config.currentScore++;
		if (playMusic == true) audio.Play(); 
		if (Config.currentScore2 >= Config.currentMISSION.opt2) missionFin ();
	}
	
	
	public void finishOK() {
		if (Config.Step!=1) return;
		Config.currentScore2++;
		if (Config.currentScore2 >= Config.currentMISSION.opt2) missionFin ();
	}
	
	/// <summary>
	/// Loses if no opponent was pushed out. Otherwise stars rise with the count: with star3 3 and
	/// star2 2, a score of 2 gives 2 stars.
	/// </summary>
	void missionFin ()
	{
		if (Config.currentScore == 0) {  // killed
			myWrite.hasFailedExplication = true;
			myWrite.failedExplication = "All opponents are escaped...";
			manageMission.LostMission ();
		} else {
			int myscore = (int)Config.currentScore;
			// check stars
			if (myscore >= Config.currentMISSION.star3)
				Config.winNbStar = 3;
			else if (myscore >= Config.currentMISSION.star2)
				Config.winNbStar = 2;
			else
				Config.winNbStar = 1;
			
			Config.winScore = myscore.ToString ();  
			manageMission.WinMission ();
		}
	}
}
