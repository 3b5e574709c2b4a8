/*
 * The flight model of the player's helicopter, on Player beside its Rigidbody. PlayerMoveCopter2
 * sends the four control forces, each -1..1, every frame; each physics step turns them into target
 * speeds (forward up to FORWARD_MAXSPEED, sideways, vertical and a yaw rate) that the Rigidbody
 * velocity eases toward, so outside pushes such as the tempest wind fade out instead of being lost.
 * A ray cast down from one unit above the craft finds the ground, as the shadow (Ombre) expects: it
 * gives GroundDistance and IsOnGround, stops the craft from sinking into what it lands on and is
 * handed to Ombre. The rotor speed SpeedPale spins up while the engine runs and down while a pad
 * holds the engine stopped on the ground; the craft only has full power with the rotor at speed.
 * A hard hit crashes the craft when CanCrash allows it, and the flight or the mission is lost.
 */
using UnityEngine;


public class HelicopterController : MonoBehaviour
{
	// True from a hard hit until setCan or RepairRespawnHeli; the chase missions stop on it.
	public static bool heliCrash;

	[Header("Speed")]
	public float FORWARD_MAXSPEED = 30.0f;		// m/s
	public float STRAFE_MAXSPEED;				// set by ChangeAllMaxspeed
	public float ALTITUDE_MAXSPEED;				// set by ChangeAllMaxspeed
	public float TURN_MAXSPEED;					// degrees per second, set by ChangeAllMaxspeed
	public float ACCELERATION = 2.0f;			// share of the gap to the target speed closed per second
	public float MAX_TILT = 12.0f;				// degrees of pitch and roll at full input

	[Header("Rotor")]
	public float rotatePaleIdle = 1000.0f;		// degrees per second with the engine running
	public float paleAcceleration = 500.0f;	// degrees per second gained or lost each second
	public Transform pale;

	[Header("Ground")]
	public float skidHeight = 0.9f;				// from the craft's origin down to its skids
	public float groundRayLength = 500.0f;

	[Header("Crash")]
	public bool CanCrash = true;
	public float crashSpeed = 15.0f;			// m/s of relative speed that breaks the craft

	[Header("State")]
	public float SpeedTotal;
	public float SpeedPale;
	public float GroundDistance;
	public bool IsOnGround;
	public bool ForceStopEngine;
	public float ForceDrag;
	public float tempestRight;

	private const float GROUND_EPSILON = 0.1f;
	private const float CRASH_FALLSPEED = 12.0f;

	private float forceForward;
	private float forceRight;
	private float forceStrafe;
	private float forceAltitude;

	private float currentTurn;
	private float currentPitch;
	private float currentRoll;

	private Transform thisTransform;
	private Rigidbody thisRigidbody;
	private Ombre myOmbre;
	private AudioSource engineSound;

	private Collider groundCollider;
	private float restHeight;
	private float bodyReach = 4.0f;
	private int groundMask;


	void Awake(){
		thisTransform = transform;
		thisRigidbody = rigidbody;
		// Lift and weight are part of the flight model below, not of the Rigidbody.
		thisRigidbody.useGravity = false;

		myOmbre = GetComponent<Ombre>();
		engineSound = GetComponent<AudioSource>();

		// A crash belongs to the copter of the scene it happened in.
		heliCrash = false;

		// Neither the craft itself (layer 8) nor Ignore Raycast (layer 2) counts as ground.
		groundMask = ~((1 << 8) | (1 << 2));

		ChangeAllMaxspeed();
	}

	void Start(){
		// The craft rests with its skids, or the bottom of its body box if that is lower, on the
		// ground.
		restHeight = skidHeight;
		BoxCollider body = GetComponent<BoxCollider>();
		if(body){
			float bottom = (body.size.y * 0.5f - body.center.y) * thisTransform.lossyScale.y;
			restHeight = Mathf.Max(restHeight, bottom);
			Vector3 reach = Vector3.Scale(body.size * 0.5f, thisTransform.lossyScale);
			bodyReach = Mathf.Max(reach.x, reach.y, reach.z) + body.center.magnitude;
		}

		PlayEngine();
	}


	public void ChangeAllMaxspeed(){
		STRAFE_MAXSPEED = FORWARD_MAXSPEED * 0.5f;
		ALTITUDE_MAXSPEED = FORWARD_MAXSPEED * 0.3f;
		TURN_MAXSPEED = FORWARD_MAXSPEED * 3.0f;
	}

