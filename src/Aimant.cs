/*
 * Lets a helicopter magnet pick up objects that carry CanMagnet and drop them again. A collision
 * with a tagged object on layer 11 fixes it to this rigidbody with a FixedJoint, swaps it to its
 * flying mass and adds it to AttachedObj. DettachObj releases every held object at once and starts
 * a one-second cooldown on each, during which CanMagnet.Update counts down and AttachObject
 * refuses it. While Config.Step is not 2 or 6, firstJoin is pinned just above the ladder target
 * every physics step.
 */
using UnityEngine;
using System.Collections.Generic;

public class Aimant : MonoBehaviour {
	private ManageGUI myGui;
	public bool isMagnet = false;
	public List<CanMagnet> AttachedObj;
	public Transform firstJoin;
	Transform Target;

	//use only with wreck mission
	private WreckMain myWreckMission;

	void Awake()
	{
		// Both lookups depend on objects with these exact names being present in the scene when
		// Awake runs.
		this.myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		this.AttachedObj = new List<CanMagnet>();
		this.Target = GameObject.Find("PlayerLadder").transform;
	}

	// Use this for initialization
	void Start () {
		this.myGui.RefreshSecondBTTexture(false);

		//use only with wreck mission
		if(Config.currentMISSION.Type == 37) // wreck
		{
			// myWreckMission is only set in mission type 37, and AttachObject only uses it under
			// the same test.
			myWreckMission = GameObject.Find("Mission").GetComponent<WreckMain>();
		}
	}
	void OnCollisionEnter(Collision check)
	{

		// aimant layer is 11
		if (check.gameObject.layer == 11 && check.gameObject.CompareTag("Aimant"))
		{
			CanMagnet tmpCan = (CanMagnet)check.gameObject.GetComponent(typeof(CanMagnet)); 
			this.AttachObject(tmpCan);
		}
	}
	
	void AttachObject(CanMagnet tmpCan)
	{
		if (tmpCan != null) {
			if(!tmpCan.isConnect && !tmpCan.isInTrash)
			{
				// The cooldown must be exactly zero. DettachObj sets it to 1, and CanMagnet.Update
				// lowers it and clamps it at 0, so a dropped object can be grabbed again about one
				// second later.
				if (tmpCan.countBeforeConnect == 0f)
				{
					this.isMagnet = true;
					this.audio.Play();
					tmpCan.isConnect = true;
					tmpCan.isConnectedOnce = true;
					tmpCan.rigidbody.mass = tmpCan.massFly;

					// The AI scripts are removed before the held car is told to destroy itself, so
					// the car stops driving while it hangs from the magnet.
					if(tmpCan.myAi != null)
					{
						tmpCan.RemoveCarAIScript();
						tmpCan.myAi.CarDestroy();
					}
					myGui.RefreshSecondBTTexture(this.isMagnet);
					// The joint goes on the grabbed object and links to this rigidbody, so
					// releasing it only requires destroying that object's joint.
					FixedJoint fixedJoint = tmpCan.gameObject.AddComponent<FixedJoint>();
					fixedJoint.connectedBody = rigidbody;

					// use only with wreck
					if(Config.currentMISSION.Type == 37) // wreck
					{
						myWreckMission.AttachCar();
					}



					this.AttachedObj.Add(tmpCan);
				}
			}
		}
	}

	public void DettachObj()
	{
		if(this.isMagnet)
		{
			this.audio.Play();
			// Each object gets its ground mass back and a 1-second cooldown, so it cannot snap
			// straight back onto the magnet.
			foreach(CanMagnet eachCan in this.AttachedObj)
			{
				eachCan.isConnect = false;
				eachCan.countBeforeConnect = 1f;
				eachCan.rigidbody.mass = eachCan.massGround;
				Destroy(eachCan.gameObject.GetComponent<FixedJoint>());
			}
		}
		// The reset runs even when nothing was held, so the GUI button always returns to its off
		// texture.
		this.isMagnet = false;
		this.myGui.RefreshSecondBTTexture(false);
		this.AttachedObj.Clear();
	}

	void FixedUpdate()
	{
		if(Config.Step == 2 || Config.Step == 6) // stepslowmode
		{
			if(firstJoin.rigidbody.isKinematic == true)
			{
				firstJoin.rigidbody.isKinematic = false;
			}
		}
		else
		{
			// Outside slow mode the joint follows the ladder with a 0.2-unit upward offset.
			this.firstJoin.position = Target.position + Vector3.up * 0.2f;
			this.firstJoin.rotation = Target.rotation;
		}
	}
}
