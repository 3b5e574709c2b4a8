/*
 * Ends a mission when a collider on layer 8 settles inside this trigger. While it stays inside,
 * the helicopter's engine is forced off. Once the helicopter reports it is on the ground, FIN is
 * scheduled after a delay. FIN passes success to the mission-type component on the "Mission"
 * object, then tells ManageMission the mission is won. isFin keeps a single FIN pending at a time.
 */
using UnityEngine;

public class EndMission : MonoBehaviour
{
	/// <summary>
	/// Set when FIN is scheduled and cleared at the end of FIN, so OnTriggerStay does not schedule
	/// it again on every physics step while the helicopter sits on the pad.
	/// </summary>
	private bool 			isFin;
	private ManageMission 	manageMission;
	public float 			WaitTime=0.8f;
	private Clignote 		myWarn;
	private HelicopterController myHeli;
	
	
	void Start ()
	{
		isFin=false;
		manageMission=GameObject.Find("Missions").GetComponent<ManageMission>();
		myWarn=GetComponent<Clignote>();
		myHeli=GameObject.Find("Player").GetComponent<HelicopterController>();
	}
	
	
	void OnTriggerStay(Collider check)
	{
		if(Config.Step!=Config.INMISSION)
		{
			return;
		}

		// With a Clignote attached, a landing only counts while it is warning; scheduling FIN
		// switches the warning off, so later stays return here.
		if(myWarn && !myWarn.isWarning)
		{
			return;
		}

		if(check.gameObject.layer==8) myHeli.ForceStopEngine=true;

		if(check.gameObject.layer==8 && !isFin && myHeli.IsOnGround)
		{		
			isFin=true;
			Invoke("FIN", WaitTime);
			if(myWarn)
				myWarn.setWarning(false);
			myHeli.ForceStopEngine=false;
		}
	}
	
	void FIN()
	{
		// Step is checked again because it can change during the WaitTime delay; types with no
		// branch below go straight to WinMission.
		if(Config.Step!=Config.INMISSION)
		{
			return;
		}

		if(Config.currentMISSION.Type==2)//Landing
			GameObject.Find("Mission").GetComponent<ParkingMain>().MissionOK();
		else if(Config.currentMISSION.Type==27)//Rally
			GameObject.Find("Mission").GetComponent<SanglierMain>().MissionOK();
		else if(Config.currentMISSION.Type==22)//Course
			GameObject.Find("Mission").GetComponent<ParcoursMain>().MissionOK();
		else if(Config.currentMISSION.Type==33)//Checkpoints
			GameObject.Find("Mission").GetComponent<CheckMain>().MissionOK();
		else if(Config.currentMISSION.Type==29)//Dodge
			GameObject.Find("Mission").GetComponent<DodgeMain>().MissionOK();
		else if(Config.currentMISSION.Type==34)//Rescue
			GameObject.Find("Mission").GetComponent<RescueHeli>().MissionOK();
		else if(Config.currentMISSION.Type==35)//Canadair
			GameObject.Find("Mission").GetComponent<CanadairMain>().MissionOK();
		else if(Config.currentMISSION.Type==37)//Wreck
			GameObject.Find("Mission").GetComponent<WreckMain>().MissionOK();
		else if(Config.currentMISSION.Type==39)//Shuttle
			GameObject.Find("Mission").GetComponent<DockerBoat>().MissionOK();
		else if(Config.currentMISSION.Type==38)//Tempest
			GameObject.Find("Mission").GetComponent<TempestMain>().MissionOK();
		else if(Config.currentMISSION.Type==30)//Bomb
			GameObject.Find("Mission").GetComponent<DemolitionHeli>().MissionOK();
		else if(Config.currentMISSION.Type==36)//Navire
			GameObject.Find("Mission").GetComponent<NavireMain>().MissionOK();
		
		manageMission.WinMission();
		isFin=false;
	}
}
