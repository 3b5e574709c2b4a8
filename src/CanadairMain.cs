/*
 * Runs a fire-fighting mission. The bucket fills while in water, the second button toggles
 * dumping, and each frame the CanadairFire objects under AllFire are counted until all are out.
 * When they are, the beacon is pointed at EndMission. A camera intro plays first with the controls
 * hidden. Stars picked up add to Config.currentScore, which MissionOK turns into one to three
 * stars. While Config.Step is 2 or 6, dumping is forced off.
 */
using UnityEngine;

public class CanadairMain : MonoBehaviour {

	private string Msg1 = "Get water and extinguish the fire";
	private string Msg10 = "Good Work ! Land on the pad";
	private Write myWrite;
	private bool isFinnished;
	public AudioSource audioOk;
	public AudioSource audioWaterfall;
	public ParticleEmitter WaterFall;
	private CanadairFire[] allChildren;
	public Bucket myBucket;
	public GameObject myBeacon;
	public bool StepIntro = true;
	public Texture2D JaugeWater;
	public Texture2D JaugeFill;
	private Rect rectTexture;
	private Rect rectTextureFill;
	private CameraMove myCameraMove;
	public Transform CameraFirstPos;
	public float FillwaterCL;
    private float fillwaterMin;
    private float fillwaterMax;
    public bool isVidange;
    private ManageGUI myGui;
    private int nbFireExtinguish;
    public bool SlowMode = false;
    private float initSpeedHeli;
    private HelicopterController myHeli;
    private float count;
	private Clignote myWarn;
	public bool isCarAccident;
	private bool invokeOnce;

	void Awake(){
	    myGui =  (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
	    allChildren = GameObject.Find("AllFire").GetComponentsInChildren<CanadairFire>();
	    myWrite =  (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myCameraMove = (CameraMove) GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));		
		myHeli = (GameObject.Find("Player")).GetComponent<HelicopterController>();
		myWarn = (Clignote) GameObject.Find("EndMission").GetComponent(typeof(Clignote));
		isFinnished = false;
		audioWaterfall.volume = 0.65f;
		nbFireExtinguish = 0;
		
		PlayerMoveCopter2 myPlayerMove = (PlayerMoveCopter2) GameObject.Find("Player").GetComponent(typeof(PlayerMoveCopter2));
		myPlayerMove.myCanadairMain = this;
	}
	
	void Start () {
		// Saved so ExitSlowMode can restore the speed that EnterSlowMode lowers; Awake has already
		// looked up myHeli.
		initSpeedHeli = myHeli.FORWARD_MAXSPEED;
	    WaterFall.emit = false;
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
	    myWrite.ecrireTopLeft(Msg1, 0, false);
		float bw = 150f * Config.WidthRatio;
		float bh = 18f * Config.WidthRatio;
		
		// With WidthRatio 1 the gauge is 150 by 18, the fill can reach 135 wide and is inset 8
		// from the right edge.
		fillwaterMax = bw - (15f * Config.WidthRatio);
		fillwaterMin = 8f * Config.WidthRatio;
		rectTexture = new Rect(Screen.width - bw, myWrite.labelRectLeft.y + (myWrite.labelRectLeft.height*2) + (6f * Config.WidthRatio), bw, bh);
		rectTextureFill = new Rect(rectTexture.x + fillwaterMin, rectTexture.y, 0, bh);
		
		if(isCarAccident){
			myWrite.InstructionMsg("There is a car accident fire. First take some WATER !", 0f, 0.5f);
		}else{
		    myWrite.InstructionMsg("There is fire in the Forest. First take some WATER !", 0f, 0.5f);
		}
		myGui.RefreshSecondBTTexture(false);
		StartCameraIntro();
	}
	
	private void writeFire(){
		myWrite.ecrireTopLeft("Fire Extinguished : " + nbFireExtinguish.ToString() + " / " + allChildren.Length.ToString(), 0, true);
	}
	
	private void StartCameraIntro(){
	    // Needs at least one fire, since the camera aims 2 units above the first one.
	    myCameraMove.DecrocheAndGo(CameraFirstPos.position, allChildren[0].transform.position + Vector3.up * 2f, CameraFirstPos.right);
		myGui.AllControls.SetActive(false);
		myBeacon.SetActive(false);
	}
	
