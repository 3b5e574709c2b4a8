/*
 * Per-object state for magnet pickup: connection and trash flags, a reattach cooldown and two
 * masses that Aimant switches between. While it is not held, the object is pulled down harder than
 * normal gravity. It is highlighted while inside a layer-14 trigger, and it adds one to
 * Config.currentScore3 the first time it tips over.
 */
using UnityEngine;

public class CanMagnet : MonoBehaviour {
	
	public bool isConnect;
	public bool isInTrash;
	public bool canFlip;
	public bool isFlip;
	public Color colorActive;
	public float countBeforeConnect;
	public bool isConnectedOnce;
	public float massFly = 8f;
	public float massGround = 80f;

	private Transform thisT;

	public AIMain myAi;

	void Awake()
	{
		this.thisT = this.transform;
		this.myAi = this.GetComponent<AIMain>();
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 14) { // cruiser layer
			if(!this.isConnect && !isInTrash)
			{
				this.renderer.material.color = colorActive;
			}
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.layer == 14) { // cruiser layer
			this.renderer.material.color = Color.white;
		}
	}
	void OnCollisionEnter(Collision check)
	{
		if(check.gameObject.layer == 11 || check.gameObject.layer == 9 || check.gameObject.layer == 8)
		{
			if(this.audio && !audio.isPlaying && this.isConnectedOnce)
			{
				audio.Play();
			}
		}
	}
	void FixedUpdate()
	{
		if(!this.isConnect)
		{
			// Adds 8 units/s² of downward acceleration on top of gravity, but only while the
			// object is not on the magnet.
			this.rigidbody.AddForce(-Vector3.up * 8f, ForceMode.Acceleration);
		}
	}
	void Update()
	{
		if(this.countBeforeConnect > 0)
		{
			// Example: countBeforeConnect at 1 with 0.02 s frames reaches zero after about 50
			// frames, and the clamp makes it land on exactly 0, which Aimant needs.
			this.countBeforeConnect -= Time.deltaTime;
			if(this.countBeforeConnect < 0f)
			{
				this.countBeforeConnect = 0f;
			}
		}

		if(this.canFlip && !this.isFlip && !this.isConnect)
		{
			// An x or z Euler angle between 80 and 280 means a tilt of more than 80 degrees. For
			// example, x = 90 counts as flipped but x = 350 (-10) does not. isFlip makes each
			// object score only once.
			if((this.thisT.eulerAngles.x > 80 && this.thisT.eulerAngles.x < 280) ||
				(this.thisT.eulerAngles.z > 80 && this.thisT.eulerAngles.z < 280))
			{
				this.isFlip = true;
				Config.currentScore3 ++;
			}
		}
	}
	/// <summary>
	/// Destroys every MonoBehaviour on this object except this one, then disables the
	/// "CollidersWheels" and "Audio" children. Both children must exist.
	/// </summary>
	public void RemoveCarAIScript()
	{
		MonoBehaviour [] monoBList = this.GetComponents<MonoBehaviour>(); // delete AI
		
		foreach (MonoBehaviour eachMonob in monoBList) 
		{
			if(eachMonob.GetType() != typeof(CanMagnet))
			{
				Destroy (eachMonob);
			}
		}
		this.transform.Find("CollidersWheels").gameObject.SetActive(false);
		this.transform.Find("Audio").gameObject.SetActive(false);
	}
}
