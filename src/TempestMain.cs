/*
 * Runs a storm mission: the rain sky turns on, an intro camera shot plays, and then gusts push and
 * roll the helicopter while it is airborne. Update ends the intro after 2 seconds on a click, or
 * after 12 seconds without one. Update also closes the pickup phase once SlowMode is set and the
 * helicopter is on the ground. missionPREOK then hides the cargo and points the beacon at the pad.
 * ForceForce and StopForce schedule each other through Invoke to alternate gusts and calm.
 * OnDestroy restores the normal sky and clears the roll.
 */
using UnityEngine;

public class TempestMain : MonoBehaviour {

	public bool StepIntro = true;


	Write myWrite;


	/// <summary>
	/// Set when the helicopter lands in slow mode; it stops Update and makes EnterSlowMode and
	/// ExitSlowMode return early.
	/// </summary>
	bool isFinnished;
	
	public AudioSource audioOk;
	public GameObject myBeacon;
	public Transform beaconPos2;

	public GameObject skyNorm;
	public GameObject skyRain;
	public Material skyTempest;
	public Material skyOrigin;

	CameraMove myCameraMove;
	public Transform CameraFirstPos;


	ManageGUI myGui;

	public bool SlowMode;

	HelicopterController myHeli;
	float count;
	private Clignote myWarn;

	public GameObject Colis;

	public GameObject Star2;

