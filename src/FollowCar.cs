/*
 * Runs a follow-the-car mission. After an optional start delay, each frame measures the horizontal
 * distance between the Player and aiCar, fails the mission when it exceeds DistanceFailed, and
 * keeps the largest distance as the score. Another object calls Complete, which stops tracking
 * and, 0.8 s later, grades stars from that maximum and points the beacon at the EndMission object.
 */
using UnityEngine;

public class FollowCar : MonoBehaviour
{
	public float DistanceFailed=2.0f;
	
	private float distance=1000.0f;
	private Transform myCar;
	public Transform aiCar;
	
	private CarAIControlLighto aimainCar;
	private float maxDistance = 0.0f;
	
	private Write myWrite;

	private Vector2 v2Heli;
	private Vector2 v2Car;
	
	private bool isFinnish=false;
	
	public float waitBegin;
	private float countBegin;
	
	private ManageMission manageMission;
	
	private string Msg1="Try to follow the car !";
	private string Msg2="Escort the president";
	private string Msg3="Tail the car ! Not too close, not too far";
	
	public GameObject stopCheck;
	
	void Start ()
	{
		isFinnish=false;
		Config.winScore="0";
		Config.currentScore=-1;
		distance=1000.0f;
		maxDistance=0.0f;
		aimainCar=aiCar.GetComponent<CarAIControlLighto>();
		myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myCar=GameObject.Find("Player").transform;
		manageMission=GameObject.Find("Missions").GetComponent<ManageMission>();
		v2Heli=Vector2.zero;
		v2Car=Vector2.zero;

		if(Config.currentMISSION.opt3==1.0f)
			Msg1=Msg2;
		if(Config.currentMISSION.opt3==2.0f)
			Msg1=Msg3;

		myWrite.InstructionMsg("This time, try to follow this car. Don't get outrun !",8.0f,0.5f);
		myWrite.ecrireTopLeft(Msg1,0,true);
	}
	
	public void Complete()
	{
		if(!isFinnish)
		{
			stopCheck.SetActive(false);
			isFinnish=true;
			Invoke("missionOK",0.8f);
		}
	}
	
	
	void Update ()
	{
		if(isFinnish)
		{
			return;
		}
		
		// countBegin grows by frame time only while in a mission and is clamped to exactly
		// waitBegin, which makes this test false from then on; a waitBegin of 0 skips the delay.
		if(waitBegin != 0 && countBegin != waitBegin && Config.Step==Config.INMISSION)
		{
			countBegin+=Time.deltaTime;
			if(countBegin>waitBegin)
				countBegin=waitBegin;
			else
				return;
		}
		
		if(Config.Step!=Config.INMISSION)
		{
			return;
		}

		//Get heli position 
		v2Heli.x=myCar.position.x;
		v2Heli.y=myCar.position.z;

		//Get aicar position 
		v2Car.x=aiCar.position.x;
		v2Car.y=aiCar.position.z;
		
		//Calcul distance between car and heli
		distance=Mathf.Floor(Vector2.Distance(v2Heli,v2Car))/1.5f;

		if(distance>DistanceFailed)
		{
			aimainCar.driving=false;
			missionFailed("You have been outrun...");
			return;
		}
		
		if(distance>maxDistance)
			maxDistance=distance;

		Config.currentScore=maxDistance;
		Config.winScore=distance.ToString("F1");		
	}

	private void missionFailed(string msg)
	{
		myWrite.hasFailedExplication=true;
		myWrite.failedExplication=msg;
		manageMission.LostMission();
	}
	
	private void missionOK()
	{
		if(Config.Step!=Config.INMISSION)
		{
			return;
		}

		//Stars 
		float nb=maxDistance;
		// Lower is better: with star3 at 50 and star2 at 65, a maximum of 55 gives 2 stars.
		if(nb<=Config.currentMISSION.star3)	
			Config.winNbStar=3;
		else if(nb<=Config.currentMISSION.star2)
			Config.winNbStar=2;
		else
			Config.winNbStar=1;

		Config.winScore=nb.ToString("F1");
		
		//Trigger end mission
		myWrite.changeTextFin();
		myWrite.ecrireTopLeft("Good job.Land on the pad",0,true);
		myWrite.changeBeacon(GameObject.Find("EndMission").transform);
	}

	public void CollisionAi()
	{
	}
}
