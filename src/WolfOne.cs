using UnityEngine;

public class WolfOne : MonoBehaviour
{
	private Animation myAnim;
	public bool isOut;
	public bool isAlmostOut;
	private int stepAnim;
	private Rigidbody thisRigidbody;
	private Transform thisTransform;
	private Param2Point myParam2Point;
	private WolfCheck currentCheck;
	public WolfCheck firstCheck;
	public float MAXSPEED = 0.1f;
	public float MAXTURN = 0.5f;
	private Vector3 vGoal;
	private BirdExt myMission;
	private float countTime;
	private int check;
	private float currentSpeedMove;

	private void Awake()
	{
		this.myMission = (BirdExt)GameObject.Find("Mission").GetComponent(typeof(BirdExt));
		this.myAnim = base.animation;
		this.myAnim.Play(this.SheepOrWolfAnim("idle"));
		this.stepAnim = 0;
		this.countTime = 0f;
		this.thisRigidbody = base.rigidbody;
		this.thisTransform = base.transform;
		this.myParam2Point = new Param2Point();
		this.currentCheck = this.firstCheck;
		this.vGoal = this.currentCheck.transform.position;
	}
	
	private void FixedUpdate()
	{
		if (Config.Step == 1 && !this.isOut)
		{
			if (this.stepAnim != 0)
			{
				if (this.stepAnim == 1)
				{
					this.countTime += Time.fixedDeltaTime;
					if (this.countTime >= 0.7f)
					{
						this.stepAnim = 0;
						this.myAnim.CrossFade(this.SheepOrWolfAnim("idle"));
					}
				}
				else
				{
					if (this.stepAnim == 2)
					{
						float distance = this.moveGo(this.vGoal);
						if (distance < this.currentCheck.minDistanceOK)
						{
							if (this.currentCheck.nextId != null)
							{
								this.currentCheck = this.currentCheck.nextId;
								this.vGoal = this.currentCheck.transform.position;
								if (Config.currentMISSION.opt1 == 2f)
								{
									this.stepAnim = 0;
									this.myAnim.CrossFade(this.SheepOrWolfAnim("idle"));
									this.isAlmostOut = false;
								}
							}
							else
							{
								this.isOut = true;
								this.myMission.OneMore();
								this.stepAnim = 0;
								this.thisRigidbody.isKinematic = true;
								this.myAnim.CrossFade(this.SheepOrWolfAnim("idle"));
							}
						}
					}
				}
			}
		}
	}
	
	public void GoNextCheck()
	{
		if (this.stepAnim != 2)
		{
			this.check += 1;
			this.isAlmostOut = true;
			this.stepAnim = 2;
			this.myAnim.CrossFade(this.SheepOrWolfAnim("run"));
			this.currentSpeedMove = 0f;
			if (Config.currentMISSION.opt1 == 2f)
			{
				base.audio.Play();
			}
		}
	}
	
	public void Attack()
	{
		if (this.stepAnim != 1 && this.stepAnim != 2)
		{
			this.stepAnim = 1;
			this.countTime = 0f;
			this.myAnim.CrossFade(this.SheepOrWolfAnim("attack"));
			if (Config.currentMISSION.opt1 == 1f)
			{
				base.audio.Play();
			}
		}
	}
	
	private float moveGo(Vector3 goal)
	{
		this.myParam2Point.calculParam(this.thisTransform.position, this.vGoal, this.thisTransform.eulerAngles.y);
		float speed = Mathf.Clamp(this.myParam2Point.distanceXZ / 45f, -this.MAXSPEED, this.MAXSPEED);
		float turn = Mathf.Clamp(this.myParam2Point.angleXZ / 45f, -this.MAXTURN, this.MAXTURN);
		this.currentSpeedMove = Mathf.Lerp(this.currentSpeedMove, speed, Time.fixedDeltaTime * 6f);
		this.thisRigidbody.MovePosition(this.thisTransform.position + this.thisTransform.TransformDirection(new Vector3(0f, 0f, this.currentSpeedMove)));
		Vector3 eulerAngles = this.thisTransform.eulerAngles;
		eulerAngles.y += turn;
		this.thisRigidbody.MoveRotation(Quaternion.Euler(eulerAngles));
		return this.myParam2Point.distanceXZ;
	}
	
	private void Death()
	{
		this.isOut = true;
		this.myMission.OneMore();
		base.animation[this.SheepOrWolfAnim("death")].speed = 2f;
		this.myAnim.CrossFade(this.SheepOrWolfAnim("death"));
		this.thisRigidbody.constraints = (RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ);
	}
	
	private void OnCollisionEnter(Collision check)
	{
		if (Config.Step == 1 && !this.isOut)
		{
			if (check.gameObject.layer == 8)
			{
				this.myMission.TouchObject();
				this.Death();
			}
		}
	}
	
	private string SheepOrWolfAnim(string anim)
	{
		string result;
		if (anim == "idle")
		{
			if (Config.currentMISSION.opt1 == 1f)
			{
				result = "idleLookAround";
			}
			else
			{
				result = "idle1";
			}
		}
		else
		{
			if (anim == "run")
			{
				if (Config.currentMISSION.opt1 == 1f)
				{
					result = "run";
				}
				else
				{
					if (this.check == 1)
					{
						this.MAXSPEED = 0.11f;
						result = "run";
					}
					else
					{
						this.MAXSPEED = 0.05f;
						result = "walk";
					}
				}
			}
			else
			{
				if (anim == "death")
				{
					if (Config.currentMISSION.opt1 == 1f)
					{
						result = "death";
					}
					else
					{
						result = "death";
					}
				}
				else
				{
					if (anim == "attack")
					{
						if (Config.currentMISSION.opt1 == 1f)
						{
							result = "standBite";
						}
						else
						{
							result = "idle1";
						}
					}
					else
					{
						result = string.Empty;
					}
				}
			}
		}
		return result;
	}
}
