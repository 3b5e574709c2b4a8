/*
 * Shows a one-time consent screen and remembers the answer in the "person" string, where "0" means
 * skip. Start either jumps to the next screen or reveals this one. Update keeps the buttons
 * matched to the toggle, and continueClick saves the choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class Personalisation : MonoBehaviour {

	public GameObject thisScreen;
	public GameObject nextScreen;
	public Toggle toggle;
	public GameObject btnOk;
	public GameObject toggleTxtOk;
	public GameObject btnNo;
	public GameObject toggleTxtNo;
	public bool delete;
	public GameObject loading;
	public GameObject personScreen;
	// Use this for initialization
	void Start () {
		if(delete){
			// Wipes every saved key, so "person" is recreated as "1" below.
			PlayerPrefs.DeleteAll();
		}
		if(!PlayerPrefs.HasKey("person")){PlayerPrefs.SetString("person", "1");}
		// personSkip is static, so once the screen is passed it stays skipped for the rest of the
		// session, even if nothing was saved.
		if(PlayerPrefs.GetString("person") == "0" || GarageAnalytics.personSkip){
			thisScreen.SetActive(false);
			nextScreen.SetActive(true);
			GarageAnalytics.personSkip = true;
		}else{
			loading.SetActive(false);
			personScreen.SetActive(true);

		}
	   
	}
	void Awake () {

	}

	public void manage () {
		if(!toggle.gameObject.activeSelf){
			toggle.gameObject.SetActive(true);
		}else{
			toggle.gameObject.SetActive(false);

		}
	}
	public void check () {

		if(toggle.isOn){
			btnOk.SetActive(true);
			toggleTxtOk.SetActive(true);
			btnNo.SetActive(false);
			toggleTxtNo.SetActive(false);
		}else{
			btnOk.SetActive(false);
			toggleTxtOk.SetActive(false);
			btnNo.SetActive(true);
			toggleTxtNo.SetActive(true);
		}
	}

	public void continueClick () {
		if(toggle.isOn){
			// Only a ticked toggle saves the skip.
			PlayerPrefs.SetString("person", "0");
			
		}


		thisScreen.SetActive(false);
		nextScreen.SetActive(true);
		GarageAnalytics.personSkip = true;

	}
	// Update is called once per frame
	void Update () {
		check();
	}
}
