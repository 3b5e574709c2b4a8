/*
 * Drives the main menu scene. Awake fills the stat labels and option toggles from Config and
 * PlayerPrefs. Start sizes the ad image, schedules first-launch reminders, shows the menu and may
 * show an interstitial. SelectUi is the single switch between panels and records the current one
 * in StepDraw, which Update and OnApplicationFocus read to decide what Escape and refocus do.
 * Pressing play starts an async load of the flight scene held before activation, and Update
 * animates the loading label and reveals the Go button once enough time has passed and the load is
 * nearly done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class OneLabel {
	public string Text = string.Empty;
	public string Tag = string.Empty;
}

public class Menu : MonoBehaviour {

	public GameObject uiMenu;
	public GameObject uiOption;
	public GameObject uiAbout;
	public GameObject uiPub;
	public GameObject uiPubIas;
	public GameObject uiPubQuit;
	public GameObject uiPubQuitYN;
	public GameObject uiPubQuitYNR;
	public GameObject uiLoading;
	public GameObject uiAds;
	public Image background;
	public Sprite background1;
	public Sprite background2;
	public Sprite background3;
	public Toggle optSound;
	public Toggle optLefthand;
	public Text Loading;
	public Text KMtext;
	public Text Speedtext;
	public Text Startext;
	public Text StarNbLabel;
	public GameObject BtGo;
	public GameObject BtLoading;
	/// <summary>
	/// Width of the ad image in pixels, set in Start from the screen width ratio.
	/// </summary>
	private float AdSizeI6;
	public GameObject IASi6;
	private AudioSource audioClic;
	/// <summary>
	/// Name of the panel last passed to SelectUi; Escape handling and refocus branch on it.
	/// </summary>
	private string StepDraw;
	/// <summary>
	/// Async load of the flight scene, held before activation until onClickPlay or onClickPlayAbort
	/// releases it.
	/// </summary>
	public static AsyncOperation loadingLevel;
	/// <summary>
	/// 0 while idle, 1 while loading, 2 once the Go button is shown; any non-zero value makes
	/// Escape abort the load.
	/// </summary>
	private int StepLoading;
	private float countWait2Sec;
	private int StepLoadingLabel;
	private float countLoadingLabel;
	private GameObject myCar;
	private AdmobController admobController;
	/// <summary>
	/// Set when loading starts so Update shows the ad once, on the first loading frame.
	/// </summary>
	private bool showAdmobNow;
	private bool showRate;
	private bool HaveToRefreshAdsBackscreen;
	
	void Awake() {
		showAdmobNow = false;
		StepLoading = 0;
		KMtext.text = "Total Distance : " + Config.DistanceKM.ToString("F1") + " km";
		Speedtext.text = "Max Speed : " + (Config.MaxSpeed * Config.SpeedAdjust).ToString("F0") + " km/h";
		Startext.text = "Bonus stars found : " + PlayerPrefs.GetInt("findstars", 0).ToString() + " / " + "10";
		StarNbLabel.text = ": " + Config.STARS.ToString();
		optLefthand.isOn = Config.leftHand;
		// A checked sound toggle means muted, matching Config.muteAll.
		optSound.isOn = Config.muteAll;
	}
	
	void Start() {
		myCar  = GameObject.Find("Player");
		GUITexture ias = (GUITexture)IASi6.GetComponent(typeof(GUITexture));
		// The ad image scales with screen width and keeps a 1:1.6 shape; for a WidthRatio of 2 it
		// is 350 by 560 pixels.
		AdSizeI6 = 175 * Config.WidthRatio;
		float AdSizeI6h = AdSizeI6 * 1.6f;
		ias.pixelInset = new Rect(0,0, AdSizeI6, AdSizeI6h);

		if (!Config.muteAll) {
			AudioListener.pause = false;
		}

		audioClic = GameObject.Find("ClicButton").audio;
		
		// stat ?
		if (!Config.StatOnce) {
			// Config.StatOnce outlives this scene, so returning to the menu does not call SendStat
			// again.
			Config.StatOnce = true;
			SendStat();
		}
		
		SelectUi ("Menu");

		admobController = null;
		// Without an Admob object no interstitial is tried and every ad call below is skipped.
		if (GameObject.Find("Admob"))  {
			admobController = (AdmobController)GameObject.Find("Admob").GetComponent(typeof(AdmobController));
			if (!Config.NOADS) {
				LoadAndDisplayInt(false); // track main menu
			}
		}

		// Decides whether the quit screen offers the rate button.
		setRateAndTabStar();
	}
	
	/// <summary>
	/// Coming back while the Ads panel is up drops the pending 1.5 s return and goes to the menu at
	/// once; CancelInvoke clears every pending Invoke on this component.
	/// </summary>
	void OnApplicationFocus(bool focus) {
		if (focus && StepDraw == "Ads") {
			CancelInvoke();
			SelectUiMenu();
		}
	}

	void OnEnable() {
		// Resumes the music at the position saved before leaving for loading or the hangar.
		audio.time = Config.AudioTime;
		if (!audio.isPlaying && !Config.muteMusic) {
			audio.Play();
		}
	}

	void OnApplicationPause(bool isPause){
		// On resume the listener pause is set again when sound is muted, and the ad is paused and
		// resumed with the app.
		if (!isPause && Config.muteAll) {
			AudioListener.pause = true;
		}
		if (isPause && admobController != null) {
			admobController.pauseAd();
		}
		if (!isPause && admobController != null) {
			admobController.resumeAd();
		}
	}
	
	public void okGetPubImage(){
	}
	
	void SelectUiMenu() {
		SelectUi("Menu"); 
	}

	/// <summary>
	/// Hides every panel, the ad image and the player model, then shows only those of the named
	/// screen and records it in StepDraw; an unknown name leaves all hidden. Only Menu shows the
	/// player model and clears HaveToRefreshAdsBackscreen, while Pub and Quit set it.
	/// </summary>
	void SelectUi(string ui) {
		uiMenu.SetActive (false);
		uiOption.SetActive (false);
		uiAbout.SetActive (false);
		uiPub.SetActive (false);
		uiLoading.SetActive (false);
		uiAds.SetActive (false);
		IASi6.SetActive (false);

		myCar.SetActive (false);

		if (ui == "Menu") {
			uiMenu.SetActive (true);
			IASi6.SetActive (true);
			myCar.SetActive (true);
			background.sprite = background1;
			IAS_Manager.RefreshBanners(0, 1, false, null);
			HaveToRefreshAdsBackscreen = false;
			GoogleAnalytics.Instance.LogScreen("Main Menu");
		} else if (ui == "About") {
			IAS_Manager.RefreshBanners(0, 2, false, null);
			uiAbout.SetActive (true);
			background.sprite = background2;
			GoogleAnalytics.Instance.LogScreen("About");
		} else if (ui == "Option") {
			IAS_Manager.RefreshBanners(0, 2, false, null);
			uiOption.SetActive (true);
			background.sprite = background2;
			GoogleAnalytics.Instance.LogScreen("Option");
		} else if (ui == "Ads") {
			IAS_Manager.RefreshBanners(0, 2, false, null);
			uiAds.SetActive (true);
			background.sprite = background1;
			// The Ads panel covers the interstitial and falls back to the menu after 1.5 s unless
			// OnApplicationFocus does it first.
			Invoke("SelectUiMenu",1.5f);
		} else if (ui == "Pub") {
			IAS_Manager.RefreshBanners(0, 2, false, null);
			HaveToRefreshAdsBackscreen = true;
			uiPub.SetActive (true);
			uiPubIas.SetActive (true);
			uiPubQuit.SetActive (false);
			background.sprite = background2;
		} else if (ui == "Quit") {
			IAS_Manager.RefreshBanners(0, 2, false, null);
			HaveToRefreshAdsBackscreen = true;
			uiPub.SetActive (true);
			uiPubIas.SetActive (false);
			uiPubQuit.SetActive (true);
			// The variant with a rate button replaces the plain yes/no one when setRateAndTabStar
			// allowed it.
			if (showRate) {
				uiPubQuitYN.SetActive(false);
				uiPubQuitYNR.SetActive(true);
			} else {
				uiPubQuitYN.SetActive(true);			
				uiPubQuitYNR.SetActive(false);
			}
			background.sprite = background2;
			GoogleAnalytics.Instance.LogScreen("Backscreen");
		} else if (ui == "Loading") {
			IAS_Manager.RefreshBanners(0, 2, false, null);
			uiLoading.SetActive (true);
			background.sprite = background3;
		} else if (ui == "None") {
			background.sprite = background1;
		}

		StepDraw = ui;
	}

	void setRateAndTabStar() {
		// Sums the stars saved per mission under mission_<Id>; the rate prompt appears only if
		// rate was never pressed and the total is over 6, so 7 is the first total that shows it.
		int totalStar = 0;
		for (int i = 0; i < Config.AllMissions.Count; i++) {
			int itemStar = PlayerPrefs.GetInt("mission_" + Config.AllMissions[i].Id.ToString(), 0);
			totalStar+=itemStar;
		}
		showRate = false;
		int clickRate = PlayerPrefs.GetInt("already_rate", 0);
		if (clickRate == 0 && totalStar > 6) {
			showRate = true;
		}
	}
	
	void SendStat() {
		// The saved flag limits this to the first launch, when three reminders with ids 1 to 3 are
		// scheduled with growing delays.
		int firstlaunch = PlayerPrefs.GetInt("firstlaunch", 0);
		if (firstlaunch == 0) {
			PlayerPrefs.SetInt("firstlaunch", 1);
			LocalNotification.SendNotification(1, 86400L, "New Helicopter !", "A new fantastic copter is available !", Color.white, true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Inexact);
			LocalNotification.SendNotification(2, 604800L, "New Helicopter !", "A new fantastic copter is available !", Color.white, true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Inexact);
			LocalNotification.SendNotification(3, 1209600L, "New Helicopter !", "A new fantastic copter is available !", Color.white, true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Inexact);
		}
	}
	
	/// <summary>
	/// Reads a reply whose first line is a provider number, saved when it changes, and whose
	/// optional second line is a frequency kept only from 1 to 4, which keeps the modulus in
	/// LoadAndDisplayInt non-zero; type only picks the debug message.
	/// </summary>
	IEnumerator WaitForGetRequest(WWW www, int type) {
		yield return www;
		if (www.error == null) {
			if (Config.DEBUG) {
				if (type ==0 ) {
					Debug.Log ("Stat Ok : FirstLaunch");
				}
				if (type ==1 ) {
					Debug.Log ("Stat Ok : ReLaunch");
				}
         	}
			if (www.text.Length > 0) {
				string[] arrayResp = www.text.Split('\n');
				int pubprovider = int.Parse(arrayResp[0]);
				if (pubprovider != Config.PubProvider) {
					Config.PubProvider = pubprovider;
					PlayerPrefs.SetInt("pubprovider", pubprovider);
					PlayerPrefs.Save();
				}
				if (arrayResp.Length >= 2) {
					int tmpHz = int.Parse(arrayResp[1]);
					if (tmpHz > 0 && tmpHz < 5) {
						Config.PubHz = tmpHz;
					}					
				}
			}
		} else {
			if (Config.DEBUG) {
				Debug.Log ("Stat Error : " + www.error);
			}
		}
	}
	
	public void onClickFB() {
		GoogleAnalytics.Instance.LogEvent("Facebook", "Facebook button", string.Empty, 0);
		Application.OpenURL("https://www.facebook.com/ExampleStudio");
	}
	
	public void onClickOption() {
		audioClic.Play();
		SelectUi ("Option");
	}
	public void onClickAbout() {
		audioClic.Play();
		SelectUi ("About");
	}
	public void onClickPub() {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		audioClic.Play();
	}

	public void onClickLoading() {
		GoogleAnalytics.Instance.LogScreen("Loading");

		audioClic.Play();
		SelectUi ("Loading");
		
		showAdmobNow = true;
		StepLoading = 1;
		StepLoadingLabel = 0;
		countWait2Sec = 0;
		countLoadingLabel = 0;
		// The position is saved only while playing, so a stopped track keeps its last saved time.
		if (audio.isPlaying) {
			Config.AudioTime = audio.time;
		}
		audio.Stop();

		BtGo.SetActive (false);
		BtLoading.SetActive (true);
		loadingLevel = Application.LoadLevelAsync ("FreeFlight");
		// With activation held the load cannot switch scenes, so the menu stays up while Update
		// waits to show the Go button.
		loadingLevel.allowSceneActivation=false;
	}

	public void onClickPlay() {
		GoogleAnalytics.Instance.LogScreen("Ingame - FreeFlight");
		// Releasing activation lets the held load finish and switch to the flight scene.
		loadingLevel.allowSceneActivation=true;
		loadingLevel = null;
		hideAdmob();
	}
	
	public void onClickPlayAbort() {
		loadingLevel.allowSceneActivation=true;
		loadingLevel=null;
		hideAdmob();
		Application.LoadLevel("Menu");
	}
	
	public void onClickGarage() {
		if (audio.isPlaying) {
			Config.AudioTime = audio.time;
		}
		audio.Stop();
		SelectUi("None");
		GoogleAnalytics.Instance.LogScreen("Hangar");
		
		Application.LoadLevel("Garage");
	}
	public void onClickBack() {
		audioClic.Play();
		SelectUi ("Menu");
	}

	public void onClickQuitYes() {
		Application.Quit();
	}
	
	public void onClickQuitNo() {
		audioClic.Play();
		
		SelectUi ("Menu");
	}
	
	public void onClickQuitRate() {
		audioClic.Play();
		// The saved flag hides the rate prompt from the next time setRateAndTabStar runs.
		PlayerPrefs.SetInt("already_rate", 1);
		GoogleAnalytics.Instance.LogEvent("Rate", "Rate the game", string.Empty, 0);
		Application.OpenURL("market://details?id=" + Config.BundleID);
	}
	
	public void onClickOptionSound() {
		Config.muteAll = optSound.isOn;
		// audioClic is assigned only in Start and this handler may be reached earlier, so it is
		// checked.
		if (audioClic != null) {
			audioClic.Play();
		}
		// Muting pauses the global AudioListener and saves muteall as 1 or 0 for later launches.
		if (Config.muteAll) {
			PlayerPrefs.SetInt("muteall", 1);
			AudioListener.pause = true;
		} else {
			PlayerPrefs.SetInt("muteall", 0);
			AudioListener.pause = false;
		}
	}

	public void onClickOptionLefthand() {
		Config.leftHand = optLefthand.isOn;
		if (audioClic != null) {
			audioClic.Play();
		}
		if (Config.leftHand) {
			PlayerPrefs.SetInt("lefthand", 1);
		} else {
			PlayerPrefs.SetInt("lefthand", 0);
		}
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Escape on the menu or the ad cover opens the quit screen; during loading, at step 1
			// or 2, it aborts the load; elsewhere it returns to the menu.
			if (StepDraw == "Menu" || StepDraw == "Ads") {
				audioClic.Play();
				CancelInvoke();
				SelectUi ("Quit");
			} else if (StepLoading != 0) {
				hideAdmob();
				onClickPlayAbort();
			} else {
				audioClic.Play();
				SelectUi ("Menu");
			}
		}
		if (StepLoading == 1) {
			if (showAdmobNow) {
				showAdmob ();
				showAdmobNow = false;
			}

			countWait2Sec += Time.deltaTime;
			countLoadingLabel += Time.deltaTime;
			// Every 0.2 s the label steps through 1, 2, 3, 2 and 1 dots; step 0 leaves the text as
			// is, so one cycle takes six ticks or 1.2 s.
			if (countLoadingLabel > 0.2f) {
				countLoadingLabel = 0;
				if (StepLoading == 0) {
					Loading.text = "LOADING";
				} else {
					if (StepLoadingLabel == 1) {
						Loading.text = "LOADING.";
					} else if (StepLoadingLabel == 2) {
						Loading.text = "LOADING..";
					} else if (StepLoadingLabel == 3) {
						Loading.text = "LOADING...";
					} else  if (StepLoadingLabel == 4) {
						Loading.text = "LOADING..";
					} else  if (StepLoadingLabel == 5) {
						Loading.text = "LOADING.";
					}
					StepLoadingLabel++;
					if (StepLoadingLabel > 5) {
						StepLoadingLabel = 0;
					}
				}
			}
			// The Go button waits at least 3.8 s, unless ads are off; with activation held, Unity
			// stops the load progress at 0.9, so a value above 0.8 means the scene is ready.
			if ((countWait2Sec > 3.8f) || Config.NOADS) {
				if (loadingLevel != null) {
					if (loadingLevel.progress > 0.8) {
						StepLoading = 2;
						BtGo.SetActive (true);
						BtLoading.SetActive (false);
						countWait2Sec = 0;
					}
				}
			}
		}
	}
		
	private void hideAdmob() {
		if (admobController != null) {
			admobController.hideAd();
		}
	}
	
	private void showAdmob() {
		// No show call is made when isAdMini reports true.
		if (admobController != null && !admobController.isAdMini()) {
			admobController.showAd();
		}
	}

	/// <summary>
	/// Shows an interstitial when forced, or when (nbMissionMenu - 1) % PubHz is 0 and one is loaded;
	/// with PubHz 3 that is counts 1, 4 and 7. If one is due but not loaded, it only starts loading
	/// and keeps the count, so the next call is due again.
	/// </summary>
	private void LoadAndDisplayInt(bool force) {
		if (admobController != null) {
			if (force || ((Config.nbMissionMenu - 1) % Config.PubHz) == 0) {
				if (admobController.isInterstitielLoaded()) {
					Config.nbMissionMenu++;
					SelectUi("Ads");
					admobController.showInterstitial();
				} else {
					admobController.loadInterstitial();
				}
			} else {
				if (!admobController.isInterstitielLoaded()) {
					admobController.loadInterstitial();
				}
				if (!force) {
					Config.nbMissionMenu++;
				}
			}
		}
	}
}
