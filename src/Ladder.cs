/*
 * Winches a chain of rung prefabs out of and back into the object named PlayerLadder. The newest
 * rung, ladderRoot, is placed ladderOneLength below that point on each physics step, while older
 * rungs hang from it by hinge joints. ExtandRope or RetractRope sets TargetSpeed, and FixedUpdate
 * eases ladderSpeed toward it, adding or removing one rung for each HeightLadder of rope.
 * isLadderReady turns true at full extension, or when a call has nothing to do.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ladder : MonoBehaviour {

	// Prefab rigged
	public GameObject LadderRigged;

	public int MaxLadders = 10;
	public float HeightLadder = 0.45f;		// Dist between two ladders

	public bool isLadderReady;
	
	private List<Transform> allLadder;	// liste avec tous les barreaux
	private Transform ladderRoot;		// le barreau au bout de la corde

	public float ladderOneLength;	// L'allongement d'une corde lorsqu'on tient (en mètres)
	public float ladderSpeed;

	public float MaxSpeed = 0.01f;	// vitesse d'allongement cablée
	public float AccSpeed = 1f;	// Acceleration for the ladder

	private Transform thisTransform;
	private Transform Target;

	public AudioClip treuilDebut;
	public AudioClip treuilFin;

	private float targetSpeed;


	public float TargetSpeed
	{
		get{ return targetSpeed;}
		set{
			// The end clip plays only on a change to zero, and the looping start clip only on a
			// new non-zero value, so repeated assignments don't restart the winch sound.
			if(targetSpeed != 0 && value == 0)
			{
				audio.clip = treuilFin;
				audio.loop= false;
				audio.Play();
			}
				else
			if(value != 0 && value != targetSpeed)
			{
				audio.clip = treuilDebut;
				audio.loop= true;
				audio.Play();
			}
			targetSpeed = value;

		}

	}


	// Use this for initialization
	private void Start () {

		thisTransform = transform;
		Target = GameObject.Find("PlayerLadder").transform;
		allLadder = new List<Transform>();
			
		// creation du premier barreau : racine..
		GameObject go = (GameObject)Instantiate(LadderRigged, Target.position, Target.rotation );
		go.transform.parent = thisTransform;

		ladderRoot = go.transform;
		allLadder.Add(ladderRoot);
		isLadderReady = false;
		audio.volume = 0.7f;
	}

	private void FixedUpdate () {

		// On positionne la corde sur la cible
		Vector3 G = Target.position;
		G.y -= ladderOneLength;
		ladderRoot.position = G;
		ladderRoot.rotation = Target.rotation;


		// Tween
		ladderSpeed = Mathf.Lerp(ladderSpeed, TargetSpeed, Time.fixedDeltaTime * AccSpeed );

		// ladderSpeed is in metres per physics step and closes fixedDeltaTime*AccSpeed of the gap
		// each step, for example 0.02 of it with fixedDeltaTime 0.02 and AccSpeed 1. At a full
		// 0.01, a 0.45 rung takes about 45 steps.
		if(!Mathf.Approximately(ladderSpeed, 0))
		{

			// detect the end
			if(ladderSpeed > 0 && allLadder.Count == MaxLadders - 1)
			{
				TargetSpeed = 0;
				isLadderReady = true;
			}
				

			if(ladderSpeed > 0 && allLadder.Count < MaxLadders || ladderSpeed < 0 && allLadder.Count > 1)
			{
				ladderRoot.rigidbody.MovePosition(ladderRoot.position - Vector3.up * ladderSpeed);
				ladderOneLength += ladderSpeed;
	
				// The new rung spawns at the winch point, the previous root's hinge is linked to
				// it, and that previous rung is handed to physics, so the chain grows from the
				// top.
				if(ladderOneLength > HeightLadder)
				{
					ladderOneLength = 0;

					GameObject go = (GameObject)Instantiate(LadderRigged, Target.position, Target.rotation );
					go.transform.parent = thisTransform;
					
					HingeJoint LastLadderJoint = allLadder[allLadder.Count-1].GetComponent<HingeJoint>();
					LastLadderJoint.connectedBody = go.rigidbody;
					
					LastLadderJoint.rigidbody.isKinematic = false;

					ladderRoot = go.transform;
					allLadder.Add(ladderRoot);
					
				}else if(ladderOneLength < 0)
				{
					
					// Reeling in past zero deletes the root and makes the rung below it the new,
					// kinematic root, with a full rung length left to retract.
					ladderOneLength = HeightLadder;
					HingeJoint NewJoint = allLadder[allLadder.Count-2].GetComponent<HingeJoint>();
					
					allLadder.RemoveAt(allLadder.Count-1);
					Destroy(ladderRoot.gameObject);
					NewJoint.rigidbody.isKinematic = true;
					ladderRoot = NewJoint.transform;
					
				}
			}else if(ladderSpeed < 0)
			{
				// With only one rung left, just the remaining rope length is reeled in, and then
				// motion stops at zero.
				ladderOneLength += ladderSpeed;
				
				if (ladderOneLength < 0) {
					TargetSpeed = 0;
					ladderSpeed = 0.0f;
					ladderOneLength = 0.0f;
				}
				ladderRoot.rigidbody.MovePosition(ladderRoot.position - Vector3.up * ladderSpeed);
			}else{
				// Cst, so target reset
				TargetSpeed = 0;
				ladderSpeed = 0;
			}
		}
	}



	public void ExtandRope(){
		isLadderReady = false;
		if(allLadder.Count < MaxLadders - 1 ){
			TargetSpeed =  MaxSpeed;
		}else{
			isLadderReady = true;
		}
		
	}
	
	public void RetractRope()
	{
		isLadderReady = false;
		if (allLadder.Count > 1) {
			TargetSpeed = -MaxSpeed;
				}else{
			isLadderReady = true;
		}
	}
	
	private void StopRope()
	{
		isLadderReady = false;
		TargetSpeed = 0;
	}
}
