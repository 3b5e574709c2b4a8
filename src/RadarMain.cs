/*
 * Runs a timed-contact chase where contact time builds a 0 to 100 progress value, and reaching 100
 * wins the mission. Awake picks the radar from opt1. Start schedules the radar flash, the camera
 * reset and the gyro with Invoke, while Update holds the camera unreset for a short countdown.
 * RadarCollide calls currentlyCollide on each frame of contact. MissionFailed ends the mission
 * with a loss.
 */
using UnityEngine;
/// <summary>
/// Radar main. Mission_Type 3. Touch the car for some seconds. Boolean, no week score.
/// </summary>
public class RadarMain : MonoBehaviour {
	private Write myWrite;
	private HelicopterController myPlayer;
	private RadarFlash myRadar;
	public AIMain myAICar;
	private GyroManage myGyro; // freeze uray gyro position when AI intro and hud update.
	
	private CameraMove myCameraMove;

	private float timeArrest = 0;
	public float TimeToArrest = 5; // seconds needed
	private float waitBeforeStart = 5;
	public float waitCoef = 1; // used for tweak delais before start in trailer...

	private ManageMission manageMission;
	private bool isFinnished=false;
	
	void Awake() {
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		myGyro = (GyroManage)GameObject.Find("Player").GetComponent (typeof(GyroManage));
		myCameraMove = (CameraMove)GameObject.Find("Main Camera").GetComponent (typeof(CameraMove));
		// Overrides the field's default of 5, so Update's countdown lasts about 2.4 seconds.
		waitBeforeStart = 2.4f;

		timeArrest = 0;
		isFinnished = false;
		if (Config.currentMISSION.opt1==1) myRadar = manageMission.Radar1.GetComponent<RadarFlash>();
		else if (Config.currentMISSION.opt1==2) myRadar = manageMission.Radar2.GetComponent<RadarFlash>();			
		else myRadar = manageMission.Radar3.GetComponent<RadarFlash>();			

	}
	
	void Start () {
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		myWrite.ecrireTopLeft ("Chase and collide the car\nto arrest it",0, true); // type of mission

		// With waitCoef 1 the flash fires at 2 s and the view reset at 2.5 s, just after Update's
		// 2.4 s countdown stops forcing the reset off. The gyro follows at 3 s.
		Invoke ("FlashRadar", 2*waitCoef);
		Invoke ("RetourCam", 2*waitCoef+0.5f);
		Invoke ("ActiveGyro", 2*waitCoef+1);
		myCameraMove.setRotate (new Vector3(0,80f,0));
	}

	void FlashRadar () {
		myRadar.activeFlash ();
	}

	void RetourCam () {
		myCameraMove.setResetView (true);
	}

	void ActiveGyro () {
		myGyro.SetForceGyro (true);
	}

	public void currentlyCollide() {
		if (isFinnished) return;
		timeArrest += Time.deltaTime;
		// Progress is a rounded-up percentage: with TimeToArrest 5, 2.5 s of contact gives 50.
		Config.currentScore2 = Mathf.Ceil(timeArrest/TimeToArrest * 100);
		if (Config.currentScore2 >=100) MissionOK ();
	}

	void Update () {
		if (waitBeforeStart >=0) {
			waitBeforeStart -= Time.deltaTime;
			myCameraMove.setResetView (false);
		}
	}
	
	// Success !	
	public void MissionOK () {
		isFinnished = true;
		myAICar.ForceFinnish();
		// Stars come from the pickups counted by getStar, not from the arrest time.
		if (Config.currentScore>=Config.currentMISSION.star3) Config.winNbStar=3;
		else if (Config.currentScore>=Config.currentMISSION.star2) Config.winNbStar=2;
		else Config.winNbStar=1;
		Config.winScore = Config.currentScore.ToString();
		manageMission.WinMission ();
	}
	
	public void MissionFailed() {
		isFinnished = true;
		myWrite.hasFailedExplication=true;
		myWrite.failedExplication = "Criminal got away!";
		manageMission.LostMission();	
	}

	public void getStar () {
		audio.Play ();
		Config.currentScore++;
	}
}
