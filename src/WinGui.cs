/*
 * Runs the end-of-mission screen on a UI panel. showWin(true) plays a sound, and one second later
 * it opens the win dialog, saves an improved star count, fills in the goal texts and grows three
 * stars into view. showWin(false) hides the ad texture, closes the dialog and may show an
 * interstitial. The component disables itself in Start, so Update runs only while the star
 * animation is playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinGui : MonoBehaviour {


	public Image Star1;
	public Image Star2;
	public Image Star3;

	public Sprite StarOn;
	public Sprite StarOff;
	
	public AudioSource audioWin;
	public AudioSource audioStar;
	
	public Text myScore;
	public Text goalScore2;
	public Text goalScore1;
	public Text goalScore3;
	
	Write myWrite;

	public GameObject IASi6;
	private GUITexture i6Ads;


	void Awake() {
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
	}
	
	private AdmobController admobController;
	void Start () {
		// The Admob object is optional; when it is absent, admobController stays null and ShowInt
		// does nothing.
		if (GameObject.Find("Admob")) {
			admobController = (AdmobController)GameObject.Find("Admob").GetComponent(typeof(AdmobController));
		}

		// Disabling the component stops Update from running until ShowStars turns it back on.
		this.enabled = false;
	}

	public void showWin(bool yes) {
		if (yes) {
			audioWin.Play();
			// Invoke looks the method up by its string name, so renaming ShowWinDialog would
			// silently stop the dialog from appearing.
			Invoke("ShowWinDialog",1);
		}
		else {

			IASi6.SetActive(false);

			GetComponentInParent<ManageDialog>().showWin(false);
			ShowInt();
		}
	}

	private void ShowWinDialog() {
		GetComponentInParent<ManageDialog>().showWin(true);

		myWrite.hasFailedExplication = false;
		myWrite.ecrireMission("Mission  Completed !", 0);
		
		// The best star count is kept per mission id and only ever raised, and the overall total
		// grows by the difference: saved 1 and won 3 adds 2 to Config.STARS.
		int savedStars = PlayerPrefs.GetInt("mission_"+Config.currentMISSION.Id.ToString(),0);
		if (Config.winNbStar>savedStars) {
			PlayerPrefs.SetInt("mission_"+Config.currentMISSION.Id.ToString(),Config.winNbStar);
			Config.STARS+=(Config.winNbStar-savedStars);
			PlayerPrefs.SetInt("stars",Config.STARS);
			PlayerPrefs.Save();
		}

		// Any value other than 0, 1 or 2 lights all three stars.
		if (Config.winNbStar==0) {
			Star1.sprite = StarOff;
			Star2.sprite = StarOff;
			Star3.sprite = StarOff;
		}
		else if (Config.winNbStar==1) {
			Star1.sprite = StarOn;
			Star2.sprite = StarOff;
			Star3.sprite = StarOff;
		}
		else if (Config.winNbStar==2) {
			Star1.sprite = StarOn;
			Star2.sprite = StarOn;
			Star3.sprite = StarOff;
		}
		else {
			Star1.sprite = StarOn;
			Star2.sprite = StarOn;
			Star3.sprite = StarOn;
		}

		myScore.text = Config.currentMISSION.starmsg +" : ".ToString()+ Config.winScore.ToString() +" "+ Config.currentMISSION.starunite;
		
		// Some mission types get fixed third-goal texts; a type 39 mission whose id is not 13, 8
		// or 20 leaves goalScore3 with the text it already had.
		if (Config.currentMISSION.Type==5 && Config.currentMISSION.opt1==0) {
			goalScore3.text = ": No Rings touched";
		}
		else if (Config.currentMISSION.Type==5 && Config.currentMISSION.opt1==1) {
			goalScore3.text = ": No Grass touched";
		}	
		else if (Config.currentMISSION.Type==19 && Config.currentMISSION.opt1==1) {
			goalScore3.text = ": Don't hurt the wolves";
		}	
		else if (Config.currentMISSION.Type==39) {
			if (Config.currentMISSION.Id==13) {
				goalScore3.text = ": Correct side up";
			}
			if (Config.currentMISSION.Id==8 || Config.currentMISSION.Id==20) {
				goalScore3.text = ": Stars collected = 2";
			}
		}
		else if (Config.currentMISSION.Type==36) {
			goalScore3.text = ": Landing Backwards";
		}	
		
		
		else {
			goalScore3.text = ": "+Config.currentMISSION.starmsg+" "+Config.currentMISSION.starsigne3 +" "+ Config.currentMISSION.star3.ToString() +" "+ Config.currentMISSION.starunite;
		}
		
		goalScore2.text = ": "+Config.currentMISSION.starmsg+" "+Config.currentMISSION.starsigne2 +" "+ Config.currentMISSION.star2.ToString() +" "+ Config.currentMISSION.starunite;
		goalScore1.text = ": Achieve the Mission";
		
		
		// The stars start at zero scale and stay invisible until ShowStars starts the animation
		// half a second later.
		Star1.rectTransform.localScale = Vector3.zero;
		Star2.rectTransform.localScale = Vector3.zero;
		Star3.rectTransform.localScale = Vector3.zero;
		
		Invoke("ShowStars",0.5f);
		
		
		
		i6Ads = (GUITexture)IASi6.GetComponent(typeof(GUITexture));		
		
		float sizeiad = 250*Config.WidthRatio;
		// GUITexture insets are measured from the bottom of the screen, so this places a square of
		// 250 scaled pixels 6 scaled pixels from the top-left corner; with WidthRatio 1 and a
		// screen height of 720, y is 464.
		i6Ads.pixelInset = new Rect(6*Config.WidthRatio,Screen.height - sizeiad -Config.WidthRatio*6 ,sizeiad ,sizeiad);
		
		GoogleAnalytics.Instance.LogEvent("Mission Completed","Level "+Config.nbMission,Config.winNbStar+" Stars",0);
		IASi6.SetActive(true);
	}
	
	void ShowStars() {
		audioStar.Play();
		StepDraw = 1;
		this.enabled=true;
	}
	
	int StepDraw;
	float scaleStar;
	public void Update() {
		if (StepDraw==1) {
			// The scale grows by 1 per second, so the animation lasts about one second while the
			// stars spin at 360 degrees per second, the middle star turning the opposite way. At
			// the end the stars snap to full size with no rotation, and the component disables
			// itself.
			scaleStar+=Time.deltaTime*1;
			if (scaleStar>=1) {
				StepDraw=0;
				scaleStar=0;
				
				Star1.rectTransform.localScale = Vector3.one;
				Star2.rectTransform.localScale = Vector3.one;
				Star3.rectTransform.localScale = Vector3.one;
				
				Star1.rectTransform.rotation = Quaternion.identity;
				Star2.rectTransform.rotation = Quaternion.identity;
				Star3.rectTransform.rotation = Quaternion.identity;
				
				this.enabled=false;
			}
			else {
			
				Star1.rectTransform.localScale = new Vector3(scaleStar,scaleStar,1);
				Star2.rectTransform.localScale = new Vector3(scaleStar,scaleStar,1);
				Star3.rectTransform.localScale = new Vector3(scaleStar,scaleStar,1);
				Star1.rectTransform.Rotate(new Vector3(0,0,Time.deltaTime*360));
				Star2.rectTransform.Rotate(new Vector3(0,0,-Time.deltaTime*360));
				Star3.rectTransform.Rotate(new Vector3(0,0,Time.deltaTime*360));
			}
		}
	}

	private void ShowInt() {
		if (admobController!=null) {
			// Every PubHz-th counted mission shows an interstitial if one is loaded. The counter
			// advances only when the ad is shown or when the count is not a multiple, so a missing
			// ad is tried again next time; with PubHz 3, a count of 3 shows the ad and becomes 4.
			if (Config.nbMissionJouer%Config.PubHz == 0) {
				if (admobController.isInterstitielLoaded()) {
					admobController.showInterstitial();
					Config.nbMissionJouer++;
				}
				else {
					admobController.loadInterstitial();
				}
			}
			else {
				if (!admobController.isInterstitielLoaded()) {
					admobController.loadInterstitial();
				}
				Config.nbMissionJouer++;
			}
		}
	}

}
