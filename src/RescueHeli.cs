/*
 * Runs a rescue mission as a step machine held in Step. The steps are an intro camera shot, flying
 * to a beacon, a slowed approach, a scripted ladder climb and the flight back. Update handles only
 * the timed intro and the climb. The other steps advance through calls from other scripts, such as
 * the SlowMode trigger calling EnterSlowMode. EnterSlowMode, EnterLadderCheck and SafeInCopter
 * each act only when Step holds the step just before theirs. The helicopter's forward speed cap is
 * saved in Start, lowered for the approach and restored after the rescue. MissionOK and DeathMan
 * set isFinnished, which stops Update and the step methods.
 */
using UnityEngine;

public class RescueHeli : MonoBehaviour
{
	const int stepIntro = 0;
	const int stepGoBeacon = 1;
	const int stepSlowMode = 2;
	const int stepLadder = 3;
	const int stepMenInCopter = 4;
	const int stepManClimbLadder = 5;
	const int stepGoBack = 6;

	/// <summary>
	/// Set by MissionOK or DeathMan; once true, Update, EnterSlowMode, EnterLadderCheck and
	/// SafeInCopter return at once.
	/// </summary>
	bool  isFinnished;
	
	ManageGUI myGui;
	
	/// <summary>
	/// Rope state flipped by SecondBT: while false, the next press extends the rope.
	/// </summary>
	bool  SecondBTOn;
	
	private CameraMove myCameraMove;

	public Transform CameraFirstPos;
	public Transform CameraClimbLadder;
	public ManBrain myMan;
		
	public Ladder myLadder;

	ManageMission manageMission;


	public GameObject  CheckLadder;
		
	/// <summary>
	/// Current mission step, one of the step constants; TempestSimple reads it and treats 5, which
	/// is stepManClimbLadder, as the climb.
	/// </summary>
	public int Step;

	
	Write myWrite;
	float  count;

	public Transform Beacon1pos;
	public Transform Beacon2pos;
	public Transform Beacon2bpos;
	public Transform Beacon;
			
	HelicopterController myHeli;
	Clignote myWarn;
	/// <summary>
	/// Armed by EnterLadderCheck and cleared in Update, so myMan.GoLadder is called a single time
	/// per climb.
	/// </summary>
	private bool once = false;


	/// <summary>
	/// Forward speed cap read in Start, then put back by SafeInCopter after EnterSlowMode has
	/// capped it at 15.
	/// </summary>
	float initSpeedHeli;

	public GameObject Star2;


	/// <summary>
	/// Instruction wording; Start switches both to the female forms when the mission's opt1 is 1.
	/// </summary>
	string manwoman = "man";
	string herhim = "him";
	
	
		
