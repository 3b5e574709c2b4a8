using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rocket No escaper.
/// Destroy an escaping tank with rockets.
/// There is a targeting system in the player's hud.
/// When the tank is destroyed the mission is won, and the stars depend on the time taken.
/// </summary>
public class NoEscapeRocket : MonoBehaviour {

	public bool isFinnished = false;
	public Transform playerCamera;
	/// <summary>
	/// The distancer object used for the hud.
	/// </summary>
	public Transform beacon;
	public float distance = 0;
	private Write myWrite;
	
	private ManageMission manageMission;
	public AudioSource audioOk; 
	private float mytime = 0;

	public WeaponSystem myRockets;
	public float minDistance = 0; // no used
	
	public static bool isCHASING = false;
	
	public CarAIControlLighto aicar;
	public GameObject targetUI;
	public Text distanceText;
	public captureTargeto capture;
	public Renderer bodyFix;
	public bool isHide = false;
	public static float healthPunzer=100; // get the vehicle health

	public float autoRocketDist = 10; // distance under which the rockets lock on the target
	
	public GameObject crossHair; // the top hit version of the hud target, hides when target is in range
	public Transform target; // childs of the vehicle. The target point.

	// Sprites differents for chart into the hud
	public Sprite sprite1;
	public Sprite sprite2;	
	
	public GameObject DestroyFire;
	
	void Awake() {	
		healthPunzer = 100;
		playerCamera = GameObject.Find("Main Camera").transform;
		beacon = GameObject.Find("Beacon").transform;
		mytime = 0;
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		

		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		PlayerMoveCopter2 script =(PlayerMoveCopter2)GameObject.Find("Player").GetComponent(typeof(PlayerMoveCopter2));
		script.myEscapeRocket=this;

		capture.WorldObject = beacon.gameObject;
		capture.Cam = playerCamera.GetComponent<Camera>();
	}
	
	void chasing() {
		distance = Vector3.Distance(playerCamera.position, beacon.position);
		if (distance < autoRocketDist) {
			myRockets.currentTarget = target;
			// TargetUI
			targetUI.GetComponent<Image>().sprite = sprite2;
			targetUI.GetComponent<Outline>().enabled = false;
			
			crossHair.SetActive(false);
			distanceText.text = "";			
		} else {
			myRockets.currentTarget = null;
			
		// TargetUI
			targetUI.GetComponent<Image>().sprite = sprite1;
			targetUI.GetComponent<Outline>().enabled = true;

			crossHair.SetActive(true);
			distanceText.text = "" + distance.ToString("f0") + " M";			
		}
		
		isHide = bodyFix.isVisible;
		if (isHide==true && Time.timeScale!=0) targetUI.SetActive(true);
		else targetUI.SetActive(false);
		
		
		
		if (healthPunzer<=0) {
			healthPunzer = 0;
			if (isFinnished==false) {
				Config.currentScore = mytime;
				audioOk.PlayDelayed(1f);
				aicar.driving = false;
				capture.gameObject.SetActive (false);
				crossHair.gameObject.SetActive (false);
				DestroyFire.SetActive (true);
				missionFin ();
				isFinnished = true;
			}
		}
	}
	
	void Start() {
		myWrite.ecrireTopLeft ("Destroy the Target !",0, true); // type of mission
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		myWrite.InstructionMsg ("Hijacked tank are going to escape. Use rockets to destroy it !",10f, 0.5f);	
	}
	
	public void isOUT( bool playMusic) {
		if (Config.Step!=1) return;
		audioOk.PlayDelayed(1f);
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
	
	void missionFin () {
		if (Config.currentScore ==0) {  // killed
			myWrite.hasFailedExplication=true;
			myWrite.failedExplication = "All opponents are escaped...";
			manageMission.LostMission();
		}
		else  {
			int myscore = (int)Config.currentScore;
			// check stars
			if (myscore <= Config.currentMISSION.star3) Config.winNbStar = 3;
			else if (myscore <= Config.currentMISSION.star2) Config.winNbStar = 2;
			else Config.winNbStar = 1;

			Config.winScore=myscore.ToString(); 
			manageMission.WinMission();
		}

	}
	
	void Update () {
		if (!isFinnished) {
			chasing ();
			mytime+=Time.deltaTime;
			Config.winScore = mytime.ToString("F1");
		}
	}
	
	// this is second button when platform is Android on the HUD
	public void SecondBT() {
		myRockets.Launch ();
	}
}
