/*
 * Drives a stranded person through a state machine held in stepAnim. Idle and waving alternate
 * until GoLadder sends them walking to a point beside the ladder; they then turn to face it,
 * climb, and are hidden once aboard after telling the parent RescueHeli. OutCopter puts them back
 * beside the helicopter to walk away. A trigger on layer 8 kills them once, unless they are
 * already dead, and RescueHeli is told a second later.
 */
using UnityEngine;

public class ManBrain : MonoBehaviour
{
	public float MAXSPEED = 0.3f;
	public float MAXTURN = 2f;
	private float coefSpeedClimb = 1.8f;
	private float coefSpeedWalk = 1.9f;
		
	// Private 
	private Animator myAnim;
	public GameObject HidePerso;
	public int stepAnim = 0;	// first in Idle
	private Transform thisTransform;
	private Transform myHeli;		
	public AudioSource audioDeath;		

	private Param2Point myParam2Point;
	private Transform ladderCheck;
	private Vector3 vGoal;

	private RescueHeli myMission;

	private float countTime;
	private float currentSpeedMove;
	private float currentSpeedTurn;
	private float nbRandom;
	private float currentY;

	// Use this for initialization
	void Awake ()
	{

		myMission = transform.parent.GetComponent<RescueHeli>();

		myAnim = GetComponent<Animator>();
		myAnim.Play("idle3");

		stepAnim =  0;
		
		countTime = 2.0f;
		
		thisTransform = transform;
		myParam2Point = new Param2Point();
		
		ladderCheck = GameObject.Find("PlayerLadder").transform;
		
		myHeli = GameObject.Find("Player").transform;
		nbRandom = 1;
		audio.volume = 0.7f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This is recomputed every frame, so walking and climbing follow the ladder as the
		// helicopter moves.
		vGoal = ladderCheck.position - ladderCheck.forward * 0.45f;	// On vise un peu de coté..
		
		switch(stepAnim){
		case 0: 
			// idle
			countTime+= Time.deltaTime;
			// The first wave comes after 2 s, because countTime starts at 2 and nbRandom at 1.
			// Later pauses last 3, 4 or 5 s, since the integer Random.Range(0,3) yields 0 to 2.
			if(countTime > 3.0f+nbRandom)
			{
				countTime = 0;
				stepAnim = 1;
				myAnim.CrossFade("waving", 0.3f);
				audio.Play();
			}
			break;
		case 1: 
			// waving
			countTime+= Time.deltaTime;
			if(countTime >= 2.5f)
			{
				countTime = 0;
				stepAnim = 0;
				myAnim.CrossFade("idle3", 0.3f);
				nbRandom = Random.Range(0,3);
			}
			break;
		case 2: 
			// goto ladder
			float dist = moveGo(vGoal);
			
			if(dist < 0.2f){
				// Climb
				stepAnim = 22;
				myAnim.speed = 0.2f;

			}
			break;

		case 22: 	// secure position then climb
			bool okay = movePositonCorrect();
			if(okay){
				stepAnim = 3;
				countTime = 0;
				myAnim.speed = coefSpeedClimb;
				myAnim.CrossFade("climbing", 0.3f);

				currentY = thisTransform.position.y - vGoal.y;
			}
			break;
		case 3:	// Climb ladder
			ClimbLadder();

			// position.y equals vGoal.y + currentY, so the climb ends once currentY reaches -2.
			// Climbing runs at 0.55*1.8 = 0.99 units per second, so a start 10 units below takes
			// about 8 s.
			if(vGoal.y - thisTransform.position.y <= 2)
			{
				// At end climb
				SafeInCopter();
			}
			break;
		case 11:
			// Out Heli go to the door
			dist = moveGo(myHeli.position + myHeli.right * 10);
			Debug.DrawLine(myHeli.position, myHeli.position + myHeli.right * 10);
			if(dist < 1.0f)
			{
				stepAnim = 12;
				myAnim.speed = 1;
				myAnim.CrossFade("idle3", 0.3f);

			}
			break;
		}
	}
	
