/*
 * A mission start pad that shows the mission's first text line and its earned stars. A launch
 * needs a layer 8 object inside the trigger while the helicopter is on the ground. It also needs
 * Config.Step to be 1 or 5 and Config.MissionStep to be 0. Then the pad hands itself to
 * ManageMission.PreLaunchMission. nbEnter counts overlapping colliders. isGoingOn keeps the launch
 * from repeating until all colliders have left or the pad is re-enabled.
 */
using UnityEngine;


public class StartMission : MonoBehaviour
{



	[Header("Config")]
	public GameObject[] HideObject_M;
	
	public float Speed_M;
	


	public float CamAngleY;
	public float CamUpY;
	public float CamRight;
	
	public bool StartAir;
		
	
	[Header("Private")]
	
	HelicopterController myCar;
	
	public ParticleSystem emit1;
	public Renderer Star1;
	public Renderer Star2;
	public Renderer Star3;
	
	public TextMesh Text;



	ManageMission manageMission;
	
	int nbStar;
	
	int nbEnter;
	
	bool isGoingOn = false;
	
	public Transform ReSpawn;

	public Transform SpawnStart;

	public int nbMission = 0;
	
	
	
	[Header("ID")]
	public int ID = 1;

	public string Desc = "";

	public bool CanCrash = true;

		void Awake ()
	{
		
		manageMission = GetComponentInParent<ManageMission>();		
		myCar = GameObject.Find("Player").GetComponent<HelicopterController>();		

		// nbMission is the mission's 1-based position found from its ID.
		nbMission = Utils.MissionGetPosFromId ( ID)+1;


		Text.text = Config.AllMissions[Utils.MissionGetPosFromId ( ID)].line1; 
	}
	
	void OnTriggerEnter (Collider check	) {
		if (check.gameObject.layer == 8) {
			nbEnter++;
		}
	}



	
	void OnTriggerStay(Collider check	)
	{
		if (Config.Step != 1 && Config.Step != 5)
			return;
		
		if (isGoingOn)
			return;
		
		
		// The engine is forced off for any collider staying in the trigger, before the layer
		// check; this class releases it only when a launch starts.
		myCar.ForceStopEngine = true;
		
		
		if (check.gameObject.layer == 8)
		{
			
			if (myCar.IsOnGround)
			if (Config.MissionStep == 0)
			{
				emit1.enableEmission = false;
				
				manageMission.PreLaunchMission(this);
				
				
				isGoingOn = true;
				
				myCar.ForceStopEngine = false;
			}
		}
		
	}
	
	
	


	void OnEnable ()
	{
		nbEnter = 0;
		emit1.enableEmission = true;
		isGoingOn = false;
		
		
		
		// Star materials show the stored count: 0 to 2 light that many stars, and any other value
		// lights all three.
		nbStar = manageMission.tabStar[Utils.MissionGetPosFromId ( ID)];
		
		
		if (nbStar == 0)
		{
			Star1.material = manageMission.StarOff;
			Star2.material = manageMission.StarOff;
			Star3.material = manageMission.StarOff;
		}
		else if (nbStar == 1)
		{
			Star1.material = manageMission.StarOn;
			Star2.material = manageMission.StarOff;
			Star3.material = manageMission.StarOff;
		}
		else if (nbStar == 2)
		{
			Star1.material = manageMission.StarOn;
			Star2.material = manageMission.StarOn;
			Star3.material = manageMission.StarOff;
		}
		else
		{
			Star1.material = manageMission.StarOn;
			Star2.material = manageMission.StarOn;
			Star3.material = manageMission.StarOn;
		}
		
		
	}
	
	
	void OnTriggerExit ( Collider check	) {
		
		if (check.gameObject.layer == 8) {
			nbEnter--;
			
			// Clamped at 0; particles and launch readiness return once the last collider has left.
			if (nbEnter <= 0) {
				nbEnter = 0;
				emit1.enableEmission = true;
				
				isGoingOn = false;
			}
		}
	}
	
	
}