	public void SetForceForward(float f){
		forceForward = Mathf.Clamp(f, -1.0f, 1.0f);
	}

	public void SetForceRight(float f){
		forceRight = Mathf.Clamp(f, -1.0f, 1.0f);
	}

	public void SetForceStrafe(float f){
		forceStrafe = Mathf.Clamp(f, -1.0f, 1.0f);
	}

	public void SetForceAltitude(float f){
		forceAltitude = Mathf.Clamp(f, -1.0f, 1.0f);
	}

	public void SetForceReset(){
		forceForward = 0;
		forceRight = 0;
		forceStrafe = 0;
		forceAltitude = 0;
	}


	void FixedUpdate(){
		float dt = Time.deltaTime;

		// The engine stops only while a pad asks for it and the craft sits on the ground. Pads ask
		// again from OnTriggerStay every step, so the request is used once and cleared.
		bool engineOn = !heliCrash && !(ForceStopEngine && IsOnGround);
		ForceStopEngine = false;

		SpeedPale = Mathf.MoveTowards(SpeedPale, engineOn ? rotatePaleIdle : 0.0f, paleAcceleration * dt);
		float power = rotatePaleIdle > 0 ? Mathf.Clamp01(SpeedPale / rotatePaleIdle) : 1.0f;

		// Yaw is read back from the transform, so rotations set by other scripts are kept.
		float yaw = thisTransform.eulerAngles.y;
		float turnWanted = heliCrash ? 0.0f : forceRight * TURN_MAXSPEED * power;
		currentTurn = Mathf.Lerp(currentTurn, turnWanted, Mathf.Clamp01(dt * 4.0f));
		yaw += currentTurn * dt;
		Quaternion heading = Quaternion.Euler(0, yaw, 0);

		Vector3 wanted;
		if(heliCrash){
			wanted = Vector3.down * CRASH_FALLSPEED;
		}else{
			wanted = heading * new Vector3(forceStrafe * STRAFE_MAXSPEED,
			                               forceAltitude * ALTITUDE_MAXSPEED,
			                               forceForward * FORWARD_MAXSPEED) * power;
			// The tempest wind pushes sideways while the craft is in the air.
			if(!IsOnGround){
				wanted += heading * Vector3.right * (tempestRight * STRAFE_MAXSPEED);
			}
		}

		Vector3 velocity = Vector3.Lerp(thisRigidbody.velocity, wanted, Mathf.Clamp01(ACCELERATION * dt));

		if(ForceDrag > 0){
			velocity = velocity * Mathf.Clamp01(1.0f - ForceDrag * dt);
		}

		velocity = CheckGround(velocity, dt);

		// Nose down when flying forward, banked into strafes and turns.
		float pitchWanted = 0;
		float rollWanted = 0;
		if(!heliCrash && !IsOnGround){
			pitchWanted = forceForward * MAX_TILT * power;
			rollWanted = -(forceStrafe + forceRight * 0.5f) * MAX_TILT * power;
		}
		currentPitch = Mathf.Lerp(currentPitch, pitchWanted, Mathf.Clamp01(dt * 3.0f));
		currentRoll = Mathf.Lerp(currentRoll, rollWanted, Mathf.Clamp01(dt * 3.0f));
		thisTransform.rotation = Quaternion.Euler(currentPitch, yaw, currentRoll);

		thisRigidbody.velocity = velocity;
		thisRigidbody.angularVelocity = Vector3.zero;
		SpeedTotal = velocity.magnitude;

		if(pale){
			pale.Rotate(0, SpeedPale * dt, 0, Space.Self);
		}
	}