	void Update () {
		// Step 5 is folded into step 1 here; OnGUI still accepts both.
		if(Config.Step == 5){
			Config.Step = 1;
		}
		// Returning early also skips filling, intro handling and the fire count for this frame.
		if(Config.Step == 2 || Config.Step == 6){
			isVidange = false;
	        audioWaterfall.Pause();
	        WaterFall.emit = false;
	        myGui.RefreshSecondBTTexture(false);
			CancelInvoke();
			return;
		}
		
		if(StepIntro){
			count += Time.deltaTime;
			// The intro can't be skipped in its first 2 s; after that a click ends it, and at 10 s
			// it ends by itself.
			if(count > 2f){
			    if(Input.GetMouseButtonDown(0) || count > 10){
			    	StepIntro = false;
					myWrite.InstructionEnd();
					myCameraMove.StopDecroche(true);
					myGui.AllControls.SetActive(true);
					myBeacon.SetActive(true);
			    }
			}
		}
		
		if(myBucket.isWatter && FillwaterCL < 1f){
			// The fire counter text starts 5 s after the first pickup of water, then refreshes
			// every second until CancelInvoke.
			if(!invokeOnce){
				invokeOnce = true;
				InvokeRepeating("writeFire", 5f, 1f);
			}
		    // Fills at 0.14 per second, so an empty bucket is full after about 7.1 s.
		    FillwaterCL += Time.deltaTime * 0.14f;
			FillwaterCL = Mathf.Clamp01(FillwaterCL);
		}
		
		if(isVidange){
			if(FillwaterCL > 0 ){
		        // Drains at 0.04 per second, so a full load lasts 25 s.
		        FillwaterCL -= Time.deltaTime * 0.04f;
				if(FillwaterCL <= 0f){
					FillwaterCL = 0f;
					isVidange = false;
			        audioWaterfall.Pause();
			        WaterFall.emit = false;
			        myGui.RefreshSecondBTTexture(false);
				}
				if(myBucket.isWatter){
					isVidange = false;
			        audioWaterfall.Pause();
			        WaterFall.emit = false;
			        myGui.RefreshSecondBTTexture(false);
			    }
			}
		}
		
		if(!isFinnished){
			    bool isAllOut = true;
				// Counts are rebuilt from scratch each frame; currentScore2 is 1 if the player is
				// inside any fire still marked as occupied.
				nbFireExtinguish = 0;
				Config.currentScore2 = 0;
			    for (int i=0; i < allChildren.Length; i++){
					if(allChildren[i].isLife > 0){
						isAllOut = false;
					}else{
						nbFireExtinguish++;
					}
					if(allChildren[i].isPlayerIn){
						Config.currentScore2 = 1;
					}
				}
				if(isAllOut){
					missionPREOK();
				}
		}
	}
	
	public void missionPREOK(){
	    isFinnished = true;
		// Stops the repeating fire counter so it does not overwrite the final message.
		CancelInvoke();
		myWrite.ecrireTopLeft(Msg10, 2, true);
		myBeacon.SetActive(false);
		myWrite.changeBeacon(GameObject.Find("EndMission").transform);
		myWarn.setWarning(true);
	}
	
	public void MissionOK(){
		// Example: with star3 = 5 and star2 = 3, a score of 4 gives two stars and a score of 2
		// gives one.
		if(Config.currentScore >= Config.currentMISSION.star3){
		    Config.winNbStar = 3;
		}else if(Config.currentScore >= Config.currentMISSION.star2){
		    Config.winNbStar = 2;
		}else{
		    Config.winNbStar = 1;
		}
		Config.winScore = Config.currentScore.ToString();
	}
	
	public void getStar(){
		base.audio.Play();
		Config.currentScore++;
	}
	
	void OnGUI () {
		if(Config.Step != 1 && Config.Step != 5) return;
		
		if(myWrite.isInstruction) return;

		rectTexture.y = myWrite.labelRectLeft.y + myWrite.labelRectLeft.height + (4f * Config.WidthRatio);
		rectTextureFill.y = rectTexture.y;
		// The fill grows leftward from the right. At half water and WidthRatio 1 it is 67.5 wide
		// and starts 75.5 from the right edge, drawn under the gauge frame.
		rectTextureFill.width = fillwaterMax * FillwaterCL;
		rectTextureFill.x = Screen.width - fillwaterMin - rectTextureFill.width;
		GUI.DrawTexture(rectTextureFill, JaugeFill);
		GUI.DrawTexture(rectTexture, JaugeWater);
	}
	
	public void SecondBT(){
	    // Starts dumping only with water left; a press while dumping stops it.
	    if(!isVidange && FillwaterCL > 0f){
		    audioWaterfall.Play();
		    WaterFall.emit = true;
		    isVidange = true;
	        myGui.RefreshSecondBTTexture(true);
		}else if(isVidange){
		    audioWaterfall.Pause();
		    WaterFall.emit = false;
		    isVidange = false;
	        myGui.RefreshSecondBTTexture(false);
		}
	}
	
	public void EnterSlowMode(){
		if(isFinnished) return;
		if(!SlowMode){
		    SlowMode = true;
			myHeli.FORWARD_MAXSPEED = 15f;
			myHeli.ChangeAllMaxspeed();
			myWrite.InstructionMsg("Now drop the water on the fire.", 5f, 0.3f);
		}
	}
	
	public void ExitSlowMode(){
		if(isFinnished) return;
		if(SlowMode){
		    SlowMode = false;
			myHeli.FORWARD_MAXSPEED = initSpeedHeli;
			myHeli.ChangeAllMaxspeed();
		}
	}
}
