/*
 * Runs a timed chase: while the camera is within minDistance of the beacon, capture progress rises
 * toward 100, and outside that range it drains twice as fast. At 100 the AI car stops and the
 * elapsed seconds become stars. Progress and isCHASING are static so other scripts can read them,
 * and Awake resets them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChaseMission : MonoBehaviour {

	Write myWrite;
	ManageMission manageMission;
	public AudioSource audioOk;
	private float mytime;
	public bool isFinnished;
	public static float chasingProgress;
	public static float chasingTime;
	public Transform playerCamera;
	public Transform beacon;
	public float distance;
	public float minDistance;
	public float speedAdd;
	public static bool isCHASING;
	public CarAIControlLighto aicar;
	public AudioSource siren;
	public float sirenDist;


	public GameObject targetUI;
	public Text distanceText;
	public GameObject capturingText;
	public captureTargeto capture;




	public Renderer bodyFix;
	public bool isHide;
	public CameraMove camMove;


	void chasing () 
	{
	// isVisible holds while any camera renders the body, so the marker shows only when the car is
	// on screen and the game is not paused.
	isHide = bodyFix.isVisible;

	if(isHide && !(Time.timeScale == 0)){
			
			targetUI.SetActive(true);
			
		}else {
			targetUI.SetActive(false);
			
		}
		
		
		
	if(distance < sirenDist){
		// Uses the distance stored on the previous frame, since it is refreshed below. Volume
		// falls linearly from 0.5 at zero range to 0 at sirenDist: with sirenDist 100 and distance
		// 50, 0.5 - 0.25 = 0.25.
		siren.volume = 0.5f - distance/sirenDist/2;
	}else{
		siren.volume = 0;
	}
		distance = Vector3.Distance(playerCamera.position, beacon.position);
		if(distance <= minDistance){
			// With speedAdd 20, five seconds in range reach 100; leaving range drains progress
			// twice as fast.
			chasingProgress += Time.deltaTime *speedAdd;
			isCHASING = true;
			capturingText.SetActive(true);
			distanceText.gameObject.SetActive(false);
			
			if (chasingProgress >= 100 && ! isFinnished){
				Config.currentScore = mytime;	
				
				siren.volume = 0.05f;
				audioOk.PlayDelayed(1);
				aicar.driving = false;
				missionFin();
				isFinnished = true;				
			}	
		}else{
			distanceText.text = string.Empty +  distance.ToString("f0") + " M";
			distanceText.gameObject.SetActive(true);
			capturingText.SetActive(false);
			if(chasingProgress > 0){
				chasingProgress -= Time.deltaTime *speedAdd * 2;
				isCHASING = false;
			}
		}
	}



	void Awake () {
		
		isCHASING = false;
		chasingProgress = 0;
		playerCamera =  GameObject.Find ("Main Camera").transform;
		camMove = playerCamera.GetComponent<CameraMove>();
		camMove.target2 = aicar.transform;
		beacon = GameObject.Find ("Beacon").transform;
		mytime = 0;
		Config.winScore = "0";
		Config.currentScore = 0;
		myWrite = (Write)GameObject.Find ("Main Camera").GetComponent("Write"); 
		manageMission = GameObject.Find ("Missions").GetComponent<ManageMission>();
		capture.WorldObject = beacon.gameObject;
		capture.Cam = playerCamera.GetComponent<Camera>();
	}

	void Start () {

		myWrite.ecrireTopLeft("Chase the robber !", 0, true);
		myWrite.InstructionMsg("Gangster are going to escape. Help the police car catch him !" , 10f,0.5f);

	}
	
	void missionFin () 	
	{
		capture.gameObject.SetActive(false);
		// A zero elapsed time counts as a loss. Otherwise whole seconds are compared with the
		// mission thresholds, where lower is better: with star3 60 and star2 90, 75.4 s gives s =
		// 75 and two stars.
		if(Config.currentScore == 0) {
			myWrite.hasFailedExplication = true;
			myWrite.failedExplication = "robber are escaped...";
			manageMission.LostMission ();
		}else{
			int s = (int)Config.currentScore;
			if(s <= Config.currentMISSION.star3) 
				Config.winNbStar = 3;
			else if(s <= Config.currentMISSION.star2) 
				Config.winNbStar = 2;
			else Config.winNbStar = 1;
			Config.winScore = s.ToString();
			manageMission.WinMission ();
		}
			
	}


	
	// Update is called once per frame
	void Update () 
	{
		// winScore is rewritten each frame with one decimal. Once isFinnished is set this loop
		// stops, so missionFin's whole-second value is the one that remains.
		if(!isFinnished)
		{ 
			if(!HelicopterController.heliCrash)	
			{
		camMove.setTarget2(isCHASING);
		chasing();
		mytime += Time.deltaTime;
		if(!isFinnished) Config.winScore = mytime.ToString("F1");
			}else{
				capture.gameObject.SetActive(false);
			}
		}
	}



}