	/// <summary>
	/// Casts the ground ray, fills GroundDistance and IsOnGround, feeds Ombre and returns the
	/// velocity limited so that this step ends on the ground at the lowest. GroundDistance is the
	/// hit distance from one unit above the craft, as Ombre places the shadow with it; the HUD
	/// shows it less 1.9, the craft's height with the default skids, and reads 0 as grounded, so
	/// it is 0 while the craft rests on the ground.
	/// </summary>
	Vector3 CheckGround(Vector3 velocity, float dt){
		RaycastHit hit;
		if(!RaycastGround(thisTransform.position + Vector3.up, out hit)){
			groundCollider = null;
			GroundDistance = groundRayLength;
			IsOnGround = false;
			if(myOmbre){
				myOmbre.RaycastNone(hit);
			}
			return velocity;
		}

		groundCollider = hit.collider;

		float height = hit.distance - 1.0f - restHeight;
		if(height < 0){
			// Sunk in (a teleport, a push, a higher box): put it back on the surface.
			thisTransform.position = thisTransform.position - Vector3.up * height;
			hit.distance -= height;
			height = 0;
		}

		if(velocity.y * dt < -height){
			velocity.y = -height / dt;
		}

		IsOnGround = height < GROUND_EPSILON;
		GroundDistance = IsOnGround ? 0.0f : hit.distance;

		if(myOmbre){
			if(hit.collider.gameObject.layer == 4){
				myOmbre.RaycastWatter(hit);
			}else{
				myOmbre.RaycastMap(hit);
			}
		}

		return velocity;
	}

	/// <summary>
	/// Downward ray that passes through what hangs on or moves with the craft: anything with a
	/// moving Rigidbody (ladder, cargo, the craft's own parts) is not ground. The distance returned
	/// is measured from origin.
	/// </summary>
	bool RaycastGround(Vector3 origin, out RaycastHit hit){
		float travelled = 0;
		for(int i = 0; i < 8; i++){
			if(!Physics.Raycast(origin, Vector3.down, out hit, groundRayLength - travelled, groundMask)){
				return false;
			}
			Rigidbody body = hit.collider.attachedRigidbody;
			if(body == null || body.isKinematic){
				hit.distance += travelled;
				return true;
			}
			travelled += hit.distance + 0.01f;
			origin = hit.point + Vector3.down * 0.01f;
		}
		hit = new RaycastHit();
		return false;
	}


	void OnCollisionEnter(Collision check){
		if(!CanCrash || heliCrash || Config.Step != (int)Config.STEP_NAME.ALL){
			return;
		}
		// Touching the ground below is a landing, which CheckGround keeps gentle.
		if(check.collider == groundCollider){
			return;
		}
		Vector3 travel = -check.relativeVelocity;
		if(travel.magnitude <= crashSpeed){
			return;
		}
		// Only what lies ahead at body height breaks the craft, not a low box its tilted body
		// scrapes while flying over it.
		RaycastHit hit;
		if(Physics.Raycast(thisTransform.position, travel, out hit, bodyReach + 2.0f, groundMask)
				&& hit.collider == check.collider){
			heliCrash = true;
			SetForceReset();
			Invoke("CrashLost", 1.5f);
		}
	}

	void CrashLost(){
		if(!heliCrash || Config.Step != (int)Config.STEP_NAME.ALL){
			return;
		}
		GameObject cam = GameObject.Find("Main Camera");
		if(cam){
			Write myWrite = cam.GetComponent<Write>();
			if(myWrite){
				myWrite.hasFailedExplication = true;
				myWrite.failedExplication = "You crashed the helicopter";
			}
		}
		GameObject missions = GameObject.Find("Missions");
		if(missions){
			missions.GetComponent<ManageMission>().LostMission();
		}
	}

	public void setCan(){
		heliCrash = false;
		CancelInvoke("CrashLost");
		thisRigidbody.velocity = Vector3.zero;
		thisRigidbody.angularVelocity = Vector3.zero;
	}

	public void RepairRespawnHeli(){
		setCan();
		SetForceReset();
		ForceDrag = 0;
		tempestRight = 0;
		currentTurn = 0;
		currentPitch = 0;
		currentRoll = 0;
		thisTransform.rotation = Quaternion.Euler(0, thisTransform.eulerAngles.y, 0);
		PlayEngine();
	}

	// Missions that begin in flight: the rotor is already at speed.
	public void StartAir(){
		SpeedPale = rotatePaleIdle;
		IsOnGround = false;
		thisRigidbody.velocity = Vector3.zero;
	}


	void Update(){
		if(engineSound){
			float ratio = rotatePaleIdle > 0 ? Mathf.Clamp01(SpeedPale / rotatePaleIdle) : 0.0f;
			engineSound.pitch = 0.5f + 0.5f * ratio;
			engineSound.volume = ratio;
		}
	}

	void PlayEngine(){
		if(engineSound && !engineSound.isPlaying){
			engineSound.Play();
		}
	}

	public void StopSounds(){
		if(engineSound){
			engineSound.Stop();
		}
	}
}
