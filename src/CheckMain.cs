using UnityEngine;

/* 
 * 
 * MISSION CHECKPOINT ! CRITICAL. IF MODIFYING, RETEST !!!!
 * Here we have the main mission script. Used for differents mission types. 
 * If mission type = 33, no time is calculated, and it was the orginal checkpoint mission, never used in the game.
 * Basic itération is to go to checpoint until the last one. 
 */
public class CheckMain : MonoBehaviour {
	public CheckWarn firstCheck;				// the first check in liste
	private CheckWarn currentCheck;				// the current check used for debuging
	private Clignote myWarn;
	private float mytime = 0;
	private Write myWrite;
	private bool isFinnished = false;
	private bool isTouchCone = false;
	public Transform ForcePosHeli;				// used for Forced position helicopter, like in casino for example
	public AudioSource audioStar;


	public bool passFirstCheck=false; // used for HelicopterLand
	
	private bool isCheckpointMainMission = true;


	void Awake() {	
		isTouchCone = false;
		isFinnished = false;
		mytime = 0;
		Config.winScore = "0";
		Config.currentScore = 0;
		currentCheck = firstCheck;
		myWarn = (Clignote)GameObject.Find ("EndMission").GetComponent(typeof(Clignote));
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
	}
	
	void Start() {
		currentCheck.startClignote ();
		myWrite.changeBeacon (currentCheck.transform);
		if (Config.currentMISSION.Type==33) { // 33 has never been called
			isCheckpointMainMission = false;
		} else {
			myWrite.InstructionMsg ("Test your dexterity ! Go through the checkpoints",8f, 0.5f);
		}
		myWrite.ecrireTopLeft ("Go through the checkpoints",0, true); // type of mission

	}
	// Update is called once per frame
	void Update () {
		if (!isCheckpointMainMission) return; // only for mission type 33
		if (Config.Step==1 && isFinnished==false) {
			mytime = mytime + Time.deltaTime;
			Config.winScore = mytime.ToString("F1");	// score is time useful for mission type 0
		}
	}
	
	// cone called
	public void TouchCone() {
		Config.currentScore++;
		isTouchCone = true;	// not used for score, only nb star
	}
	
	public void getStar () {
		audioStar.Play();
		Config.currentScore++;
	}
	
	// We pass the checkpoint
	public void validCheckPoint() {
		if (Config.Step!=1) return;

			passFirstCheck=true;
		
			currentCheck.stopClignote(true);
			if (currentCheck.nextCheck != null) {
					base.audio.Play();
					currentCheck = currentCheck.nextCheck;
					currentCheck.startClignote();
					myWrite.changeBeacon (currentCheck.transform);
			}
			else {  // this is the last check
					myWarn.setWarning(true); 
					isFinnished = true;
					base.audio.Play();
			myWrite.ecrireTopLeft ("Good Work ! Land on the pad",2, false);
					if (isCheckpointMainMission) {
						float scorefloat =  Mathf.Round(mytime*10f)/10f;
						if (isTouchCone==false && scorefloat  <= Config.currentMISSION.star2) Config.winNbStar=3;
						else if (scorefloat  <= Config.currentMISSION.star2) Config.winNbStar=2;
						else Config.winNbStar=1;
						Config.winScore = scorefloat.ToString("F1"); 
						// used in casino fro example for mission ended near a table
						if (ForcePosHeli) {
							Config.ForcePositionCopter= ForcePosHeli.position;
							Config.ForceRotationCopter= ForcePosHeli.rotation;
						}
					}
			}
	}
	
	// Unused forced function
	public void MissionOK () {
			isFinnished = true;
			if (Config.currentScore>=Config.currentMISSION.star3) Config.winNbStar=3;
			else if (Config.currentScore>=Config.currentMISSION.star2) Config.winNbStar=2;
			else Config.winNbStar=1;
			Config.winScore = Config.currentScore.ToString();
	}
}
