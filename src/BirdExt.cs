/*
 * Main of the animal missions (type 19), on the Mission object, with the birds (BirdExtOne) or
 * the sheep and wolves (WolfOne) as children. Each animal reports when it is out (OneMore) and
 * when the craft hurts it (TouchObject, counted in Config.currentScore). When all the animals
 * counted at Start are out, the mission is won: the fewer hurt, the more stars (star3, then star2
 * of the mission, else one star).
 */
using UnityEngine;

public class BirdExt : MonoBehaviour
{
	private ManageMission manageMission;
	private int nbAnimals;
	private int nbOut;
	private bool isFinnished;

	void Start() {
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;

		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();

		nbAnimals = GetComponentsInChildren<BirdExtOne>().Length + GetComponentsInChildren<WolfOne>().Length;
		nbOut = 0;
		isFinnished = false;
	}

	public void TouchObject() {
		Config.currentScore++;
	}

	public void OneMore() {
		nbOut++;
		if (nbOut >= nbAnimals && !isFinnished) {
			MissionOK();
		}
	}

	private void MissionOK() {
		isFinnished = true;

		if (Config.currentScore <= Config.currentMISSION.star3)
			Config.winNbStar = 3;
		else if (Config.currentScore <= Config.currentMISSION.star2)
			Config.winNbStar = 2;
		else
			Config.winNbStar = 1;

		Config.winScore = Config.currentScore.ToString();
		manageMission.WinMission();
	}
}
