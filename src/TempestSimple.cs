/*
 * Adds storm weather to the rescue mission by swapping in the rain sky. While findMission is
 * false, it pushes and rolls the helicopter with alternating gusts, as TempestMain does. Gusts
 * apply only while the helicopter is airborne and the RescueHeli is not in its climb step. The
 * cycle starts 3.5 seconds after Awake and continues through Invoke. OnDestroy restores the sky
 * and clears the roll.
 */
using UnityEngine;

public class TempestSimple : MonoBehaviour {

	public Material skyTempest;
	Material skyOrigin;

	public RescueHeli myMission;
	
	public GameObject skyNorm;
	public GameObject skyRain;

	HelicopterController myHeli;
	
	public bool findMission; 
	
	public int isForceForce = 0;
	public float isForceRoll = 0;
	public int isForceForceUP = 0;	
	float rollforce = 0.33f;
	
	
	void Awake ()
	{
		
		skyNorm = GameObject.Find("SkyBox").transform.Find("SkyNorm").gameObject;
		skyRain = GameObject.Find("SkyBox").transform.Find("SkyRain").gameObject;
		myHeli = GameObject.Find("Player").GetComponent<HelicopterController>();
		
		Invoke ("ForceForce", 3.5f);
		
		skyNorm.SetActive(false);
		skyRain.SetActive(true);
	}
	
	
	
	void OnDestroy ()
	{
		
		skyRain.SetActive(false);
		skyNorm.SetActive(true);
		
		myHeli.tempestRight = 0;
	}
	
	void FixedUpdate()
	{
		if ( !findMission)
		{
			// Step 5 is RescueHeli's stepManClimbLadder, so no wind acts during the climb.
			if (myHeli.IsOnGround || myMission.Step == 5) return;
			
			if (isForceForce != 0 )
				myHeli.rigidbody.AddRelativeForce( new Vector3(4500*isForceForce,4200*isForceForceUP,0), ForceMode.Force);
			
			
			
			// tempestRight steps 0.02 per physics step toward isForceRoll and is clamped there.
			if ( myHeli.tempestRight < isForceRoll)
			{
				myHeli.tempestRight += 0.02f;
				
				if (myHeli.tempestRight > isForceRoll)
					myHeli.tempestRight = isForceRoll;
			}
			else
			{
				myHeli.tempestRight -= 0.02f;
				
				if (myHeli.tempestRight < isForceRoll)
					myHeli.tempestRight = isForceRoll;			
			}
		}
	}
	
	
	
	void ForceForce()
	{
		
		isForceForceUP = Utils.nbRandomSens();
		isForceForce = Utils.nbRandomSens ();
		
		isForceRoll = isForceForce * rollforce;
		
		Invoke ("StopForce", Utils.nbRandom (2) + 2.5f);		
	}
	
	
	
	void StopForce()
	{
		isForceForceUP = 0;
		isForceForce = 0;
		
		isForceRoll = 0;
		
		// Calm lasts Utils.nbRandom(2) plus 1 second before the next gust.
		Invoke ("ForceForce", Utils.nbRandom (2) +1);
	}
		
	
	
}
