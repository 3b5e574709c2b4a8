/*
 * Cow rescue mission that moves through its own Step constants alongside Config.Step. After the
 * camera intro, the grab zone (EnterSlowMode with ID 0) caps the helicopter's forward speed at 15
 * and sets stepSlowMode. The ladder check then swaps the roped cow for the rope, magnet and cowNm
 * setup, snaps the helicopter to CheckLadder and moves the beacon. SafeInCopter attaches cowNm to
 * cowPos and restores the speed that Awake recorded. The mission ends through landCow, which goes
 * straight to MissionOK, or through OneMoreTrash, which goes to the landing phase.
 */
using UnityEngine;

public class FlyingCowMission : MonoBehaviour {
	private Write myWrite;
	private bool isFinnished;

	public AudioSource audioOk;
	public AudioSource cowSFX;


	private CanMagnet[] allChildren;

	public Aimant myAimant;

	private CameraMove myCameraMove;
	public Transform CameraFirstPos;
	
	private ManageGUI myGui;
	public bool SlowMode;
	float count;
	public bool StepIntro = true;
	private Clignote myWarn;

	public GameObject Cow;
	public Transform cowPos;
	public Transform cowNm;
	public GameObject cowRope;


	
	public GameObject slowModeGrab;
	public GameObject slowModeDrop;
	private ManageMission manageMission;
	public float maxSpeed;

	// STEPS ******
	private const int stepIntro = 0;
	private const int stepGoBeacon = 1;
	private const int stepSlowMode = 2;
	private const int stepLadder = 3;
	private const int stepMenInCopter = 4;
	private const int stepManClimbLadder = 5;
	private const int stepGoBack = 6;

	public int Step;
	public GameObject CheckLadder;
	public HelicopterController myHeli;
	private bool once;
	public Transform Beacon;
	public Transform Beacon2pos;
	public GameObject rope;
	public GameObject aimant;

	public float yPosEnd;



	// ********
	public void EnterLadderCheck()
	{
		// After the mission is finished, ladder contact changes nothing.
		if(this.isFinnished)
		{
			return;
		}
		// This only acts in stepSlowMode. It sets stepManClimbLadder, and the SafeInCopter call
		// below moves straight on to stepGoBack, so one call goes 2 → 5 → 6.
		if(this.Step == stepSlowMode)
		{
			this.cowRope.SetActive(false);
			this.rope.SetActive(true);
			this.aimant.SetActive(true);
			this.Cow.SetActive(false);
			this.cowNm.gameObject.SetActive(true);
			this.Step = stepManClimbLadder;
			this.myGui.AllControls.SetActive(false);
			// The GUI stays hidden until SafeInCopter turns it back on in the same call.
			Config.showGUI = false;
			this.myGui.guiBreak.gameObject.SetActive(false);
			this.once = true;
			
			// The helicopter is snapped to the checkpoint with drag 5, and SafeInCopter resets the
			// drag to 0.
			this.myHeli.transform.position = this.CheckLadder.transform.position;
			this.myHeli.transform.rotation = this.CheckLadder.transform.rotation;
			this.myHeli.ForceDrag = 5f;
			

			this.CheckLadder.SetActive(false);
			this.Beacon.position = this.Beacon2pos.position;

		}
		this.SafeInCopter();

	}
	public void SafeInCopter()
	{
		if(this.isFinnished)
		{
			return;
		}
		if(this.Step == stepManClimbLadder)
		{
			// Parenting cowNm to cowPos makes the cow ride along with the helicopter until it is
			// landed or unparented.
			this.cowNm.parent = this.cowPos;
			this.cowNm.position = this.cowPos.position;
			this.cowNm.eulerAngles = this.cowPos.eulerAngles;
			this.Step = stepGoBack;
			this.myGui.AllControls.SetActive(true);
			this.myCameraMove.StopDecroche(true);
			this.myHeli.ForceDrag = 0f;

			this.myWrite.InstructionMsg("Go back to the base", 6f, 0.25f);
			this.myWrite.ecrireTopLeft("Go back to the base", 0, true);

			this.myHeli.ChangeAllMaxspeed();
			Config.showGUI = true;
			this.myHeli.transform.LookAt(new Vector3(this.Beacon2pos.position.x, this.myHeli.transform.position.y, this.Beacon2pos.position.z));
			this.cowSFX.Play();
			this.SlowMode = false;
			// The speed recorded in Awake is restored. ChangeAllMaxspeed has to run after the
			// assignment for the new value to take effect.
			this.myHeli.FORWARD_MAXSPEED = maxSpeed;
			this.myHeli.ChangeAllMaxspeed();
		}
		
	}

