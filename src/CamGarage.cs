using UnityEngine;
using System;
#if UNITY_5_3 || UNITY_5_3_OR_NEWER
using UnityEngine.SceneManagement;
#endif
using System.Collections.Generic;
using UnityEngine.UI;

public class CamGarage : MonoBehaviour {

	private float Speed = 10f;
	private float DistanceDefault = 6.2f;
	private int AngleDefault = 12;

	private Vector2 minAngle = new Vector2(-10f, 15f);

	private Vector3 Target = new Vector3(0f, 0.5f, 0f);
	private Vector3 rotateView = new Vector3(0f, 45f, 0f);
	public List<GameObject> allCars;
	public int currentCar;

	public GameObject gameobjectLock;
	public GameObject gameobjectLockTime;
	public GameObject gameobjectLockDate;
	public Iap myIap;

	public GUITexture guiColorPick;
	public GUITexture guiColorPickLock;
	public GameObject gameobjectLockColor;
	public Texture2D txtColorPick;

	public ProgressBar.ProgressBarBehaviour progressAcc;
	public ProgressBar.ProgressBarBehaviour progressSpeed;
	public ProgressBar.ProgressBarBehaviour progressHand;
	public Text carName;
	public Text txtStarU;
	public Text txtStars;
	public Text txtTimeUnlock;
	public List<Image> allPoints;
	public Sprite pointOn;
	public Sprite pointOff;


	private int carStep = 0;
	private float carCountScale;
	private float TOUCH_SCALE_FACTOR = 0.1f;
	private float previousX;
	private float previousY;
	private bool isRetourAngleNormal = true;
	private int lastSens = 1;
	private float demiTourOldY;
	private float demiTourOldX;
	private bool leftClick;
	private float distance;

	float sizeColorPick;
	float sizeColorPickBig;
	float sizeColorPickBigDIV2;
	float paddingColorPick;

	double TimeFirstLaunch;
	double TimeNow;
	double TimeLeft;
	bool CalculUnlockTime = false;
	float tmpCountSec = 0.0f;
	private Transform thisTransform;
	private Vector3 normalCam;
	private Quaternion currentRotation;
	private Vector3 backwardUp;
	AudioSource audioClic;

	bool colorPickActive = false;
	
	void Awake() {
		audioClic = GameObject.Find("ClicButton").GetComponent<AudioSource>();
		string strScoreFirstLaunch = PlayerPrefs.GetString("secfirstlaunch", "0");
		TimeFirstLaunch = double.Parse(strScoreFirstLaunch);
		if(TimeFirstLaunch == 0){
			TimeSpan t = DateTime.UtcNow - new DateTime(2010, 1, 1);
			TimeFirstLaunch = t.TotalSeconds;
			PlayerPrefs.SetString("secfirstlaunch", TimeFirstLaunch.ToString());
			PlayerPrefs.Save();
		}
		
		rotateView.y = 290;
		thisTransform = transform;
		distance = DistanceDefault;

		backwardUp = new Vector3(0, Mathf.Sin(AngleDefault * Mathf.PI / 180f), -1);
		backwardUp.Normalize();

		sizeColorPick = Screen.width * 0.1f;
		sizeColorPickBig = sizeColorPick * 2.5f;
		sizeColorPickBigDIV2 = sizeColorPickBig/2f;
		paddingColorPick = sizeColorPick * 0.2f;
		guiColorPick.pixelInset = new Rect(Screen.width - sizeColorPick - paddingColorPick, Screen.height - sizeColorPick - paddingColorPick, sizeColorPick, sizeColorPick);
		float _sizeColorPickLock = sizeColorPick*0.5f;
		guiColorPickLock.pixelInset = new Rect(guiColorPick.pixelInset.x+_sizeColorPickLock/2f, guiColorPick.pixelInset.y+_sizeColorPickLock/2f, _sizeColorPickLock, _sizeColorPickLock);

		gameobjectLockColor.SetActive(false);
		gameobjectLockTime.SetActive(false);
		gameobjectLockDate.SetActive(false);
		for( int j=0; j<allCars.Count; j++){
			CarInfo tmpCarInfo = allCars[j].GetComponent<CarInfo>();
			float _r = PlayerPrefs.GetFloat("color-"+tmpCarInfo.ID+"-r", tmpCarInfo.defaultColor.r);
			float _g = PlayerPrefs.GetFloat("color-"+tmpCarInfo.ID+"-g", tmpCarInfo.defaultColor.g);
			float _b = PlayerPrefs.GetFloat("color-"+tmpCarInfo.ID+"-b", tmpCarInfo.defaultColor.b);
			tmpCarInfo.MainTexture.color = new Color(_r, _g, _b);
		}
		
		IAS_Manager.RefreshBanners((int)IAS_AdsPosition.Bottom, (int)IAS_AdsSize.Banner);
	}
	
