/*
 * Runs the mission lifecycle. Awake caches scene objects found by name and loads each mission's
 * saved stars. Player actions then move through pre-launch, a loading screen, the active mission,
 * and a win, loss, retry or abort that returns to free flight. Progress is kept in shared static
 * Config fields, chiefly Step and MissionStep, which the abort and retry handlers branch on.
 * SetupMission(true) captures the speed and camera defaults before a mission overrides them, and
 * SetupMission(false) restores them, so the two must run in pairs. SpawnCar resets the player to a
 * given, remembered or nearest respawn point.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class ManageMission : MonoBehaviour{

	/// <summary>
	/// Every StartMission under this object, found in Awake. SpawnCar and ActiveAllMissions iterate
	/// it, and the nearest-respawn search uses element 0 as its fallback, so at least one child is
	/// expected.
	/// </summary>
	private StartMission[] allMission;
	public Material StarOn;
	public Material StarOff;

	private PlayerMoveCopter2 playerMove;
	private LoadingMissionGui myLoadingMissionGui;
	private WinGui myWinGui;
	private LostGui myLostGui;
	public StartMission currentMissionStart;
	private GameObject allControl;

	/// <summary>
	/// Player pose remembered around loading. SpawnCar(null, true) restores it when loading is
	/// aborted, and RetryMission overwrites it.
	/// </summary>
	private Quaternion lastRot;
	private Vector3 lastPos;
	
	private Transform myPlayer;
	private Write myWrite;
	
	private MapGui myMap;

	private HelicopterController myCarControl;	
	private StarsMain starsMain;
	/// <summary>
	/// Saved star count per mission, indexed like Config.AllMissions and filled from PlayerPrefs.
	/// MapGui reads it to light one, two or three stars.
	/// </summary>
	public int[] tabStar;
	
	private CameraMove myCam;
	private GameObject secondButton;
	
	public GameObject Radar1;
	public GameObject Radar2;
	public GameObject Radar3;
	
	public StartMission TutorialMission;
	
	[Header("DEBUG")]
	public bool DirectLaunch;
	public StartMission TestMission;
	public bool DontSpawnMission;
	public bool DirectWin;
	public bool DirectLost;
	public bool forceTutorial;

	private ManageGUI myGui;
	
	void Awake(){
		
		// Sets the shared tutorial flag before Start reads it, so Start launches TutorialMission.
		if (forceTutorial) {
			
			Config.missionTutorial = true;			
			
		}
		
		myMap = GameObject.Find("MapButton").GetComponent<MapGui>();
		
		allMission = GetComponentsInChildren<StartMission>();
		
		myPlayer = GameObject.Find ("Player").transform;
		playerMove = (PlayerMoveCopter2) myPlayer.GetComponent(typeof(PlayerMoveCopter2));

		myLoadingMissionGui = GameObject.Find("LoadingMissionBox").GetComponent<LoadingMissionGui>();
		
		myWinGui = GameObject.Find("WinBox").GetComponent<WinGui>();

		myLostGui = GameObject.Find("LostBox").GetComponent<LostGui>();

		allControl = GameObject.Find ("AllControls");

		myWrite = (Write) GameObject.Find("Main Camera").GetComponent(typeof(Write));

		myCarControl = myPlayer.GetComponent<HelicopterController>();
		
		starsMain = GameObject.Find("MainStars").GetComponent<StarsMain>();
		
		myCam = (CameraMove) GameObject.Find ("Main Camera").GetComponent(typeof(CameraMove));
		
		secondButton = GameObject.Find("SecondButton");
		
		myGui = (ManageGUI) GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));

		
		// Sized from Config.AllMissions so that SetStarTab can fill one slot per mission.
		tabStar = new int[Config.AllMissions.Count];
		SetStarTab();
		IAS_Manager.RefreshBanners(0,1,false,null);
		GameObject.Find("IASAdvertWinLost").SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
		// The debug launch skips pre-launch and loading and binds TestMission directly. The Direct
		// flags can schedule WinMission or LostMission, by name, five seconds later.
		if(DirectLaunch){			
			currentMissionStart = TestMission;
			int i = Utils.MissionGetPosFromId(currentMissionStart.ID);
			Config.currentMISSION = Config.AllMissions[i];
			Config.nbMission = currentMissionStart.nbMission;
			
			if(DirectWin)
				Invoke("WinMission", 5);
			
			if(DirectLost)
				Invoke("LostMission",5);
			
			onClickLaunchMission();
		}else if(Config.missionTutorial){
			currentMissionStart = TutorialMission;
			int i = Utils.MissionGetPosFromId(currentMissionStart.ID);
			Config.currentMISSION = Config.AllMissions[i];
			Config.nbMission = currentMissionStart.nbMission;
			
			onClickLaunchMission();
		}else{
			// With neither debug nor tutorial, the player goes to the nearest mission respawn
			// unless spawning is disabled.
			if(!DontSpawnMission)
				SpawnCar(null, false);
		}
	}
	
	private void SetStarTab(){
		for(int i=0; i<Config.AllMissions.Count; i++){
			// Missions never played read the default 0, so they show no stars.
			int star = PlayerPrefs.GetInt("mission_"+Config.AllMissions[i].Id.ToString(), 0);
			tabStar[i] = star;
		}
	}
	
	/// <summary>
	/// Starts a mission by hiding controls and setting Step 8 and MissionStep 1. After a two-second
	/// delay it opens the loading screen. The player pose is saved here and saved again when the
	/// delay ends.
	/// </summary>
	public void PreLaunchMission(StartMission thisMission){
		allControl.SetActive(false);
		Config.showGUI = false;
		Config.MissionStep = 1;
		Config.Step = 8;
		
		audio.Play();
		
		currentMissionStart = thisMission;

		int i = Utils.MissionGetPosFromId(thisMission.ID);
		Config.currentMISSION = Config.AllMissions[i];
		
		Config.nbMission = thisMission.nbMission;
		
		playerMove.Reset();
		
		// Invoked by name, so the method name must match. onClickAbortMission cancels it while
		// Step is still 8.
		Invoke("LaunchLoadingMission", 2);
		
		lastRot = myPlayer.rotation;
		lastPos = myPlayer.position;
	}
	
	
	void LaunchLoadingMission(){
		lastRot = myPlayer.rotation;
		lastPos = myPlayer.position;
		
		myCarControl.StopSounds();
		
		myLoadingMissionGui.showLoadingMission(true, 0);
		
		myWrite.Clear();
	}
	
	/// <summary>
	/// Teleports the player to the mission's SpawnStart and hides all mission markers. It then
	/// instantiates the Resources prefab mission/M{ID}-prefab under the same name ClearMission
	/// later finds it by, and applies the mission overrides.
	/// </summary>
	public void onClickLaunchMission(){
		GoogleAnalytics.Instance.LogScreen("Ingame - Mission "+Config.nbMission);
		playerMove.Repair();
		myPlayer.rotation = currentMissionStart.SpawnStart.rotation;
		myPlayer.position = currentMissionStart.SpawnStart.position;
		
		myLoadingMissionGui.showLoadingMission(false, 0);
		
		ActiveAllMissions(false);
		
		Config.Step = 5;
		Config.MissionStep = 2;
		allControl.SetActive(true);
		
		Config.showGUI = true;
		// Pushing the timer past ManageQuality's one-second threshold makes it raise its refresh
		// flag on the next Update.
		Config.refreshObjectQualityTime = 999;
		
		//mission prefab		
		if(!DirectLaunch){
			GameObject go = Instantiate( Resources.Load("mission/M"+currentMissionStart.ID+"-prefab") ) as GameObject;
			go.name = "M"+currentMissionStart.ID+"-prefab";
		}
		
		SetupMission(true);
		
		myMap.isActive = false;
	} 
	
	/// <summary>
	/// Branches on progress. During loading (Step 8) it cancels pending invokes and returns to the
	/// remembered pose. Inside a mission it respawns at that mission's ReSpawn and tears the
	/// mission down. Otherwise it respawns at the nearest point.
	/// </summary>
	public void onClickAbortMission(){
		if(Config.Step == 8){
			CancelInvoke();
			SpawnCar(null, true);
			myLoadingMissionGui.showLoadingMission(false, 0);
		}else if(Config.MissionStep != 0){
			SpawnCar(currentMissionStart, false);
			ClearMission();
		}else{
			SpawnCar(null,false);
		}
	}
	
	void ClearMission(){
		GoogleAnalytics.Instance.LogScreen("Ingame - FreeFlight");
		
		SetupMission(false);
		
		Destroy(GameObject.Find("M"+currentMissionStart.ID+"-prefab"));
		
		myMap.isActive = true;
	}
	
	/// <summary>
	/// The pose comes from lastPos when spawnLastPos is true, from spawn.ReSpawn when spawn is
	/// given, and otherwise from the nearest mission respawn. The camera height follows at 30 above
	/// the new position. Every case then returns to free flight (MissionStep 0), shows markers and
	/// zeroes the rigidbody velocities so no momentum carries over.
	/// </summary>
	public void SpawnCar(StartMission spawn, bool spawnLastPos){
		if(spawnLastPos){
			myPlayer.rotation = lastRot;
			myPlayer.position = lastPos;
			
			Camera.main.GetComponent<CameraMove>().currentHeight = lastPos.y + 30;
		}
		else if(spawn){
			myPlayer.rotation = spawn.ReSpawn.rotation;
			myPlayer.position = spawn.ReSpawn.position;		
			
			Camera.main.GetComponent<CameraMove>().currentHeight = spawn.ReSpawn.position.y + 30;
		}else{
			// Any respawn closer than 10000 replaces the fallback of the first mission's respawn.
			// Example: distances 400, 150 and 900 pick the second.
			float distMax = 10000;
			Transform respawn = allMission[0].ReSpawn;
			foreach(StartMission st in allMission){
				float d = Utils.DistanceFast(myPlayer.position, st.ReSpawn.position);
				if(d < distMax){
					distMax = d;
					respawn = st.ReSpawn;
				}
			}
			
			myPlayer.rotation = respawn.rotation;
			myPlayer.position = respawn.position;
			
			Camera.main.GetComponent<CameraMove>().currentHeight = respawn.position.y + 30;

			playerMove.Repair();
		}
		
		Config.refreshObjectQualityTime = 999;
		myWrite.Clear();
		Config.Step = 5;
		Config.MissionStep = 0;
		ActiveAllMissions(true);
		playerMove.Reset();
		playerMove.Repair();
		allControl.SetActive(true);
		
		Config.showGUI = true;
		
		myPlayer.rigidbody.velocity = Vector3.zero;
		myPlayer.rigidbody.angularVelocity = Vector3.zero;  
	}
	
	//WIN MISSION
	public void WinMission(){		
		Config.Step = 9;
		Config.MissionStep = 3;
		myWinGui.showWin(true);
		playerMove.Reset();
		
		allControl.SetActive(false);
		Config.showGUI = false;
	}
	
	public void onClickWinEndMission(){
		IAS_Manager.RefreshBanners(0,1,false,null);
		fixico.fix();
		
		JalreviaFastTraffic.desibleSpawn = false;
		JalreviaFastTraffic.inMission = false;
		
		myWinGui.showWin(false);
		
		// Runs while currentMissionStart is still set, because ClearMission restores that
		// mission's hidden objects and destroys its prefab by its ID.
		ClearMission();
		
		myWrite.Clear();
		
		Config.Step = 5;
		Config.MissionStep = 0;
		
		ActiveAllMissions(true);
		
		allControl.SetActive(true);
		
		Config.showGUI = true;

		// Vector3.zero and Quaternion.identity mean "not set". Each forced value is applied once
		// and then cleared.
		if(Config.ForcePositionCopter != Vector3.zero){
			myPlayer.position = Config.ForcePositionCopter;
			Config.ForcePositionCopter = Vector3.zero;
		}

		if(Config.ForceRotationCopter != Quaternion.identity){
			myPlayer.rotation = Config.ForceRotationCopter;
			Config.ForceRotationCopter = Quaternion.identity;
		}
		
		Config.refreshObjectQualityTime = 999;
	}
	
	/// <summary>
	/// Leaves MissionStep unchanged, so onClickLostEndRetry can still tell whether a mission was
	/// running.
	/// </summary>
	public void LostMission(){
		Config.Step = 6;
		allControl.SetActive(false);
		Config.showGUI = false;
		playerMove.Reset();
		myLostGui.showLost(true);
	}
	
	public void onClickLostEndRetry(){
		IAS_Manager.RefreshBanners(0,1,false,null);
		fixico.fix();
		
		GameObject.Find ("Player").GetComponent<HelicopterController> ().setCan();
		myLostGui.showLost(false);
		if(Config.MissionStep != 0){
			RetryMission(false);
		}else{
			SpawnCar(null, false);
		}
	}
	
	public void onClickLostEndAbort(){
		IAS_Manager.RefreshBanners(0,1,false,null);
		fixico.fix();
		
		JalreviaFastTraffic.desibleSpawn = false;
		JalreviaFastTraffic.inMission = false;
		
		GameObject.Find ("Player").GetComponent<HelicopterController> ().setCan();
		myLostGui.showLost(false);
		onClickAbortMission();
	}
	
	public void onClickRetryMission(){
		IAS_Manager.RefreshBanners(0,1,false,null);
		fixico.fix();
		
		GameObject.Find ("Player").GetComponent<HelicopterController> ().setCan();
		
		myWinGui.showWin(false);
		
		RetryMission(true);
	}
	
	public void onClickRetryMissionDuringMission(){
		IAS_Manager.RefreshBanners(0,1,false,null);
		fixico.fix();
		
		GameObject.Find ("Player").GetComponent<HelicopterController> ().setCan();
		
		playerMove.Reset();
		
		RetryMission(false);
	}

	/// <summary>
	/// Tears down the current mission and shows the loading screen again with Step 8. The
	/// remembered pose becomes the mission's ReSpawn when setLastPos is false and a mission is set,
	/// and otherwise it is the current player pose. An abort during this loading returns there
	/// through SpawnCar(null, true).
	/// </summary>
	private void RetryMission(bool setLastPos){
		ClearMission();
		
		Config.MissionStep = 1;
		Config.Step = 8;
		
		if(currentMissionStart && !setLastPos){
			lastRot = currentMissionStart.ReSpawn.rotation;
			lastPos = currentMissionStart.ReSpawn.position;
		}else{
			lastRot = myPlayer.rotation;
			lastPos = myPlayer.position;
		}
		
		myCarControl.StopSounds();
		
		myLoadingMissionGui.showLoadingMission(true, 0);
		
		myWrite.Clear();
		allControl.SetActive(false);
		Config.showGUI = false;
		
		Config.refreshObjectQualityTime = 999;
	}
	
	/// <summary>
	/// Refuel stop: Step 10 and a message. After 1.8 seconds, LoadingFuelStart swaps the message
	/// for the loading box in mode 1, and onClickLoadingRefuelEnd closes the box and returns to
	/// free flight.
	/// </summary>
	public void LoadingRefuel(){
		allControl.SetActive(false);
		Config.showGUI = false;
		Config.Step = 10;
		
		playerMove.Reset();
		
		myWrite.ecrireLimit(true, "Need gas !");
		Invoke("LoadingFuelStart",1.8f);
	}
	
	void LoadingFuelStart(){
		myWrite.ecrireLimit(false, String.Empty);
		myLoadingMissionGui.showLoadingMission(true, 1);
	}
	
	public void onClickLoadingRefuelEnd(){		
		myLoadingMissionGui.showLoadingMission(false, 1);
		
		Config.Step = 5;
		Config.MissionStep = 0;
		allControl.SetActive(true);
		
		Config.showGUI = true;
	}
	
	/// <summary>
	/// Showing the markers first refreshes tabStar, so stars earned in the last mission appear on
	/// the markers and the map.
	/// </summary>
	private void ActiveAllMissions(bool yes){
		if(yes){
			SetStarTab();
			foreach(StartMission st in allMission){
				st.gameObject.SetActive(true);
			}
		}else{
			foreach(StartMission st in allMission){
				st.gameObject.SetActive(false);
			}
			
		}
		starsMain.ActiveAllStars(yes);
	}
	
	float old_speed, old_CamAngleY, old_CamUpY;
	/// <summary>
	/// Teardown restores the speed and camera values captured during setup, so setup must come
	/// first. Speed is restored only when Speed_M is nonzero, mirroring the override. Camera angle
	/// and up are always reset, and right is always set back to 0.
	/// </summary>
	private void SetupMission(bool setup){
		if(setup){
			old_speed = myCarControl.FORWARD_MAXSPEED;
			old_CamAngleY = myCam.AngleDefault;
			old_CamUpY = myCam.UpDefault;
			
			if(currentMissionStart.HideObject_M != null){
				foreach(GameObject o in currentMissionStart.HideObject_M){
					o.SetActive(false);
				}
			}
			
			if(currentMissionStart.Speed_M != 0){
				myCarControl.FORWARD_MAXSPEED = currentMissionStart.Speed_M;
				myCarControl.ChangeAllMaxspeed();
			}
			
			if(currentMissionStart.CamAngleY > 0)
				myCam.SetAngle(currentMissionStart.CamAngleY);
			
			if(currentMissionStart.CamUpY != 0)
				myCam.UpDefault = currentMissionStart.CamUpY;
			
			if(currentMissionStart.CamRight != 0)
				myCam.RightDefault = currentMissionStart.CamRight;
			
			secondButton.SetActive(Config.currentMISSION.HasSB);

			myCarControl.CanCrash = currentMissionStart.CanCrash;
			
			if(currentMissionStart.StartAir)
				myCarControl.StartAir();

		}else{
			if(currentMissionStart.HideObject_M != null){
				foreach(GameObject o in currentMissionStart.HideObject_M){
					o.SetActive(true);
				}
			}
			
			if(currentMissionStart.Speed_M != 0){
				myCarControl.FORWARD_MAXSPEED = old_speed;
				myCarControl.ChangeAllMaxspeed();
			}
			
			myCarControl.CanCrash = true;
			
			myCam.StopDecroche(false);
			myCam.SetAngle(old_CamAngleY);
			myCam.UpDefault = old_CamUpY;
			myCam.RightDefault = 0;
			
			secondButton.SetActive(false);
			
			allControl.SetActive(true);
			
			// PadMode 2 keeps the right pad hidden, while the left and center pads are always
			// shown again.
			if(Config.PadMode == 2){
				myGui.guiRightPad.gameObject.SetActive(false);
			}else{
				myGui.guiRightPad.gameObject.SetActive(true);
			}
			myGui.guiLeftPad.gameObject.SetActive(true);
			myGui.guiCenterPad.gameObject.SetActive(true);
			
		}
	}
}
