/*
 * Runs the container-unloading mission. The total is the number of CanMagnet objects under
 * "AllMagnet". A camera intro plays first. The drop zone reports each delivery through
 * OneMoreTrash, and once all containers are delivered the mission switches to a "land on the pad"
 * state. Shared Config scores hold stars collected (currentScore), containers delivered
 * (currentScore2) and flips (currentScore3, raised by CanMagnet), and MissionOK turns them into a
 * star rating.
 */
using UnityEngine;

public class DockerBoat : MonoBehaviour {
	private Write myWrite;
	private bool isFinnished;

	public AudioSource audioOk;


	private CanMagnet[] allChildren;

	public Aimant myAimant;

	private CameraMove myCameraMove;
	public Transform CameraFirstPos;

	private ManageGUI myGui;
	public bool SlowMode;
	float count;
	public bool StepIntro = true;
	private Clignote myWarn;
	
	public GameObject slowModeGrab;
	public GameObject slowModeDrop;

	
	// Use this for initialization
	void Awake () {
		this.myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		// This array's length is the delivery target. StartCameraIntro reads element 0, so at
		// least one container must exist.
		this.allChildren = GameObject.Find("AllMagnet").GetComponentsInChildren<CanMagnet>();
		this.myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		this.myCameraMove = (CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
		this.myWarn = (Clignote)GameObject.Find("EndMission").GetComponent(typeof(Clignote));

		this.isFinnished = false;
		
		PlayerMoveCopter2 myPlayerCopter = (PlayerMoveCopter2)GameObject.Find("Player").GetComponent(typeof(PlayerMoveCopter2));
		// Registers this mission on the player's controller.
		myPlayerCopter.myDockerBoat = this;

	}
	void Start () {
		// All shared scores are reset here, because CanMagnet and the trigger scripts only ever
		// add to them.
		Config.winScore = "0";
		Config.currentScore = 0f;
		Config.currentScore2 = 0f;
		Config.currentScore3 = 0f;


		this.myWrite.ecrireTopLeft("Go to the boat", 0, true);
		this.myWrite.InstructionMsg("Help to unload the boat : Transport all the containers to the platform", 0f, 0.5f);
		this.StartCameraIntro();
	}
	void writeFire()
	{
		// Example: 2 of 5 delivered shows "Containers Unloaded : 2 / 5". This runs every second
		// once the grab zone is entered, and stops on CancelInvoke.
		this.myWrite.ecrireTopLeft("Containers Unloaded : " + Config.currentScore2.ToString() + " / " + this.allChildren.Length.ToString(), 0, true);
	}

	void StartCameraIntro()
	{
		this.myCameraMove.DecrocheAndGo(this.CameraFirstPos.position, this.allChildren[0].transform.position + Vector3.up * 2f, this.CameraFirstPos.right);
		this.myGui.AllControls.SetActive(false);
	}

	void Update()
	{
		if(Config.Step == 5) // losestep
		{
			// A Config.Step of 5 is sent straight back to step 1 on the next frame.
			Config.Step = 1; // back to Step 1
		}
		if(Config.Step == 2 || Config.Step == 6) // stepslowmode
		{
			// This stops the repeating writeFire counter while in steps 2 or 6.
			this.CancelInvoke();
		}
		else
		{
			if(this.StepIntro)
			{
				// Input is ignored for the first 2 seconds. After that, a click or reaching 12
				// seconds ends the intro and gives control back.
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
		// Once this is set, EnterSlowMode and OneMoreTrash do nothing, so late deliveries or zone
		// entries cannot change the finished state.
		this.isFinnished = true;
		this.CancelInvoke();
		this.myWrite.ecrireTopLeft("Good Job ! Land on the pad", 2, true);
		this.myWrite.changeBeacon(GameObject.Find("EndMission").transform);
		this.myWarn.setWarning(true);

	}
	public void MissionOK()
	{
		// Flipping nothing gives 3 stars no matter how many stars were collected. Otherwise, star2
		// is compared with currentScore. Example: with one flip, 4 stars collected and star2 = 3,
		// the result is 2 stars.
		if(Config.currentScore3 == 0f)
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
		// ID 0 is the grab zone and starts the progress counter; any other ID is the drop zone.
		// Each branch hides its own zone object after showing its message.
		if(id == 0)
		{
			this.myWrite.InstructionMsg("Grab the containers with your magnet.", 6f, 0.3f);
			this.InvokeRepeating("writeFire", 0f, 1f);
			this.slowModeGrab.SetActive(false);
		}
		else
		{
			this.myWrite.InstructionMsg("Drop the container on the platform.", 6f, 0.3f);
			this.slowModeDrop.SetActive(false);
		}
	}
	
	public void ExitSlowMode()
	{
		
	}
	
	public void OneMoreTrash()
	{
		if(this.isFinnished)
		{
			return;
		}
		// This drops every held object, not just the delivered one. Once the count reaches the
		// array length, the mission moves to the landing phase.
		this.myAimant.DettachObj();
		this.audioOk.Play();
		Config.currentScore2 ++;
		if(Config.currentScore2 >= this.allChildren.Length)
		{
			this.missionPREOK();
		}
	}

}
