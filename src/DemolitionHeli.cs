/*
 * Main of the demolition mission (type 30), on the Mission object. It registers with the
 * Player's PlayerMoveCopter2 so the second button fires its rockets (myRockets). Landing on the
 * end pad calls MissionOK, which grades Config.currentScore, the things blown up that the HUD
 * shows out of 5 (its NoEscapeOne children that a rocket killed): the more, the more stars
 * (star3, then star2 of the mission, else one star).
 */
using UnityEngine;

public class DemolitionHeli : MonoBehaviour
{
	public WeaponSystem myRockets;

	void Awake() {
		PlayerMoveCopter2 myPlayerCopter = (PlayerMoveCopter2)GameObject.Find("Player").GetComponent(typeof(PlayerMoveCopter2));
		myPlayerCopter.myDemolitionMain = this;
	}

	void Start() {
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
	}

	void Update() {
		int exploded = 0;
		foreach (NoEscapeOne thing in GetComponentsInChildren<NoEscapeOne>()) {
			if (thing.isDead) {
				exploded++;
			}
		}
		Config.currentScore = exploded;
	}

	public void SecondBT() {
		myRockets.Launch();
	}

	public void MissionOK() {
		if (Config.currentScore >= Config.currentMISSION.star3)
			Config.winNbStar = 3;
		else if (Config.currentScore >= Config.currentMISSION.star2)
			Config.winNbStar = 2;
		else
			Config.winNbStar = 1;

		Config.winScore = Config.currentScore.ToString();
	}
}
