/*
 * Runs a mission where opponents are either caught or escape. isOUT counts a catch into both
 * scores, while finishOK adds only to the total of finished opponents. Once that total reaches the
 * mission's opt2, the mission ends. Both methods ignore calls unless Config.Step is 1.
 */
using UnityEngine;

public class NoEscapeMagnet : MonoBehaviour {
	
	Write myWrite;
	ManageMission manageMission;
	
	public AudioSource audioOk;
	
	public Aimant myRockets;
	public GameObject myBeacon;
	Clignote myWarn;
	
	void Awake(){
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		
		myWrite = (Write) GameObject.Find("Main Camera").GetComponent(typeof(Write));
		
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		
		PlayerMoveCopter2 pmc = (PlayerMoveCopter2) GameObject.Find("Player").GetComponent(typeof(PlayerMoveCopter2));
		pmc.myEscapeMagnet = this;
		
		myWarn = (Clignote) GameObject.Find("EndMissionCopter").GetComponent(typeof(Clignote));
		myBeacon.SetActive(false);
	}
	
	
	void Start(){
		myWrite.ecrireTopLeft("Grab the opponents to stop them !", 0, false);
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;

		myWrite.InstructionMsg("Gangster are going to escape. Grab them to stop their course!", 10, 0.5f);
	}
	
	public void isOUT(bool playMusic){
		if(Config.Step != 1)return;
		audioOk.PlayDelayed(1);
		Config.currentScore2++;
		Config.currentScore++;
		
		if(playMusic)
			audio.Play();
		
		if(Config.currentScore2 >= Config.currentMISSION.opt2){
			missionFin();
		}
	}
	
	public void finishOK(){
		if(Config.Step != 1)return;
		Config.currentScore2++;
		if(Config.currentScore2 >= Config.currentMISSION.opt2){
			missionFin();
		}
	}
	
	void missionFin(){
		// No catches means a loss. Otherwise stars come from the catch count: with star2 at 2 and
		// star3 at 4, three catches give 2 stars. The beacon and the warning then lead the player
		// to the pad.
		if(Config.currentScore == 0){
			myWrite.hasFailedExplication = true;
			myWrite.failedExplication = "All opponents are escaped...";
			manageMission.LostMission();
		}else{
			int toto = (int)Config.currentScore;
			if(toto >= Config.currentMISSION.star3)
				Config.winNbStar = 3;
			else if(toto >= Config.currentMISSION.star2)
				Config.winNbStar = 2;
			else
				Config.winNbStar = 1;
			
			Config.winScore = toto.ToString();
			
			myBeacon.SetActive(true);
			
			myWrite.ecrireTopLeft("Good Work ! Land on the pad", 2, true);
			
			myWrite.InstructionMsg("Good Work ! Now land on the helipad", 7, 0.5f);
			
			myWarn.setWarning(true);
		}
	}
	
	public void SecondBT(){
		myRockets.DettachObj();
	}
}
