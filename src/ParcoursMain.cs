using UnityEngine;

/// <summary>
/// Parcours main. Owned by gameobject Mission. Go to a land place indicated with an arrow. 3 star rotating to take.
/// </summary>
public class ParcoursMain : MonoBehaviour {
	private Write myWrite;
	public GameObject ActiveThisone;
	public Transform Airplane;

	void Awake() {
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		if (ActiveThisone) {
			ActiveThisone.SetActive (true);
		}
	}
	
	void Start () {
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		myWrite.ecrireTopLeft ("Go to the parking space",0, true); // type of mission
	}


	public void MissionOK () { // not used
		if (Config.currentScore>=Config.currentMISSION.star3) Config.winNbStar=3;
		else if (Config.currentScore>=Config.currentMISSION.star2) Config.winNbStar=2;
		else Config.winNbStar=1;
		Config.winScore = Config.currentScore.ToString();
		
		
	}
	
	
	public void getStar () {
		audio.Play();
		Config.currentScore++;
	}

}
