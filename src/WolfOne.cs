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
		bool flag = Config.Step != 1 || this.isOut;
		if (!flag)
		{
			bool flag2 = this.stepAnim == 0;
			if (!flag2)
			{
				bool flag3 = this.stepAnim == 1;
				if (flag3)
				{
					this.countTime += Time.fixedDeltaTime;
					bool flag4 = this.countTime >= 0.7f;
					if (flag4)
					{
						this.stepAnim = 0;
						this.myAnim.CrossFade(this.SheepOrWolfAnim("idle"));
					}
				}
				else
				{
					bool flag5 = this.stepAnim == 2;
					if (flag5)
					{
						float num = this.moveGo(this.vGoal);
						bool flag6 = num < this.currentCheck.minDistanceOK;
						if (flag6)
						{
							bool flag7 = this.currentCheck.nextId != null;
							if (flag7)
							{
								this.currentCheck = this.currentCheck.nextId;
								this.vGoal = this.currentCheck.transform.position;
								bool flag8 = Config.currentMISSION.opt1 == 2f;
								if (flag8)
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
		bool flag = this.stepAnim == 2;
		if (!flag)
		{
			this.check += 1;
			this.isAlmostOut = true;
			this.stepAnim = 2;
			this.myAnim.CrossFade(this.SheepOrWolfAnim("run"));
			this.currentSpeedMove = 0f;
			bool flag2 = Config.currentMISSION.opt1 == 2f;
			if (flag2)
			{
				base.audio.Play();
			}
		}
	}
	
	public void Attack()
	{
		bool flag = this.stepAnim == 1 || this.stepAnim == 2;
		if (!flag)
		{
			this.stepAnim = 1;
			this.countTime = 0f;
			this.myAnim.CrossFade(this.SheepOrWolfAnim("attack"));
			bool flag2 = Config.currentMISSION.opt1 == 1f;
			if (flag2)
			{
				base.audio.Play();
			}
		}
	}
	
	private float moveGo(Vector3 goal)
	{
		this.myParam2Point.calculParam(this.thisTransform.position, this.vGoal, this.thisTransform.eulerAngles.y);
		float num = Mathf.Clamp(this.myParam2Point.distanceXZ / 45f, -this.MAXSPEED, this.MAXSPEED);
		float num2 = Mathf.Clamp(this.myParam2Point.angleXZ / 45f, -this.MAXTURN, this.MAXTURN);
		this.currentSpeedMove = Mathf.Lerp(this.currentSpeedMove, num, Time.fixedDeltaTime * 6f);
		this.thisRigidbody.MovePosition(this.thisTransform.position + this.thisTransform.TransformDirection(new Vector3(0f, 0f, this.currentSpeedMove)));
		Vector3 eulerAngles = this.thisTransform.eulerAngles;
		eulerAngles.y += num2;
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
		bool flag = Config.Step != 1 || this.isOut;
		if (!flag)
		{
			bool flag2 = check.gameObject.layer == 8;
			if (flag2)
			{
				this.myMission.TouchObject();
				this.Death();
			}
		}
	}
	
	private string SheepOrWolfAnim(string anim)
	{
		bool flag = anim == "idle";
		string result;
		if (flag)
		{
			bool flag2 = Config.currentMISSION.opt1 == 1f;
			if (flag2)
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
			bool flag3 = anim == "run";
			if (flag3)
			{
				bool flag4 = Config.currentMISSION.opt1 == 1f;
				if (flag4)
				{
					result = "run";
				}
				else
				{
					bool flag5 = this.check == 1;
					if (flag5)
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
				bool flag6 = anim == "death";
				if (flag6)
				{
					bool flag7 = Config.currentMISSION.opt1 == 1f;
					if (flag7)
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
					bool flag8 = anim == "attack";
					if (flag8)
					{
						bool flag9 = Config.currentMISSION.opt1 == 1f;
						if (flag9)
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
