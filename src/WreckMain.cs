/*
 * Runs the wreck-clearing mission, which Aimant recognizes as mission type 37. Aimant calls
 * AttachCar on each grab. Slow-mode zones cap the helicopter's forward speed at 15 and restore
 * initSpeedHeli on exit. WreckEnd reports each delivery through OneMoreTrash, and once all wrecks
 * under "AllMagnet" are delivered, the mission moves to landing. MissionOK sets the stars and
 * stores a forced helicopter pose in Config.
 */
using UnityEngine;

public class WreckMain : MonoBehaviour {
	private Write myWrite;
	private bool isFinnished;

	public AudioSource audioOk;
	
	private CanMagnet[] allChildren;

	public Aimant myAimant;
	public GameObject myBeacon;
	public Transform beaconPos2;

	public GameObject SlowModeGrab;

	private CameraMove myCameraMove;
	public Transform CameraFirstPos;

	private ManageGUI myGui;
	public bool SlowMode;
	private float initSpeedHeli;
	private HelicopterController myHeli;
	float count;
	public bool StepIntro = true;
	private Clignote myWarn;
	public Transform ForcePosHeli;
	// Use this for initialization
	void Awake () {
		this.myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		// The array length is the delivery target, and StartCameraIntro needs at least one
		// element.
		this.allChildren = GameObject.Find("AllMagnet").GetComponentsInChildren<CanMagnet>();
		this.myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		this.myCameraMove = (CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
		this.myHeli = GameObject.Find("Player").GetComponent<HelicopterController>();
		this.myWarn = (Clignote)GameObject.Find("EndMission").GetComponent(typeof(Clignote));

		this.isFinnished = false;
		
		PlayerMoveCopter2 myPlayerCopter = (PlayerMoveCopter2)GameObject.Find("Player").GetComponent(typeof(PlayerMoveCopter2));
		myPlayerCopter.myWreckMain = this;
	}
	void Start () {
		// Start reads the helicopter's speed before any slow-mode cap, so ExitSlowMode can restore
		// it.
		this.initSpeedHeli = this.myHeli.FORWARD_MAXSPEED;
		Config.winScore = "0";
		Config.currentScore = 0f;
		Config.currentScore2 = 0f;
		
		
		this.myWrite.ecrireTopLeft("Go to the wreck", 0, true);
		this.myWrite.InstructionMsg("Help to clean the city : Transport the wreck into the wrecking yard.", 0f, 0.5f);
		this.StartCameraIntro();
	}
	
	void StartCameraIntro()
	{
		this.myCameraMove.DecrocheAndGo(this.CameraFirstPos.position, this.allChildren[0].transform.position + Vector3.up * 2f, this.CameraFirstPos.right);
		this.myGui.AllControls.SetActive(false);
		// The beacon is hidden during the intro and shown again when the intro ends.
		this.myBeacon.SetActive(false);
	}
	
	void Update()
	{
		if(Config.Step == 5) // losestep
		{
			Config.Step = 1; // back to Step 1
		}
			// Unlike the other missions, the intro timing here runs whatever Config.Step is.
			if(this.StepIntro)
			{
				count += Time.deltaTime;
				if(count > 2f)
				{
					if(Input.GetMouseButtonDown(0) || count > 12f)
					{
						this.StepIntro = false;
						myWrite.InstructionEnd();
						this.myCameraMove.StopDecroche(true);
						this.myGui.AllControls.SetActive(true);
						this.myBeacon.SetActive(true);
					}
				}
			}
		
	}
	
	public void missionPREOK()
	{
		// ExitSlowMode returns early once isFinnished is set, so it must run first. Otherwise the
		// speed would stay capped at 15.
		this.ExitSlowMode();
		this.isFinnished = true;
		this.myWrite.ecrireTopLeft("Good Job ! Land on the pad", 2, true);
		this.myBeacon.SetActive(false);
		this.myWrite.changeBeacon(GameObject.Find("EndMission").transform);
		this.myWarn.setWarning(true);
		
	}
	public void MissionOK()
	{
		if(Config.currentScore >= Config.currentMISSION.star3)
		{
			// Example: with star3 = 5 and star2 = 3, collecting 3 stars gives 2 stars.
			Config.winNbStar = 3;
		}
		else if(Config.currentScore >= Config.currentMISSION.star2)
		{
			Config.winNbStar = 2;
		}
		else
		{
			Config.winNbStar = 1;
		}
		Config.winScore = Config.currentScore.ToString();

		// The helicopter pose is stored in Config for use after the mission.
		Config.ForcePositionCopter = this.ForcePosHeli.position;
		Config.ForceRotationCopter = this.ForcePosHeli.rotation;
	}
	public void getStar()
	{
		this.audio.Play();
		Config.currentScore ++;
	}
	
	public void SecondBT()
	{
		this.myAimant.DettachObj();
	}
	
	public void EnterSlowMode(int id)
	{
		if(this.isFinnished)
		{
			return;
		}
		// The SlowMode flag turns repeated entries into no-ops. The ID only chooses which message
		// to show.
		if(!this.SlowMode)
		{
			this.SlowMode = true;
			this.myHeli.FORWARD_MAXSPEED = 15f;
			this.myHeli.ChangeAllMaxspeed();
			if(id == 0)
			{
				this.myWrite.InstructionMsg("Grab the old car with your magnet.", 6f, 0.3f);
			}
			else
			{
				this.myWrite.InstructionMsg("Drop the old car on the platform.", 6f, 0.3f);
			}

		}
	}
	
	public void ExitSlowMode()
	{
		if(this.isFinnished)
		{
			return;
		}
		if(this.SlowMode)
		{
			this.SlowMode = false;
			this.myHeli.FORWARD_MAXSPEED = this.initSpeedHeli;
			this.myHeli.ChangeAllMaxspeed();
		}
	}

	public void AttachCar()
	{
		// Only the first grab retargets the beacon to beaconPos2, hides the grab zone and lifts
		// the speed cap, even while the helicopter is still inside a slow zone.
		if(this.onceGrab)
		{
			this.myWrite.InstructionMsg("Great, now go to the wrecking yard.", 6f, 0.3f);
			this.myWrite.ecrireTopLeft("Go to the wrecking yard", 0, true);
			this.myBeacon.transform.position = this.beaconPos2.position;
			this.myWrite.changeBeacon(this.myBeacon.transform);
			this.onceGrab = false;
			this.SlowModeGrab.SetActive(false);
			this.ExitSlowMode();
		}
	}
	/// <summary>
	/// This starts true and is cleared by the first AttachCar call.
	/// </summary>
	bool onceGrab = true;
	public void OneMoreTrash()
	{
		if(this.isFinnished)
		{
			return;
		}
		// This releases everything on the magnet. Once the count reaches the array length,
		// missionPREOK runs.
		this.myAimant.DettachObj();
		this.audioOk.Play();
		Config.currentScore2 ++;
		if(Config.currentScore2 >= this.allChildren.Length)
		{
			this.missionPREOK();
		}
	}
	
}