	public void GoLadder()
	{
		// Appeler en fonction de position ladder par le HeliMen
		stepAnim = 2;
		// Remove collider to prevent collision with vehicles
		Destroy(GetComponent<Collider>());
		myAnim.CrossFade("walking", 0.1f);
		myAnim.speed = coefSpeedWalk;
		currentSpeedMove = 0;
		currentSpeedTurn = 0;
	}
	
	private void ClimbLadder()
	{
		currentY += Time.deltaTime * 0.55f * coefSpeedClimb ;
		Vector3 vPos = vGoal;
		vPos.y +=currentY;
		thisTransform.position = vPos;
	}
	
	private void SafeInCopter()
	{
		myMission.SafeInCopter();
		// State 10 has no case, so Update leaves the hidden person untouched until OutCopter.
		stepAnim = 10;
		HidePerso.SetActive(false);

	}

	public void OutCopter()
	{
		stepAnim = 11;
		HidePerso.SetActive(true);
		myAnim.Play("walking");
		thisTransform.eulerAngles = myHeli.eulerAngles + Vector3.up *130;
		thisTransform.position = myHeli.position + myHeli.right * 1.5f - myHeli.up * 0.8f;
	}

	private bool movePositonCorrect()
	{
		float angleBody = ladderCheck.eulerAngles.y;
		float currentAngle = thisTransform.eulerAngles.y;
		
		currentAngle = Mathf.LerpAngle(currentAngle,angleBody,Time.deltaTime *7);
		Vector3 eulerRot = thisTransform.eulerAngles;
		eulerRot.y = currentAngle;
		thisTransform.eulerAngles = eulerRot;
		
		// Yaw is eased toward the ladder's yaw, and it counts as aligned within 4 degrees either
		// way.
		if(Mathf.Abs(Mathf.DeltaAngle(currentAngle,angleBody)) < 4){
			return true;
		}
		return false;
		
		
	}

	private float moveGo(Vector3 goal)
	{
		myParam2Point.calculParam(thisTransform.position, goal, thisTransform.eulerAngles.y);
		// Forward speed is half the XZ distance, clamped to 0.6..1; for example, 1 unit away gives
		// 0.6 and 4 units gives 1. Turn is angleXZ/35, clamped to -1..1, and both values are
		// smoothed with factor deltaTime*4.
		float speedNeed = Mathf.Clamp(myParam2Point.distanceXZ*0.5f,0.6f,1);
		
		float speedTurn  = Mathf.Clamp(myParam2Point.angleXZ/35,-1,1);
		
		currentSpeedTurn = Mathf.Lerp(currentSpeedTurn,speedTurn,Time.deltaTime*4);
		Vector3 eulerRot = thisTransform.eulerAngles;
		eulerRot.y = eulerRot.y + currentSpeedTurn * Time.deltaTime * MAXTURN;
		thisTransform.eulerAngles = eulerRot;
		
		currentSpeedMove = Mathf.Lerp(currentSpeedMove, speedNeed, Time.deltaTime * 4);
		myAnim.speed = Mathf.Clamp01(currentSpeedMove * 1.2f);
		Vector3 vPos = thisTransform.position;
		
		// Moves along the current yaw in XZ only, at up to 0.3*1.9 = 0.57 units per second; height
		// never changes here.
		vPos.x += currentSpeedMove * Time.deltaTime * MAXSPEED * coefSpeedWalk * Mathf.Sin(thisTransform.eulerAngles.y * Mathf.Deg2Rad);
		vPos.z += currentSpeedMove * Time.deltaTime * MAXSPEED * coefSpeedWalk *Mathf.Cos(thisTransform.eulerAngles.y * Mathf.Deg2Rad);
		thisTransform.position = vPos;
		
		
		return myParam2Point.distanceXZ;
		
		
	}
	

	private void Death(){
		// Setting -1 stops every Update case and blocks a second Death from OnTriggerEnter.
		stepAnim = -1;
		myAnim.CrossFade("death", 1);
		audioDeath.Play();
		Invoke("TellManDeath", 1);
	}

	private void TellManDeath()
	{
		myMission.DeathMan();
	}
	
	
	private void OnTriggerEnter(Collider check)
	{
		if(check.gameObject.layer == 8 && stepAnim >= 0)		// Floor
			Death();
		
		
	}
}
