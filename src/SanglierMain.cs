/*
 * Runs a timed drive mission. The time limit comes from the mission's opt1 and counts down only
 * while Config.Step is 1. Config.winScore shows the remaining time with one decimal until
 * MissionOK replaces it with the hit count. TouchObject counts each hit, and running out of time
 * fails the mission.
 */
using UnityEngine;

public class SanglierMain : MonoBehaviour
{


	
	private float mytime;
	
	
	string Msg1 = "Drive quickly & safely to the goal";
	
	Write myWrite;
	ManageMission manageMission;
	
	void Start ()
	{
		Config.currentScore = 0;
		
		mytime = Config.currentMISSION.opt1;

		
		Config.winScore = mytime.ToString("F1");
		
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
				
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();

		myWrite.ecrireTopLeft(Msg1,0);

	}



	void Update()
	{
		if (Config.Step == 1)
		{
			mytime -=Time.deltaTime;
			
			if (mytime < 0)
			{
				// Clamped to 0 so the displayed time reads 0.0 rather than a negative value.
				mytime = 0;
				missionFAILED();
			}				
		
			Config.winScore = mytime.ToString("F1");
		}
		
	}



	
	public void TouchObject()
	{
		if (Config.Step == 1)
		{
					Config.currentScore++;
					audio.Play();
		}
		
	}



	public void MissionOK()
	{

		
		// Fewer hits are better here: with star3 = 0 and star2 = 2, one hit gives 2 stars and
		// three hits give 1.
		if (Config.currentScore <= Config.currentMISSION.star3)
			Config.winNbStar = 3;
		else if (Config.currentScore <= Config.currentMISSION.star2)
			Config.winNbStar = 2;
		else
			Config.winNbStar = 1;

		Config.winScore = Config.currentScore.ToString();
	}
	
	public void missionFAILED()
	{
		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = "Time is up...";

		manageMission.LostMission();
	}


}
