/*
 * Shows a pre-mission briefing panel or a refuel panel, each with a short animated wait before its
 * Go button appears. A single showLoadingMission call opens or closes a panel, and the type passed
 * in chooses which one. Opening fills in the text, resets the timers and re-enables the component.
 * Update then animates the dots and, after 3.8 seconds, swaps the loading button for Go and
 * disables itself. Closing hides the banner ad for the mission panel; for the refuel panel it
 * resumes audio and may show an interstitial, based on a counter kept in Config.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class LoadingMissionGui : MonoBehaviour {
	[Header("LOADING MISSION")]
	public Text NbMission;
	public Text NameMission;
	public Text goalScore3;
	public Text goalScore2;
	public Text goalScore1;

	public Text Label1;
	public Text Label2;
	public Text Label3;
	public Text Objective;
	public Text Loading;
	public Image Star1;
	public Image Star2;
	public Image Star3;
	public Sprite StarOn;
	public Sprite StarOff;
	public GameObject BtGo;
	public GameObject BtLoading;
	public GameObject UILoadingMission;
	public GameObject UIRefuel;

	[Header("REFUEL")]
	public Image foregroundProgress;
	public GameObject BtGoFUEL;
	public GameObject BtLoadingFUEL;
	public Text LoadingFUEL;
	public Text KMtext;
	public Text Speedtext;
	public Text Startext;

	/// <summary>
	/// Seconds since the panel opened. Reaching 3.8 ends the wait, and it also drives the refuel
	/// progress bar.
	/// </summary>
	private float countLoading;
	/// <summary>
	/// Restarts from zero every 0.2 s, and each restart advances the dot animation by one step.
	/// </summary>
	private float countLoading2;
	/// <summary>
	/// Cycles 0 to 5, giving 0, 1, 2, 3, 2 and 1 dots, so one full pulse takes 1.2 s.
	/// </summary>
	private int StepLoading;
	/// <summary>
	/// 0 is the mission panel and 1 the refuel panel. Every showLoadingMission call overwrites it,
	/// including calls that close a panel.
	/// </summary>
	private int typeLoading;
	private AdmobController admobController;
	/// <summary>
	/// admobController stays null when no object named Admob exists, and every ad call below checks
	/// for that.
	/// </summary>
	void Awake (){
		if(GameObject.Find("Admob")){
			admobController = (AdmobController) GameObject.Find("Admob").GetComponent(typeof(AdmobController));
		}
	}
	void Update(){
		countLoading+=Time.deltaTime;
		countLoading2+=Time.deltaTime;

		if(countLoading2 > 0.2f){
			countLoading2 =0f;
			if(StepLoading == 0){
				if(typeLoading == 0){Loading.text = "LOADING";}else{LoadingFUEL.text = "REFUEL";}
			}else if(StepLoading == 1){
				if(typeLoading == 0){Loading.text = "LOADING.";}else{LoadingFUEL.text = "REFUEL.";}
			}else if(StepLoading == 2){
				if(typeLoading == 0){Loading.text = "LOADING..";}else{LoadingFUEL.text = "REFUEL..";}
			}else if(StepLoading == 3){
				if(typeLoading == 0){Loading.text = "LOADING...";}else{LoadingFUEL.text = "REFUEL...";}
			}else if(StepLoading == 4){
				if(typeLoading == 0){Loading.text = "LOADING..";}else{LoadingFUEL.text = "REFUEL..";}
			}else if(StepLoading == 5){
				if(typeLoading == 0){Loading.text = "LOADING.";}else{LoadingFUEL.text = "REFUEL.";}
			}
			StepLoading++;
			if(StepLoading > 5){StepLoading = 0;}
		}
		// The Go button appears at once when ads are off or in debug mode. Disabling the component
		// stops Update until showLoadingMission sets enabled again.
		if(countLoading >= 3.8 || Config.NOADS || Config.DEBUG){
			enabled = false;
			if(typeLoading == 0){
				BtGo.SetActive(true);
				BtLoading.SetActive(false);}
			else{
				BtGoFUEL.SetActive(true);
				BtLoadingFUEL.SetActive(false);
			}
		}

		// This still runs on the frame that disables the component, so the bar ends full. For
		// example, 3.8 / 3.8 gives 1; halfway, at 1.9 s, it is 0.5.
		if(typeLoading == 1){
			foregroundProgress.fillAmount = countLoading/3.8f;
		}
	}
	/// <summary>
	/// yes opens or closes the panel chosen by type. The dialog manager is told first, before any
	/// panel content changes.
	/// </summary>
	public void showLoadingMission(bool yes, int type) {
		GetComponentInParent<ManageDialog>().showLoadingMission(yes);
		typeLoading = type;
		if(yes){
			if(typeLoading == 0){
				if(admobController != null && !admobController.isAdMini()){
					admobController.showAd();
				}
				UILoadingMission.SetActive(true);
				UIRefuel.SetActive(false);
				NbMission.text = Config.currentMISSION.line1;
				NameMission.text = string.Empty;
				// The saved star count defaults to 0 for an unplayed mission. Any value other than
				// 0, 1 or 2 lights all three stars.
				int nb = PlayerPrefs.GetInt("mission_"+Config.currentMISSION.Id.ToString(),0);

			
				if(nb == 0){
					Star1.sprite = StarOff;
					Star2.sprite = StarOff;
					Star3.sprite = StarOff;
				}else if(nb == 1){
					Star1.sprite = StarOn;
					Star2.sprite = StarOff;
					Star3.sprite = StarOff;
				}else if(nb == 2){
					Star1.sprite = StarOn;
					Star2.sprite = StarOn;
					Star3.sprite = StarOff;
				}else{
					Star1.sprite = StarOn;
					Star2.sprite = StarOn;
					Star3.sprite = StarOn;
				}
				//3. goal
				if(Config.currentMISSION.Type == 5 && Config.currentMISSION.opt1 ==0){goalScore3.text = ": No Rings touched"; }else if(Config.currentMISSION.Type == 5 && Config.currentMISSION.opt1 ==1){goalScore3.text = ": No Grass touched"; }else if(Config.currentMISSION.Type == 19 && Config.currentMISSION.opt1 ==1){goalScore3.text = ": Don't hurt the wolves"; }else if(Config.currentMISSION.Type == 36){goalScore3.text = ": Landing Backwards"; }else if(Config.currentMISSION.Type == 39){//SPEEDO
					 // In this branch only Id 13 and Ids 8 and 20 set a goal text; other Ids leave
					 // goalScore3 showing its previous text.
					 if(Config.currentMISSION.Id == 13){ goalScore3.text = ": Correct side up";}
					if(Config.currentMISSION.Id == 8 ||Config.currentMISSION.Id == 20 ){ goalScore3.text =": Stars collected = 2";}
				}//SPEED
				else{goalScore3.text = ": "+Config.currentMISSION.starmsg + " "+Config.currentMISSION.starsigne3+" "+ Config.currentMISSION.star3 +" "+ Config.currentMISSION.starunite;}
				goalScore2.text = ": "+Config.currentMISSION.starmsg + " "+Config.currentMISSION.starsigne2+" "+ Config.currentMISSION.star2 +" "+ Config.currentMISSION.starunite;
				goalScore1.text = ": Achieve the Mission";

				Label1.text = Config.currentMISSION.introCam1;
				Label2.text = Config.currentMISSION.introCam2;
				Label3.text = Config.currentMISSION.introCam3;
				Objective.text = Config.currentMISSION.line2;
				// The counters reset here so that Update restarts the dot cycle and the 3.8 s wait
				// from zero.
				countLoading = 0f;
				countLoading2 = 0f;
				StepLoading = 0;
				BtGo.SetActive(false);
				BtLoading.SetActive(true);
				enabled = true;
			}else{
				// Game audio stays paused for as long as the refuel panel is open, and it resumes
				// when this panel is closed with type 1.
				AudioListener.pause = true;
		
				UILoadingMission.SetActive(false);
				UIRefuel.SetActive(true);
				KMtext.text = "Total Distance : "+Config.DistanceKM.ToString("F1")+" km";
				Speedtext.text = "Max Speed : "+(Config.MaxSpeed * Config.SpeedAdjust).ToString("F0")+" km/h";
				Startext.text = "Bonus stars found : "+PlayerPrefs.GetInt("findstars")+" / 10";
				countLoading = 0f;
				countLoading2 = 0f;
				StepLoading = 0;
				BtGoFUEL.SetActive(false);
			    BtLoadingFUEL.SetActive(true);
				enabled = true;
			}
		}else{
			// The close path follows the type passed in this call, not the type used when the
			// panel was opened.
			IAS_Manager.RefreshBanners(0,1,false,null);
			if(typeLoading == 0){
				if(admobController != null ){
					admobController.hideAd();
				}
			}else{
				AudioListener.pause = false;
				ShowInt();
			}

		}
	}
	/// <summary>
	/// On an even counter the interstitial is shown if it is loaded, and only then does the counter
	/// advance; otherwise one is loaded and the next refuel tries again. On an odd counter one is
	/// preloaded and the counter advances. For example, starting at 0 with an ad ready, the refuels
	/// show, skip, show, and so on.
	/// </summary>
	private void ShowInt() {
		// Show the interstitial every other refuel if it's ready, otherwise load another one.
		if (admobController != null) {
			if((Config.nbMissionRefuel%2) == 0){
				if (admobController.isInterstitielLoaded()) {
					admobController.showInterstitial();
					Config.nbMissionRefuel++;
				}else{
					admobController.loadInterstitial();
				}
			}else{
				if(!admobController.isInterstitielLoaded()){
					admobController.loadInterstitial();
				}
				//rien car on continue comme avant
				Config.nbMissionRefuel++;
			}
		}
	}

}
