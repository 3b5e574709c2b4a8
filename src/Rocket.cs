/*
 * Flies a rocket along its forward axis, accelerating toward a top speed and, when homing,
 * steering toward currentTarget. It explodes on any collision, on trigger contact with layer 12 or
 * 23, or when Life runs out. SetInit seeds the launch speed and raises the top speed by the same
 * amount.
 */
using UnityEngine;

public class Rocket : MonoBehaviour 
{
	private Transform thisTransform;
	private Rigidbody thisRigidbody;
	private float vitesseZ;
	private float forceZ = 30f;
	public float MAX_VITESSE = 30f;
	public Transform rocketExplosion;
	public float Life = 4;


	public bool isTeteChercheuse;
	public Transform currentTarget;
	public float VitesseChercheuseY = 0.08f;
	public float VitesseChercheuseX = 0.08f;

	private Param2Point myParam2Point;

	void Start()
	{
		thisTransform = transform;
		thisRigidbody = rigidbody;
		myParam2Point = new Param2Point();
	}


	void FixedUpdate () {
		
		if(isTeteChercheuse)
		{
			// On l'oriente
			myParam2Point.calculParam(thisTransform.position,currentTarget.position,thisTransform.eulerAngles.y);
			
			// Turn rates scale with speed, so 0.08*0.02*30 gives about 0.05 degrees per step at
			// speed 30. Yaw has a ±1 dead band, while pitch always turns one way or the other.
			if(myParam2Point.angleXZ > 1)
			{
				thisTransform.Rotate(new Vector3(0,VitesseChercheuseY * Time.fixedDeltaTime * vitesseZ,0));
			}else if(myParam2Point.angleXZ < -1)
			{
				thisTransform.Rotate(new Vector3(0,-VitesseChercheuseY * Time.fixedDeltaTime * vitesseZ,0));
			}
			
			float vAngle = Utils.Angle180(thisTransform.eulerAngles.x);
			if(vAngle - myParam2Point.angleXY > 0)
			{
				thisTransform.Rotate(new Vector3(-VitesseChercheuseX * Time.fixedDeltaTime * vitesseZ,0,0));
			}else
			{
				thisTransform.Rotate(new Vector3(VitesseChercheuseX * Time.fixedDeltaTime * vitesseZ,0,0));
			}
		}



		// The check comes before the addition, so speed can pass MAX_VITESSE by up to one step of
		// forceZ*fixedDeltaTime.
		if(vitesseZ < MAX_VITESSE)
		{
			vitesseZ += forceZ * Time.fixedDeltaTime;
		}

		Vector3 v = thisTransform.forward * vitesseZ;
		thisRigidbody.velocity = v;
		Life-= Time.fixedDeltaTime;
		if(Life <= 0)
		{
			Instantiate(rocketExplosion, thisTransform.position, Quaternion.identity);
			Destroy(gameObject);
		}
			
	}

	private void OnCollisionEnter(Collision check)
	{
			Instantiate(rocketExplosion, thisTransform.position, Quaternion.identity);
		Destroy(gameObject);

	}



	private void OnTriggerEnter(Collider check)
	{
		if(check.gameObject.layer == 12 || check.gameObject.layer == 23)		// Target..
		{
			Instantiate(rocketExplosion, thisTransform.position, Quaternion.identity);
			if(check.gameObject.layer == 23)		// Target Punzer
			{
				 // Damage is an integer from 50 to 94 and applies only while health is positive,
				 // so health can end below zero.
				 if(NoEscapeRocket.healthPunzer > 0 )
					NoEscapeRocket.healthPunzer -= Random.Range(50,95);
			}
			Destroy(gameObject);

		}
	}

	public void SetInit(float initSpeed)
	{
		vitesseZ = initSpeed;
		MAX_VITESSE+= initSpeed;
	}


}
