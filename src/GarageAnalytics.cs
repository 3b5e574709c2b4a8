/*
 * Logs to Google Analytics what the player does after the garage prompt, and holds static flags
 * that other scripts read. ShowMessage records the prompt and saves it, then OK or Cancel is
 * logged. Each later purchase or colour change bumps a shared step counter, so the events arrive
 * numbered in order. JustExitGarage reports only when no step was logged. Awake must run before
 * actSecondMap, because it fills the static object reference.
 */
using UnityEngine;

public class GarageAnalytics : MonoBehaviour {

	public static bool visitedGarage;
	public static float gameplayTime;
	public static bool showedGarage;
	public static int stepAction;
	public static bool startSession;
	public static int heliName;
	public GameObject map2objcts;
	public static GameObject map2objcts2;
	public static bool personSkip;
	
	public static void actSecondMap (bool act) {
		// Throws if no GarageAnalytics instance has run Awake yet, because map2objcts2 is only
		// filled there.
		map2objcts2.SetActive(act);
	}

	public static void ShowMessage () {
		GoogleAnalytics.Instance.LogEvent ("Action After Garage Message", "Showed Garage Message After 10 Minutes Gameplay", string.Empty, 0);
		showedGarage = true;
		// Writing this key makes the next Awake restore showedGarage, since only the key's
		// presence is checked, not its value.
		PlayerPrefs.SetInt("GarageMessageShowed", 1);
		Debug.Log ("Showed Garage Message");
	}
	
	public static void messageOk () {
		GoogleAnalytics.Instance.LogEvent ("Action After Garage Message", "Select OK and going to garage", string.Empty, 0);
		startSession = true;
		Debug.Log ("MessageOk");
	}
	
	public static void messageCancel () {
		GoogleAnalytics.Instance.LogEvent ("Action After Garage Message", "Select Cancel and resume game", string.Empty, 0);
		Debug.Log ("MessageCancel");
	}

	public static void buyCarAfterMessage (int numberCar) {
		// Indices are logged one-based, so car 0 is reported as Number 1.
		int number = numberCar + 1;
		stepAction ++;
		GoogleAnalytics.Instance.LogEvent ("Action After Garage Message", "Action Number Step" + stepAction, " Buy a new car for Stars Number " + number, 0);
		Debug.Log ("Action After Garage Message Action Number Step " + stepAction + " Buy a new car Number " + number);
	}

	public static void buyCarAfterMessageIAP (int numberCar) {
		int number = numberCar + 1;
		stepAction ++;
		GoogleAnalytics.Instance.LogEvent ("Action After Garage Message", "Action Number Step" + stepAction, " Buy a new car for IAP Number " + number, 0);
		Debug.Log ("Action After Garage Message Action Number Step " + stepAction + " Buy a new car Number " + number);
	}
	public static void ChangeColorAfterMessage (int numberCar) {
		int number = numberCar + 1;
		stepAction ++;
		GoogleAnalytics.Instance.LogEvent ("Action After Garage Message", "Action Number Step" + stepAction, " Change Color Car Number " + number, 0);
		Debug.Log ("Action After Garage Message Action Number Step " + stepAction + " Change Color Car Number " + number);
	}

	public static void JustExitGarage () {
		// Nothing in this class resets stepAction, so any purchase or colour change earlier in the
		// session suppresses this event.
		if (stepAction == 0) {
			GoogleAnalytics.Instance.LogEvent ("Action After Garage Message", "Player Just Exit the garage without any actions", string.Empty, 0);
			Debug.Log ("Just ExitGarage");
		}
	}
	void Awake () {
		transform.parent = null;
		// Only the first instance to wake fills the static field; later instances leave it
		// unchanged.
		if(map2objcts2 == null){map2objcts2 = map2objcts;}
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		if(PlayerPrefs.HasKey("GarageMessageShowed")){
			showedGarage = true;		}

		if(PlayerPrefs.HasKey("visitedGarage")){
			visitedGarage = true;		}
		gameplayTime = 600;
	}
	void Update () {
		
	}
}