	void Start () {
		if(!Config.muteAll){
			AudioListener.pause = false;
		}
		txtStars.text = Config.STARS.ToString();
		currentCar = Config.CAR - 1;
		for( int j=0; j<allCars.Count; j++){
			if(currentCar == j){
			    allCars[j].SetActive(true);
				allPoints[j].sprite = pointOn;
			}else{
			    allCars[j].SetActive(false);
				allPoints[j].sprite = pointOff;
			}
		}
		updateCarInfo();
	}
	
	void OnEnable(){
		audio.time = Config.AudioTime;
		if(!audio.isPlaying && !Config.muteMusic){
		    audio.Play();
		}
	}
	
	void OnApplicationPause(bool isPause){
		if(!isPause && Config.muteAll){
			AudioListener.pause = true;
		}
	}
	
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
		    clickBack();
		}
		bool clickOnColorPick = false;
		if(Input.GetMouseButtonDown(0) && guiColorPick.gameObject.activeSelf){
			if(guiColorPick.pixelInset.Contains(Input.mousePosition)){
				clickOnColorPick = true;
				if(PlayerPrefs.GetInt("iap-color", 1) == 0){
					gameobjectLockColor.SetActive(true);
				}else{
					// active color pick
					colorPickActive = true;
					guiColorPick.pixelInset = new Rect(Screen.width - sizeColorPickBig - paddingColorPick, Screen.height - sizeColorPickBig - paddingColorPick, sizeColorPickBig, sizeColorPickBig);
				}
			}
		}
		if(!clickOnColorPick){
			if(colorPickActive && Input.GetMouseButtonUp(0)){
				colorPickActive = false;
				guiColorPick.pixelInset = new Rect(Screen.width - sizeColorPick - paddingColorPick, Screen.height - sizeColorPick - paddingColorPick, sizeColorPick, sizeColorPick);
			}else if(colorPickActive){
				Vector2 posIntView = new Vector2(Input.mousePosition.x - guiColorPick.pixelInset.x - sizeColorPickBigDIV2, Input.mousePosition.y - guiColorPick.pixelInset.y - sizeColorPickBigDIV2);
				if(posIntView.sqrMagnitude > sizeColorPickBigDIV2*sizeColorPickBigDIV2){
					posIntView = posIntView.normalized * sizeColorPickBigDIV2 * 0.98f;
				}
				posIntView.x = posIntView.x / sizeColorPickBigDIV2;
				posIntView.y = posIntView.y / sizeColorPickBigDIV2;
				posIntView.x = (posIntView.x+1)/2f;
				posIntView.y = (posIntView.y+1)/2f;
				SetColor(txtColorPick.GetPixel(Mathf.RoundToInt(posIntView.x*280), Mathf.RoundToInt(posIntView.y*280)));
			}else if(Input.GetMouseButtonDown(0) && !UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject){
				demiTourOldX = Input.mousePosition.x;
				demiTourOldY = Input.mousePosition.y;
				previousX = demiTourOldX;
				previousY = demiTourOldY;
				leftClick = true;
				isRetourAngleNormal = false;
			}else if(Input.GetMouseButtonUp(0)){
				leftClick = false;
				isRetourAngleNormal = true;
			}
		}

		if(leftClick){
			float dX = Input.mousePosition.x - previousX;
			float dY = Input.mousePosition.y - previousY;
			if(previousY != 0){
			    RotateView((-dY * TOUCH_SCALE_FACTOR)*0.5f, dX * TOUCH_SCALE_FACTOR);
			}

			previousX = Input.mousePosition.x;
			previousY = Input.mousePosition.y;
		}
		
		if(carStep == 1){
			carCountScale += Time.deltaTime * Speed;
			if(carCountScale > 1.5f){
				carStep = 0;
				allCars[currentCar].transform.localScale = Vector3.one;
				allCars[currentCar+1].SetActive(false);
			}else{
				allCars[currentCar].transform.localScale = new Vector3(Mathf.Clamp01(carCountScale-0.5f), Mathf.Clamp01(carCountScale-0.5f), Mathf.Clamp01(carCountScale-0.5f));
				allCars[currentCar+1].transform.localScale = new Vector3(Mathf.Clamp01(1-carCountScale), Mathf.Clamp01(1-carCountScale), Mathf.Clamp01(1-carCountScale));
			}
		}else if(carStep == 2){
			carCountScale += Time.deltaTime * Speed;
			if(carCountScale > 1.5f){
				carStep = 0;
				allCars[currentCar].transform.localScale = Vector3.one;
				allCars[currentCar-1].SetActive(false);
			}else{
				allCars[currentCar].transform.localScale = new Vector3(Mathf.Clamp01(carCountScale-0.5f), Mathf.Clamp01(carCountScale-0.5f), Mathf.Clamp01(carCountScale-0.5f));
				allCars[currentCar-1].transform.localScale = new Vector3(Mathf.Clamp01(1-carCountScale), Mathf.Clamp01(1-carCountScale), Mathf.Clamp01(1-carCountScale));
			}
		}
		if(CalculUnlockTime){
		    tmpCountSec += Time.deltaTime;
		    if(tmpCountSec >= 1f){
		    	tmpCountSec -= 1f;
		    	TimeLeft --;
		    }
		    TimeSpan t = TimeSpan.FromSeconds(TimeLeft);
		    string answer = string.Format("{0}h {1:D2}m {2:D2}s", (int)t.TotalHours, t.Minutes, t.Seconds);
		    txtTimeUnlock.text = answer;
		}
	}

	public void PreviousCar(){
		audioClic.Play();
		if(carStep != 0) return;
		currentCar --;
		if(currentCar < 0){
			currentCar = 0;
		}else{
			carStep = 1;
			carCountScale = 0;
			allCars[currentCar].SetActive(true);
			allCars[currentCar].transform.localScale = Vector3.zero;
			allPoints[currentCar].sprite = pointOn;
			allPoints[currentCar+1].sprite = pointOff;
			updateCarInfo();
		}
	}
	
	public void NextCar(){
		audioClic.Play();
		if(carStep != 0) return;
		currentCar ++;
		if(currentCar >= allCars.Count){
			currentCar = allCars.Count-1;
		}else{
			carStep = 2;
			carCountScale = 0;
			allCars[currentCar].SetActive(true);
			allCars[currentCar].transform.localScale = Vector3.zero;
			allPoints[currentCar].sprite = pointOn;
			allPoints[currentCar-1].sprite = pointOff;
			updateCarInfo();
		}
	}

	void updateCarInfo(){
		CancelInvoke();
		CalculUnlockTime = false;
		gameobjectLock.SetActive(false);
		gameobjectLockTime.SetActive(false);
		gameobjectLockDate.SetActive(false);
		CarInfo tmpCarInfo = allCars[currentCar].GetComponent<CarInfo>();
		if(tmpCarInfo.canColor){
			guiColorPick.gameObject.SetActive(true);
		}else{
			guiColorPick.gameObject.SetActive(false);
		}
		progressAcc.Value = tmpCarInfo.Acc100;
		progressSpeed.Value = tmpCarInfo.Speed100;
		progressHand.Value = tmpCarInfo.Hand100;
		carName.text = tmpCarInfo.Name;
		txtStarU.text = "or "+tmpCarInfo.StarToUnlock.ToString();
		
		int tmpIap = PlayerPrefs.GetInt("iap-"+tmpCarInfo.ID, 0);
		if(tmpCarInfo.TimeToUnlock){
			    TimeSpan t = DateTime.UtcNow - new DateTime(2010, 1, 1);
				TimeNow = t.TotalSeconds;
			    TimeLeft = TimeNow - TimeFirstLaunch;
		    	if(TimeLeft > tmpCarInfo.TimeToUnlockDay * (60*60*24)){
		    	    Config.CAR = currentCar + 1;
					Config.COLORCAR = tmpCarInfo.MainTexture.color;
					PlayerPrefs.SetInt("car", Config.CAR);
					PlayerPrefs.SetFloat("color-r", Config.COLORCAR.r);
					PlayerPrefs.SetFloat("color-g", Config.COLORCAR.g);
					PlayerPrefs.SetFloat("color-b", Config.COLORCAR.b);
					PlayerPrefs.Save();
		    	}else{
		    		TimeLeft = (tmpCarInfo.TimeToUnlockDay * (60*60*24)) - TimeLeft;
		    		CalculUnlockTime = true;
		    		tmpCountSec = 0;
		    		Invoke("delayLockTimeTrue", 0.18f);
		    	}
		}else if(tmpCarInfo.DateToUnlock){
			Invoke("delayLockDateTrue", 0.18f);
		}else if(tmpCarInfo.StarToUnlock == 0 || tmpIap == 1){
		    Config.CAR = currentCar + 1;
			Config.COLORCAR = tmpCarInfo.MainTexture.color;
			PlayerPrefs.SetInt("car", Config.CAR);
			PlayerPrefs.SetFloat("color-r", Config.COLORCAR.r);
			PlayerPrefs.SetFloat("color-g", Config.COLORCAR.g);
			PlayerPrefs.SetFloat("color-b", Config.COLORCAR.b);
			PlayerPrefs.Save();
		}else{
			Invoke("delayLockTrue", 0.18f);
		}
		
		tmpIap = PlayerPrefs.GetInt("iap-color", 1);
		if(tmpIap == 0){
			guiColorPickLock.gameObject.SetActive(true);
		}else{
			guiColorPickLock.gameObject.SetActive(false);
		}
		gameobjectLockColor.SetActive(false);
	}
	
	void delayLockTrue(){
	    gameobjectLock.SetActive(true);
	}
	void delayLockTimeTrue(){
	    gameobjectLockTime.SetActive(true);
	}
	void delayLockDateTrue(){
	    gameobjectLockDate.SetActive(true);
	}
	
	void LateUpdate(){
        if(isRetourAngleNormal){
        	rotateView.y += Time.deltaTime * 10 * lastSens;
        }
        
		currentRotation = Quaternion.Euler(rotateView.x, rotateView.y, rotateView.z);
        normalCam = Target + (currentRotation * backwardUp) * distance;
        thisTransform.position = normalCam;
        thisTransform.LookAt(Target);
	}
	

	void RotateView(float x, float y){
		if(y > 0){
			lastSens = 1;
		}else if(y < 0){
		    lastSens = -1;
		}
		rotateView += new Vector3(x, y, 0f);
	    rotateView.x = Mathf.Clamp(rotateView.x, minAngle.x, minAngle.y);
	}

	
	public void clickBack(){
	    if(audio.isPlaying){
			Config.AudioTime = audio.time;
		}
		audio.Stop();
		Application.LoadLevel("Menu");
	}

	public void clickPlay(){
		if(audio.isPlaying){
			Config.AudioTime = audio.time;
		}
		audio.Stop();
		Application.LoadLevel("FreeFlight");
	}
	
	public void clickBuyCar(){
		audioClic.Play();
		CarInfo tmpCarInfo = allCars[currentCar].GetComponent<CarInfo>();
		if(Config.DEBUG){
			retourPurchaseOK(tmpCarInfo.ID);
		}else{
			myIap.Launch(tmpCarInfo.ID);
	    }
	}
	
	public void clickStarCar(){
		audioClic.Play();
		CarInfo tmpCarInfo = allCars[currentCar].GetComponent<CarInfo>();
		if(Config.STARS >= tmpCarInfo.StarToUnlock){
		    Config.STARS -= tmpCarInfo.StarToUnlock;
		    txtStars.text = Config.STARS.ToString();
		    retourPurchaseOK(tmpCarInfo.ID);
		    PlayerPrefs.SetInt("stars", Config.STARS);
		    PlayerPrefs.Save();
		}else{
		    Config.myToast.showToast("Not enough Stars");
		}
	}
	
	public void clickUpdateGame(){
		audioClic.Play();
		Application.OpenURL("market://details?id="+Config.BundleID);
	}
	
	public void retourPurchaseOK(string sku){
	    GoogleAnalytics.Instance.LogEvent("IAP", "IAP sku : "+sku, string.Empty, 0);
		if(sku == "color"){
		    gameobjectLockColor.SetActive(false);
		    guiColorPickLock.gameObject.SetActive(false);
			PlayerPrefs.SetInt("iap-color", 1);
		    PlayerPrefs.Save();
		}else{
		    Config.CAR = currentCar + 1;
			CarInfo tmpCarInfo = allCars[currentCar].GetComponent<CarInfo>();
			Config.COLORCAR = tmpCarInfo.MainTexture.color;
		    PlayerPrefs.SetInt("car", Config.CAR);
			PlayerPrefs.SetFloat("color-r", Config.COLORCAR.r);
			PlayerPrefs.SetFloat("color-g", Config.COLORCAR.g);
			PlayerPrefs.SetFloat("color-b", Config.COLORCAR.b);
		    PlayerPrefs.Save();
		    gameobjectLock.SetActive(false);
			PlayerPrefs.SetInt("iap-"+sku, 1);
		    PlayerPrefs.Save();
		}
	}

	public void SetColor(Color color){
		CarInfo tmpCarInfo = allCars[currentCar].GetComponent<CarInfo>();
        tmpCarInfo.MainTexture.color = color;
		PlayerPrefs.SetFloat("color-"+tmpCarInfo.ID+"-r", color.r);
		PlayerPrefs.SetFloat("color-"+tmpCarInfo.ID+"-g", color.g);
		PlayerPrefs.SetFloat("color-"+tmpCarInfo.ID+"-b", color.b);
		Config.COLORCAR = color;
		PlayerPrefs.SetFloat("color-r", color.r);
		PlayerPrefs.SetFloat("color-g", color.g);
		PlayerPrefs.SetFloat("color-b", color.b);
        PlayerPrefs.Save();
	}
	
}
