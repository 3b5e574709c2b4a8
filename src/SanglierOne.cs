/*
 * Drives one animated object that SanglierMain counts as a hit. Each physics step it shows or
 * hides its skinned mesh by distance to the player. While Config.Step is 1, it wakes the first
 * time the player comes within ActiveDist. It then walks or runs forward and turns in a circle or
 * zig-zag, depending on its type flags. Forward motion ends after distMove units. A collision with
 * a layer 8 object reports one hit to SanglierMain and plays the death animation.
 */
using UnityEngine;

public class SanglierOne : MonoBehaviour
{
	SanglierMain myMission;
	
	public float ActiveDist = 100;
		
	public float distMove = 20;
	
	
	public int ID = 0;
		
	public float maxSpeed = 1.0f;
	public float accMove = 1.0f;
	public float accRot = 0.1f;
	public float aRot = 0.1f;
	
	private Animation myAnim;
	
	private Rigidbody thisRigidbody;
	private Transform thisTransform;
	
	
	
	public bool typeMoveSlow = false;
	public bool typeMoveFast = false;
	public bool typeTurnCircle = false;
	public bool typeTurnZigZag = false;
	
	bool isActivate = false;
	bool isOnceActivate = false;
	Transform player;
	
	float vitesseXZ = 0;
	
	float distTotal = 0;
	
	
	private float distActiveMesh = 240;
	bool isDead;
	bool meshActive;
	SkinnedMeshRenderer myRenderer;
	void Awake ()
	{				
		myMission = (SanglierMain)GameObject.Find ("Mission").GetComponent (typeof(SanglierMain));
		player = GameObject.Find("Player").transform;
		
		myAnim = animation;
		
		// Starting idle1 at ID seconds offsets each instance's idle cycle from the others.
		myAnim["idle1"].time = ID;
		
		myAnim.Play("idle1");
		isActivate = false;
		
		isOnceActivate = false;
		
		thisRigidbody = rigidbody;
		thisTransform = transform;
		
		distTotal = 0;
		
		
		myRenderer = GetComponentInChildren<SkinnedMeshRenderer>();
		
		myRenderer.enabled = false;
		
		meshActive = false;
	}
		
	
	void FixedUpdate()
	{
		// Mesh visibility is handled regardless of Config.Step; meshActive keeps the renderer from
		// being toggled on every step.
		float dist4 = Utils.DistanceFast ( thisTransform.position, player.position );	
		
		if (dist4 < distActiveMesh && !meshActive)
		{
			meshActive = true;
			myRenderer.enabled = true;
			
		}
		else
		if (dist4 > distActiveMesh && meshActive)
		{
			meshActive = false;
			myRenderer.enabled = false;
		}
		
		
	
		if ( Config.Step != 1 )
			return;
		
		

		float dist3 =   Utils.DistanceFast (thisTransform.position, player.position );
		
		// isOnceActivate limits waking to one time; after its forward movement ends, the object
		// stays idle.
		if (dist3 < ActiveDist && !isOnceActivate)
		{
			isActivate = true;
			isOnceActivate = true;
			if (typeMoveSlow == true)
				myAnim.CrossFade ("walk");
			else if (typeMoveFast == true)
				myAnim.CrossFade ("run");
		}
		
		
		if (isActivate) {
			
			if (typeMoveSlow || typeMoveFast) {
				
				// Speed grows by accMove each physics step up to maxSpeed, measured in units per
				// step; with accMove 1 and maxSpeed 1 it moves 1 unit each step.
				vitesseXZ += accMove;
				
				vitesseXZ = Mathf.Clamp (vitesseXZ, -maxSpeed, maxSpeed);
				
				thisRigidbody.MovePosition (thisTransform.position + thisTransform.TransformDirection (new Vector3 (0, 0, vitesseXZ)));
				
				// distTotal sums the step lengths; with distMove 20 and speed 1 the total first
				// exceeds 20 on the 21st step, which stops the motion.
				distTotal += vitesseXZ;
				if (distTotal > distMove) {
					isActivate = false;
					myAnim.CrossFade ("idle1");
				}
			}
			
			// Turning continues while active regardless of the move flags; a circle adds accRot
			// degrees per step, and a zig-zag adds the sine of time times accRot, scaled by aRot.
			if (typeTurnCircle == true) {
				Vector3 rot = thisTransform.eulerAngles;
				rot.y += accRot;
				thisRigidbody.MoveRotation (Quaternion.Euler (rot));
			} else if (typeTurnZigZag == true) {
				Vector3 rot = thisTransform.eulerAngles;
				rot.y += (Mathf.Sin (Time.time * accRot) * aRot);
				
				thisRigidbody.MoveRotation (Quaternion.Euler (rot));
			}
		}
	}



	void Death()
	{
			isDead = true;
			isActivate = false;
		
			// The death animation plays at double speed.
			animation["death"].speed = 2;
			myAnim.CrossFade("death");
				
	}


	
	void OnCollisionEnter(Collision check)		{
		// isDead blocks repeat collisions, so each object is counted only once.
		if (Config.Step != 1 || isDead ) return;
		
		if (check.gameObject.layer == 8) {
			myMission.TouchObject();
			Death();
			
		}
	}
}