	public void landCow()
	{
		// The cow is placed under cowNm at the fixed height yPosEnd, keeping only its yaw, so it
		// stands upright. Then cowNm is moved up one level out of cowPos, and MissionOK runs
		// directly without missionPREOK.
		this.Cow.transform.position = new Vector3(this.cowNm.position.x, this.yPosEnd, this.cowNm.position.z);
		this.Cow.transform.eulerAngles = new Vector3(0, this.cowNm.eulerAngles.y, 0);
		this.cowNm.gameObject.SetActive(false);
		this.aimant.SetActive(false);
		this.rope.SetActive(false);
		this.Cow.gameObject.SetActive(true);
		this.cowSFX.transform.position = this.Cow.transform.position;
		this.cowSFX.Play();
		this.cowNm.transform.parent = this.cowNm.parent.parent;
		this.MissionOK();
	}
	
	// Use this for initialization
	void Awake () {
		this.manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		this.myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		this.myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		this.myCameraMove = (CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
		this.myHeli = GameObject.Find("Player").GetComponent<HelicopterController>();
		this.myWarn = (Clignote)GameObject.Find("EndMission").GetComponent(typeof(Clignote));

		this.isFinnished = false;
		
		// This is recorded before any slow-mode cap, so it is the speed SafeInCopter restores.
		this.maxSpeed = this.myHeli.FORWARD_MAXSPEED;
	}
	void Start () {
		Config.winScore = "0";
		Config.currentScore = 0f;
		Config.currentScore2 = 0f;
		Config.currentScore3 = 0f;


		this.myWrite.ecrireTopLeft("Go to the Cow", 0, true);
		this.myWrite.InstructionMsg("Help the villagers rescue the lost cow", 13f, 0.5f);
		this.StartCameraIntro();
	}
	void writeFire()
	{
	}
	
	void StartCameraIntro()
	{
		this.myCameraMove.DecrocheAndGo(this.CameraFirstPos.position, this.Cow.transform.position + Vector3.up * 2f, this.CameraFirstPos.right);
		this.myGui.AllControls.SetActive(false);
	}
	
	void Update()
	{
		// The intro handling below is the same as in DockerBoat: steps 2 and 6 cancel invokes, and
		// otherwise there is a 2-second wait before a click or a 12-second timeout ends the intro.
		if(Config.Step == 5) // losestep
		{
			Config.Step = 1; // back to Step 1
		}
		if(Config.Step == 2 || Config.Step == 6) // stepslowmode
		{
			this.CancelInvoke();
		}
		else
		{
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
					}
				}
			}
		}
		
	}
	
	public void missionPREOK()
	{
		this.isFinnished = true;
		this.CancelInvoke();
		this.myWrite.ecrireTopLeft("Good Job ! Land on the pad", 2, true);
		this.myWrite.changeBeacon(GameObject.Find("EndMission").transform);
		this.myWarn.setWarning(true);
		
	}
	public void MissionOK()
	{
		// Stars depend on stars collected. Example: with star3 = 5 and star2 = 3, collecting 4
		// gives 2 stars. MissionOK then reports the win.
		if(Config.currentScore >= Config.currentMISSION.star3)
		{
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

		this.manageMission.WinMission();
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
		// ID 0 caps the speed and enters stepSlowMode, which EnterLadderCheck requires. Any other
		// ID only shows the drop message and hides its zone.
		if(id == 0)
		{
			this.SlowMode = true;
			this.myHeli.FORWARD_MAXSPEED = 15f;
			this.myHeli.ChangeAllMaxspeed();
			this.Step = stepSlowMode;
			this.myWrite.InstructionMsg("Great, now go to the checkpoint", 6f, 0.25f);
			this.InvokeRepeating("writeFire", 0f, 1f);
			this.slowModeGrab.SetActive(false);
		}
		else
		{
			this.myWrite.InstructionMsg("Good work, now put the cow in the designated place", 6f, 0.3f);
			this.slowModeDrop.SetActive(false);
		}
	}
	
	public void ExitSlowMode()
	{
		
	}
	
	/// <summary>
	/// There is only one cow, so a single delivery releases the magnet, unparents cowNm and moves
	/// to the landing phase without checking a count.
	/// </summary>
	public void OneMoreTrash()
	{
		if(this.isFinnished)
		{
			return;
		}
		this.myAimant.DettachObj();
		this.audioOk.Play();
		
		this.cowNm.transform.parent = this.cowNm.parent.parent;
		Config.currentScore2 ++;

		this.missionPREOK();

	}

}
