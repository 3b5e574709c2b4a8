/*
 * Runs a two-phase search mission at night. First the HUD shows the camera's distance to the
 * beacon while the capture marker points at placeFind. nextFind then switches to the search phase:
 * it reveals the goal, swaps the visibility renderer to fix2 and aims the marker at goalCapture.
 * In that phase capture progress rises toward 100 only while the static isCHASING flag is true,
 * and reaching 100 scores the elapsed time into stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChaseMission1 : MonoBehaviour {
	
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
	
	public GameObject targetUI;
	public Text distanceText;
	public GameObject capturingText;
	public captureTargeto capture;
	
	public Renderer bodyFix;
	public bool isHide;
	public CameraMove camMove;

	public Transform goalCapture;
	public Transform placeFind;
	public bool waypointPathed;

	public Renderer fix2;


	public GameObject targetobj;
	public Color fogColor;
	public float fogDensity;

	public Color ambientColor;

	public Transform spotlighto;

	public Light direct;


	/// <summary>
	/// Must be called to enter the search phase; until then chasing only updates the distance
	/// readout and progress never grows.
	/// </summary>
	public void nextFind () {
		targetobj.SetActive(true);
		goalCapture.gameObject.SetActive(true);
		waypointPathed = true;
		capture.WorldObject = goalCapture.gameObject;
		myWrite.InstructionMsg("Use the helicopter’s searchlight to search the surrounding area for the car", 6f, 0.25f);
		bodyFix = fix2;
	}
	void chasing () 
	{
		isHide = bodyFix.isVisible;

		if(!waypointPathed){
			if(isHide && !(Time.timeScale == 0)){
				
				targetUI.SetActive(true);
				
			}else {
				targetUI.SetActive(false);
				
			}  
		}else{

			// In the search phase the marker also needs isCHASING, so it stays hidden until the
			// car is being captured.
			if(isHide && !(Time.timeScale == 0) && isCHASING){
				
				targetUI.SetActive(true);
				
			}else {
				targetUI.SetActive(false);
				
			}
		}
		
		if(waypointPathed) {
			// Capturing while the camera is within minDistance of the goal. Unlike the plain
			// chase, progress never drains in this phase.
			isCHASING = Vector3.Distance(playerCamera.position, goalCapture.position) <= minDistance;
			if(isCHASING){
				chasingProgress += Time.deltaTime *speedAdd;
				isCHASING = true;
				capturingText.SetActive(true);
				distanceText.gameObject.SetActive(false);
				
				if (chasingProgress >= 100 && ! isFinnished){
					Config.currentScore = mytime;	
	
					audioOk.PlayDelayed(1);
					missionFin();
					isFinnished = true;				
				}	
			}
		}
		else  {
			distance = Vector3.Distance(playerCamera.position, beacon.position);
			distanceText.text = string.Empty +  distance.ToString("f0") + " M";
			distanceText.gameObject.SetActive(true);
			capturingText.SetActive(false);
		}
	}
	
	
	
	void Awake () {
		
		isCHASING = false;
		chasingProgress = 0;
		direct = GameObject.Find("Directional light").GetComponent<Light>();
		playerCamera =  GameObject.Find ("Main Camera").transform;
		camMove = playerCamera.GetComponent<CameraMove>();
		camMove.target2 = goalCapture.transform;
		beacon = GameObject.Find ("Beacon").transform;
		mytime = 0;
		Config.winScore = "0";
		Config.currentScore = 0;
		myWrite = (Write)GameObject.Find ("Main Camera").GetComponent("Write"); 
		manageMission = GameObject.Find ("Missions").GetComponent<ManageMission>();
		capture.WorldObject = placeFind.gameObject;
		capture.Cam = playerCamera.GetComponent<Camera>();

		// Re-parenting to Player makes the searchlight follow the helicopter; it sits at the
		// helicopter's origin, pitched 24 degrees about its local X axis.
		spotlighto.parent = GameObject.Find ("Player").transform;
		spotlighto.localEulerAngles = new Vector3(24,0,0);
		spotlighto.localPosition = Vector3.zero;
	}

	void Start () {

		myWrite.ecrireTopLeft("Find the hijacked car!", 0, false);
		myWrite.InstructionMsg("Car last stopped in marker area, it couldn't have gone far from here" , 10f,0.5f);
		// Dims the directional light and sets fog and ambient light for the night search; these
		// RenderSettings apply to the whole scene.
		direct.light.intensity = 0.2f;
		RenderSettings.fogColor = fogColor;
		RenderSettings.fogDensity = fogDensity;
		RenderSettings.ambientLight = ambientColor;

	}
	
	void missionFin () 	
	{
		capture.gameObject.SetActive(false);
		if(Config.currentScore == 0) {
			myWrite.hasFailedExplication = true;
			myWrite.failedExplication = "robber are escaped...";
			manageMission.LostMission ();
		}else{
			int s = (int)Config.currentScore;
			// Same star rule as the plain chase: whole seconds at or under star3 earn three stars,
			// at or under star2 two, otherwise one.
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