	/// <summary>
	/// Current gust: isForceForce and isForceForceUP scale the sideways and upward force, and
	/// isForceRoll is the roll target; all are zero between gusts.
	/// </summary>
	public int isForceForce = 0;
	public float isForceRoll = 0;
	public int isForceForceUP = 0;
	/// <summary>
	/// Roll target per unit of sideways gust: isForceRoll = isForceForce * 0.33.
	/// </summary>
	float rollforce = 0.33f;
	
	
	
	
	void Awake ()
	{
		
		// Sky objects are found under SkyBox so that OnDestroy can swap them back.
		skyNorm = GameObject.Find("SkyBox").transform.Find("SkyNorm").gameObject;
		skyRain = GameObject.Find("SkyBox").transform.Find("SkyRain").gameObject;
		
		
		myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));

		myCameraMove = (CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));

		myHeli = GameObject.Find("Player").GetComponent<HelicopterController>();
		myWarn = (Clignote)GameObject.Find("EndMission").GetComponent(typeof(Clignote));

		isFinnished = false;

		skyNorm.SetActive(false);
		skyRain.SetActive(true);
	}
	
	void Start ()
	{
		Star2.SetActive(false);
		
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		
		
		myWrite.ecrireTopLeft("Go to the top of the Hill",0);
		myWrite.InstructionMsg("Get back the oxygen cylinders that are on the top of the Hill.", 0,0.5f);

		StartCameraIntro();
		
	}


	void StartCameraIntro()
	{
		
		myCameraMove.DecrocheAndGo(	CameraFirstPos.position,
		                           Colis.transform.position+Vector3.up*2,
		                           CameraFirstPos.right);
		myGui.AllControls.SetActive(false);	
		myBeacon.SetActive(false);
	}


	
	void Update ()
	{
		if (isFinnished)
			return;
		
		
		if (StepIntro) {
			count += Time.deltaTime;
			if (count > 2.0f) {
				if (Input.GetMouseButtonDown (0) || count > 12) {
					
					StepIntro = false;
					myWrite.InstructionEnd ();
					
					myCameraMove.StopDecroche ();
					myGui.AllControls.SetActive (true);
					
					
					myBeacon.SetActive (true);

					Star2.SetActive(true);
					
					// The first gust starts 3.5 seconds after the intro ends; from then on
					// ForceForce and StopForce keep rescheduling each other.
					Invoke("ForceForce",3.5f);
				}
			}
		}


		// Landing while in slow mode ends this phase; isFinnished stops the check from repeating,
		// so missionPREOK is scheduled once, 3 seconds later.
		if (SlowMode && myHeli.IsOnGround)
		{
			isFinnished = true;
			Invoke("missionPREOK",3);			
		}

			
	}







	public void  missionPREOK ()
	{
			
		
			Colis.SetActive(false);	

			audioOk.Play();
			myWrite.ecrireTopLeft("Land on the pad",2);
			myWrite.InstructionMsg("Good, you have the oxygen cylinders ! Now land on the pad.",7,0.3f);

			// The same beacon is moved to beaconPos2 for the landing on the pad.
			myBeacon.transform.position = beaconPos2.position;

			myWarn.setWarning(true);				
			ExitSlowMode();
	}


	public void  MissionOK ()
	{
		// Cancels every pending Invoke on this component, which stops the gust cycle and any
		// scheduled missionPREOK.
		CancelInvoke();
		
		// Higher score is better, so the same thresholds give the most stars to the most pickups.
		if (Config.currentScore >= Config.currentMISSION.star3)
			Config.winNbStar = 3;
		else if (Config.currentScore >= Config.currentMISSION.star2)
			Config.winNbStar = 2;
		else
			Config.winNbStar = 1;

		Config.winScore = Config.currentScore.ToString();
	}
	

	public void getStar()
	{
		audio.Play();
		Config.currentScore ++;
	}
		
	
	
	public void  EnterSlowMode ()
	{
		if (isFinnished) return;
		
		// Entering the zone again while SlowMode is already true does nothing.
		if (!SlowMode)
				{
				SlowMode = true;
				
				
					
					myWrite.ecrireTopLeft("Land next to the oxygen cylinders",0);		
					myWrite.InstructionMsg("Land next to the oxygen cylinders", 6,0.3f);
					myHeli.ForceStopEngine = true;
				}

	}
	
	public void  ExitSlowMode ()
	{
		if (isFinnished) return;
		
		if (SlowMode)
			SlowMode = false;

	}
	
	
	
	void OnDestroy ()
	{
		
		skyRain.SetActive(false);
		skyNorm.SetActive(true);
		
		myHeli.tempestRight = 0;
	}



	void FixedUpdate()
	{

		// Gusts and roll changes apply only while the helicopter is airborne.
		if (myHeli.IsOnGround) return;

		// Force is applied in the helicopter's local frame: 4500 per unit sideways and 4400 per
		// unit upward.
		if (isForceForce != 0 )
		myHeli.rigidbody.AddRelativeForce( new Vector3(4500*isForceForce,4400*isForceForceUP,0), ForceMode.Force);

		

		// tempestRight moves toward isForceRoll by 0.02 per physics step without overshooting;
		// going from 0 to 0.33 takes 17 steps, the last one clamped from 0.34.
		if ( myHeli.tempestRight < isForceRoll)
			{
				myHeli.tempestRight += 0.02f;

				if (myHeli.tempestRight > isForceRoll)
					myHeli.tempestRight = isForceRoll;
			}
		else
		{
				myHeli.tempestRight -= 0.02f;
				
				if (myHeli.tempestRight < isForceRoll)
					myHeli.tempestRight = isForceRoll;			
		}
	}



	void ForceForce()
	{
		
		isForceForceUP = Utils.nbRandomSens();
		isForceForce = Utils.nbRandomSens ();
		
		// Roll follows the direction of the sideways push.
		isForceRoll = isForceForce * rollforce;
		
		// A gust lasts Utils.nbRandom(2) plus 2.5 seconds before StopForce runs.
		Invoke ("StopForce", Utils.nbRandom (2) + 2.5f);		
	}
	
	
	
	void StopForce()
	{
		isForceForceUP = 0;
		isForceForce = 0;
		
		isForceRoll = 0;
		
		// Calm lasts Utils.nbRandom(2) plus 0.7 seconds before the next gust.
		Invoke ("ForceForce", Utils.nbRandom (2) + 0.7f);
	}


}
