/*
 * Sets up and runs one mission scene. It chooses the starting step, picks touch input on Android
 * and keyboard input elsewhere, and drives the chosen input each frame. Controls stay hidden until
 * the intro ends and one more second passes; then the game waits for the player to start. Escape,
 * which is the Android back key, is routed by Config.Step to leave for the menu, close a mission
 * dialog, skip the intro or open the pause menu. Most of this state lives in the static Config
 * shared with the other scripts.
 */
using UnityEngine;


public class MyGame : MonoBehaviour
{



		private InputClavier inClavier;
		
		private InputTactil inTactil;

		private PauseGui pauseMenu;
		
		private GameObject allControl;
		
		private float wait2sec;
		private bool mustWait;
		
		void Awake(){
			
				// Awake sets Config.Step before other scripts run Start, so the intro plays only
				// when it is allowed and an IntroCam exists.
				if(Config.showIntro == true && GameObject.Find("IntroCam")){
					Config.Step =  (int)Config.STEP_NAME.INTRO_PLAYER;
				}else{
					Config.Step =  (int)Config.STEP_NAME.WIN1;
				}

				// The intro is shown once; later loads of the scene start at WIN1.
				Config.showIntro = false;
			
				Config.winNbStar = 0;
				Config.MissionStep = 0;
				
				Config.PauseBecauseInterstitial = false;
				
				Config.comeFromOpengl = true;
				
				
				if(Config.muteAll == false){
					AudioListener.pause=false;
				}
				
				if(GameObject.Find("Canvas") ){
					GameObject.Find("Canvas").SetActive(false);
				}
		}
		
		void Start()
		{
				
				
    			if(Application.platform == RuntimePlatform.Android){
						inTactil = (InputTactil)gameObject.GetComponent(typeof(InputTactil));
						inTactil.StartMe();
				}else{
						inClavier = (InputClavier)gameObject.GetComponent(typeof(InputClavier));
						inClavier.StartMe();
				}
				
				pauseMenu = (PauseGui)GameObject.Find("PauseBox").GetComponent(typeof(PauseGui));
				
				
				if(Config.PadMode == (int)Config.PAD_MODE.GYRO_0tap){
					GameObject.Find("RightPad").SetActive(false);
				}
				
				GameObject.Find("SecondButton").SetActive(false);
				
				
				// The reference is kept because GameObject.Find cannot locate an inactive object,
				// and Update must enable this one later.
				allControl = GameObject.Find("AllControls");
				
				allControl.SetActive(false);

				Config.showGUI = false;
				
				wait2sec = 0;
				mustWait = true;
				
		}
		
		void Update(){
				// The timer runs only after the intro step ends. After more than one second the
				// controls appear and the step becomes WAIT_USER_TO_START, which the first nonzero
				// flight input turns into play.
				if(mustWait==true && Config.Step != (int)Config.STEP_NAME.INTRO_PLAYER){
						wait2sec += Time.deltaTime;
						if(wait2sec>1.0f){
							allControl.SetActive(true);
							Config.showGUI = true;
							Config.Step =  (int)Config.STEP_NAME.WAIT_USER_TO_START;
							Config.LastStep = Config.Step;
							mustWait = false;
						}
				}

		
				if(Application.platform == RuntimePlatform.Android){
				
					inTactil.UpdateMe();
				
					// The first matching step wins, and any step not listed opens the pause menu.
					if(Input.GetKeyDown(KeyCode.Escape)){
						
						if(Config.Step == (int)Config.STEP_NAME.INTRO_PLAYER){
							Config.Step = (int)Config.STEP_NAME.WIN1;
							((Write)GameObject.Find("Main Camera").GetComponent(typeof(Write))).Clear();
						}else if(Config.Step == (int)Config.STEP_NAME.GAME_OVER || Config.Step == (int)Config.STEP_NAME.TIME_END){
		
							GameObject.Find("ClicButton").audio.Play();
							Application.LoadLevel("menu");
						}else if(Config.Step == (int)Config.STEP_NAME.MISSION_ABORT){
							((ManageMission)GameObject.Find("Missions").GetComponent(typeof(ManageMission))).onClickAbortMission();
						}else if(Config.Step == (int)Config.STEP_NAME.PLAYER_WIN){
							// WIN YES !
							((ManageMission)GameObject.Find("Missions").GetComponent(typeof(ManageMission))).onClickWinEndMission();
						}else if(Config.Step == (int)Config.STEP_NAME.TIME_END){
							((ManageMission)GameObject.Find("Missions").GetComponent(typeof(ManageMission))).onClickLostEndRetry();
						}else if(Config.Step == (int)Config.STEP_NAME.MISSION_TROPHEE){
							GameObject.Find("ClicButton").audio.Play();
							Application.LoadLevel("menu");
						}else{
							pauseMenu.askForPause();
						}
					}

				}else {
				
					inClavier.UpdateMe();
				
					if(Input.GetKeyDown(KeyCode.Escape)){
						
						if(Config.Step == (int)Config.STEP_NAME.INTRO_PLAYER){
							Config.Step = (int)Config.STEP_NAME.WIN1;
							((Write) GameObject.Find("Main Camera").GetComponent(typeof(Write))).Clear();
						}else if(Config.Step == (int)Config.STEP_NAME.GAME_OVER || Config.Step == (int)Config.STEP_NAME.TIME_END){
						
						
							GameObject.Find("ClicButton").audio.Play();
							Application.LoadLevel("menu");
						}else if(Config.Step == (int)Config.STEP_NAME.MISSION_ABORT){
							((ManageMission)GameObject.Find("Missions").GetComponent(typeof(ManageMission))).onClickAbortMission();
						}else if(Config.Step == (int)Config.STEP_NAME.PLAYER_WIN){
							// WIN YES !
							
							((ManageMission)GameObject.Find("Missions").GetComponent(typeof(ManageMission))).onClickWinEndMission();
							
						}else if(Config.Step == (int)Config.STEP_NAME.TIME_END){
							((ManageMission)GameObject.Find("Missions").GetComponent(typeof(ManageMission))).onClickLostEndRetry();
						}else if(Config.Step == (int)Config.STEP_NAME.MISSION_TROPHEE){
							GameObject.Find("ClicButton").audio.Play();
							Application.LoadLevel("menu");
						}else{
							pauseMenu.askForPause();
						}
					}
				}
			

		}
		
		
		
		/// <summary>
		/// Going to the background opens the pause menu unless a scene is loading or the pause came
		/// from an interstitial. While the step is SCENE_TO_LOAD, audio is paused on both pause and
		/// resume. The interstitial flag is cleared on every call, so it excuses only one pause
		/// event.
		/// </summary>
		void OnApplicationPause(bool isPause) {
			
			if (isPause == true && Config.Step != (int)Config.STEP_NAME.SCENE_TO_LOAD && pauseMenu!=null && Config.PauseBecauseInterstitial == false) {
				pauseMenu.askForPause();
			}else if (Config.Step == (int)Config.STEP_NAME.SCENE_TO_LOAD){
				AudioListener.pause=true;
			}
			
			Config.PauseBecauseInterstitial = false;
		}
}
