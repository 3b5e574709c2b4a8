/*
 * Bridge mission in which the score is the number of distinct AI cars hit while Config.Step is 1,
 * so fewer hits is better. MissionOK and MissionFailed share the isFinish guard, so only the first
 * of the two to be called has any effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class DodgeMain : MonoBehaviour {
	private Write myWrite;
	private bool isFinish = false;

	private ManageMission manageMission;
	List<AIMain> aicars = new List<AIMain>();
	public Transform balloonExplode;
	string Msg1 = "Go to the end of the bridge";

	void Start()
	{
		Config.currentScore = 0f;
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		this.manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		myWrite.ecrireTopLeft(Msg1, 0, true);
	}
	void Update()
	{
		if(Config.Step == 1)
		{
			// The score mirrors the list size and is only updated during step 1, so hits counted
			// earlier stay frozen afterwards.
			Config.currentScore = this.aicars.Count;
		}
	}
	public void CollisionAi(AIMain aicar)
	{
		if(Config.Step != 1)
		{
			return;
		}
		// A car already in the list is ignored, so each car counts once and triggers only one
		// balloon effect and one sound.
		if(!this.aicars.Contains(aicar))
		{
			this.aicars.Add(aicar);

			Instantiate(this.balloonExplode, aicar.transform.position + Vector3.up* 2, aicar.transform.rotation);
			this.audio.Play();
		}
	}
	
	
	public void MissionOK()
	{
		if(this.isFinish)
		{
			return;
		}
		this.isFinish = true;
		
		float tmpScore = Mathf.Round(Config.currentScore);

		// Lower scores are better. Example: with star3 = 0 and star2 = 2, zero hits gives 3 stars,
		// 2 hits gives 2 stars and 3 hits gives 1 star.
		if(tmpScore <= Config.currentMISSION.star3)
		{
			Config.winNbStar = 3;
		}
		else if(tmpScore <= Config.currentMISSION.star2)
		{
			Config.winNbStar = 2;
		}
		else
		{
			Config.winNbStar = 1;
		}
		Config.winScore = tmpScore.ToString();

		this.manageMission.WinMission();
	}
	
	public void MissionFailed()
	{
		if(this.isFinish)
		{
			return;
		}
		this.isFinish = true;

		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = "Don't fall from the bridge !";
		this.manageMission.LostMission();
	}
	
}