	void Awake ()
	{

		myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));

		myCameraMove = (CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));

		myHeli = GameObject.Find("Player").GetComponent<HelicopterController>();
		myWarn = (Clignote)GameObject.Find("EndMission").GetComponent(typeof(Clignote));

		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();

		PlayerMoveCopter2 temp = (PlayerMoveCopter2)GameObject.Find("Player").GetComponent(typeof(PlayerMoveCopter2));
		// Gives the player's PlayerMoveCopter2 component a reference back to this mission.
		temp.myRescueHeli = this;

	}
	
	void  Start ()
	{
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		// Must be read before EnterSlowMode lowers the cap, or the starting value could not be
		// restored.
		initSpeedHeli = myHeli.FORWARD_MAXSPEED;

		myGui.RefreshSecondBTTexture(false);

		Star2.SetActive(false);
		CheckLadder.SetActive(false);
		
		if (Config.currentMISSION.opt1 == 1)
		{
			manwoman = "woman";
			herhim = "her";
		}
		

		
		isFinnished = false;
		count = 0;
		Step = stepIntro;
		
		StartCameraIntro();

		myWrite.InstructionMsg("A "+manwoman+" need help. Go with your copter to help "+herhim , 0, 1);

		
		
		myGui.guiBreak.gameObject.SetActive(false);
		
	}



	void StartCameraIntro()
	{
		// Camera goes to CameraFirstPos and looks at a point 2 units above the man along his up
		// axis; player controls stay hidden until Update ends the intro.
		myCameraMove.DecrocheAndGo(	CameraFirstPos.position,
		                           	myMan.transform.position+myMan.transform.up*2.0f,
			                          	 CameraFirstPos.right);

		myGui.AllControls.SetActive(false);
	}


	void Update ()
	{
		if (isFinnished)
			return;



				switch (Step)
				{
			
				case stepIntro:
							count += Time.deltaTime;
							// Clicks are ignored for the first 2 seconds; after that a click, or
							// passing 10 seconds, ends the intro, e.g. at count 10.02 with no
							// click the mission moves on.
							if (count > 2.0f)
							{
								if (Input.GetMouseButtonDown(0) || count > 10.0f)
								{
										Step = stepGoBeacon;
										count = 0;
										myWrite.InstructionEnd();

										myCameraMove.StopDecroche();
										myGui.AllControls.SetActive(true);
										
										// The one Beacon object is reused: placed at Beacon1pos
										// here, hidden in EnterSlowMode, then moved to Beacon2pos
										// and shown in SafeInCopter.
										Beacon.position = Beacon1pos.position;
										myWrite.ecrireTopLeft("Go help the "+manwoman,0);

								}
							}
						break;

				case stepManClimbLadder:
							myHeli.SetForceReset(); 
							// Waits for the ladder to report ready; once limits GoLadder to one
							// call even though this branch runs every frame of the climb step.
							if (myLadder.isLadderReady && once)
							{
									once = false;
									myMan.GoLadder();									
							}
						break;			
				}
		
	}




	public void  MissionOK ()
	{
		isFinnished = true;
		myMan.OutCopter();
		
		// Higher score is better: with star3 = 5 and star2 = 3, a score of 4 gives 2 stars and a
		// score of 2 gives 1.
		if (Config.currentScore >= Config.currentMISSION.star3)
			Config.winNbStar = 3;
		else if (Config.currentScore >= Config.currentMISSION.star2)
			Config.winNbStar = 2;
		else
			Config.winNbStar = 1;

		Config.winScore = Config.currentScore.ToString();
	}







	public void  SecondBT ()
	{

			// The texture is refreshed with the state before the flip; from false the rope extends
			// and the flag becomes true, so the next press retracts it.
			myGui.RefreshSecondBTTexture(SecondBTOn);
			if (SecondBTOn == false)
				myLadder.ExtandRope();
			else 
				myLadder.RetractRope();
			SecondBTOn = !SecondBTOn;

	}
	
	
	
	
	public void  EnterSlowMode ()
	{
				if (isFinnished) return;
		
				if (Step == stepGoBeacon)
				{
					Step = stepSlowMode;

					
					// Caps forward speed at 15 for the approach; ChangeAllMaxspeed is called after
					// each change of FORWARD_MAXSPEED.
					myHeli.FORWARD_MAXSPEED = 15;
					myHeli.ChangeAllMaxspeed();

					


					myWrite.InstructionMsg("Great, now drop the ladder, and go to the checkpoint", 7, 0.3f);

					myGui.guiBreak.gameObject.SetActive(true);

					Beacon.gameObject.SetActive(false);
					CheckLadder.SetActive(true);
				}
	}
	
	
	
	
	public void  EnterLadderCheck ()
	{
				if (isFinnished) return;
		
				if (Step == stepSlowMode)
				{
					
						// Goes straight to the climb step; the helicopter is then snapped to
						// CheckLadder's position and rotation so the climb starts from a fixed
						// pose.
						Step = stepManClimbLadder;
						myLadder.ExtandRope();



						myGui.AllControls.SetActive(false);
						Config.showGUI = false;
					
					
						myGui.guiBreak.gameObject.SetActive(false);
						
						
						once = true;
					
					
						myHeli.transform.position = CheckLadder.transform.position;
						myHeli.transform.rotation = CheckLadder.transform.rotation;
					
					
						// The camera looks at a point 4 units below and 8 units ahead of the
						// snapped helicopter.
						myCameraMove.DecrocheAndGo(CameraClimbLadder.position,
						                           myHeli.transform.position
						                           -myHeli.transform.up*4
						                           +myHeli.transform.forward*8,
						                           Vector3.zero);
					
		
						// Extra drag for the climb; SafeInCopter sets it back to 0.
						myHeli.ForceDrag = 5;

						CheckLadder.SetActive(false);

					
				}		
	}
	
	
	
	
	public void  SafeInCopter ()
	{
				if (isFinnished) return;
		
				if (Step == stepManClimbLadder)
				{
						Step = stepGoBack;
					
						myGui.AllControls.SetActive(true);
					
						myLadder.RetractRope();
						myCameraMove.StopDecroche();
						
						
						myHeli.ForceDrag = 0;
						myWarn.setWarning(true);
					
						Beacon.position = Beacon2pos.position;
					
						Beacon.gameObject.SetActive(true);
				
						myWrite.InstructionMsg("Go back to the base", 5, 1);
						myWrite.ecrireTopLeft("Go back to the base",0);
					
						myHeli.FORWARD_MAXSPEED = initSpeedHeli;
						myHeli.ChangeAllMaxspeed();
					
						Config.showGUI = true;

						// Aims at Beacon2bpos using the helicopter's own height, so only its
						// heading changes and it does not tilt.
						myHeli.transform.LookAt(new Vector3(Beacon2bpos.position.x, myHeli.transform.position.y, Beacon2bpos.position.z));

						Star2.SetActive(true);
				}
	}
	
	
	
	public void  DeathMan ()
	{
			isFinnished = true;

			// The failure text is set before LostMission is called.
			myWrite .hasFailedExplication = true;
			myWrite.failedExplication = "You have hurt the "+manwoman;
			manageMission.LostMission();
	}


	public void  getStar ()
	{
		// Called by RescueHeliStar pickups; each adds one point to the score that MissionOK rates.
		audio.Play();
		Config.currentScore ++;
	}
}
