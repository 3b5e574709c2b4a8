using UnityEngine;


public class BirdExtOne : MonoBehaviour
{
	public float HauteurY = 7f;
	public float RotateY = 40f;
	public float MinDistance = 7f;
	public bool isOut;
	private int AnimStep;
	
	private float myCount;
	private int IdleStep;
	private Vector3 currentGoal;
	public float vitesseZ;
	private Param2Point myParam2Point;
	private Vector3 tmpAngle;
	private Vector3 moveVel;
	private bool hauteurOK;
	public AudioClip[] birdSound;
	public AudioClip flySound;
	private float myCounter;
	public Transform firstCHECK;
	public Transform verylastCHECK;
	private BirdExt myMission;
	private AudioSource thisAudio;
	private Transform thisTransform;
	private Animation myAnim;
	private Transform myHeli;
	public int ID;
	private float defaultPanLevel;

	private void Start()
	{
		this.AnimStep = 0;
		this.myCount = this.ID;
		this.myCounter = (this.ID + 1) * 2f;
		this.hauteurOK = false;
		this.IdleStep = 0;
		this.thisAudio = base.audio;
		this.isOut = false;
		this.myMission = (BirdExt)GameObject.Find("Mission").GetComponent(typeof(BirdExt));
		this.thisTransform = base.transform;
		this.myAnim = base.animation;
		this.myHeli = GameObject.Find("Player").transform;
		this.myParam2Point = new Param2Point();
		base.animation["idle1"].time = this.ID;
		this.myAnim.Play("idle1");
		this.defaultPanLevel = this.thisAudio.panLevel;
	}
	
	private void FixedUpdate()
	{
		switch (this.AnimStep)
		{
		case 0:
		{
			this.myCounter += Time.fixedDeltaTime;
			this.myCount += Time.fixedDeltaTime;
			if (Config.Step == 1 || Config.Step == 5)
			{
				if (this.myCounter > 6f)
				{
					this.myCounter = -2f;
					bool isPlaying = this.thisAudio.isPlaying;
					if (isPlaying)
					{
						this.thisAudio.Stop();
					}
					this.thisAudio.panLevel = this.defaultPanLevel;
					this.thisAudio.clip = this.birdSound[Utils.nbRandom(this.birdSound.Length)];
					this.thisAudio.Play();
				}
			}
			if (this.IdleStep == 0 && this.myCount > 6.1f)
			{
				this.IdleStep = 1;
				this.myCount = 0f;
				if (Utils.nbRandom(2) == 0)
				{
					this.myAnim.CrossFade("idle2");
				}
				else
				{
					this.myAnim.CrossFade("idle3");
				}
			}
			else
			{
				if (this.IdleStep == 1 && this.myCount > 0.5f)
				{
					this.IdleStep = 0;
					this.myCount = 0f;
					this.myAnim.CrossFade("idle1");
				}
			}
			float distance = Vector3.Distance(this.myHeli.position, this.thisTransform.position);
			if (!this.isOut && distance < this.MinDistance)
			{
				this.currentGoal = this.firstCHECK.position;
				this.hauteurOK = false;
				this.myAnim.CrossFade("goToFly");
				this.AnimStep = 2;
				this.myCount = 0f;
				this.IdleStep = 0;
				this.myCounter = 0f;
				if (this.thisAudio.isPlaying)
				{
					this.thisAudio.Stop();
				}
				this.thisAudio.panLevel = 0.5f;
				this.thisAudio.clip = this.flySound;
				this.thisAudio.Play();
				this.isOut = true;
				this.myMission.OneMore();
			}
			else
			{
				if (this.isOut && distance < this.MinDistance)
				{
					this.currentGoal = this.verylastCHECK.position;
					this.hauteurOK = false;
					this.myAnim.CrossFade("goToFly");
					this.AnimStep = 2;
					this.myCount = 0f;
					this.IdleStep = 0;
					this.myCounter = 0f;
					if (this.thisAudio.isPlaying)
					{
						this.thisAudio.Stop();
					}
					this.thisAudio.panLevel = 0.5f;
					this.thisAudio.clip = this.flySound;
					this.thisAudio.Play();
				}
			}
			break;
		}
		case 2:
		{
			if (this.IdleStep == 0)
			{
				this.myCount += Time.fixedDeltaTime;
				if (this.myCount > 0.6f)
				{
					this.IdleStep = 1;
					this.myAnim.CrossFade("fly");
					this.vitesseZ = 35f;
				}
				else
				{
					this.vitesseZ = 35f * this.myCount / 0.6f;
				}
			}
			else
			{
				if (this.IdleStep == 1 && this.myParam2Point.distanceXZ < 6f)
				{
					if (this.currentGoal == this.firstCHECK.position)
					{
						this.currentGoal = this.verylastCHECK.position;
						this.hauteurOK = false;
					}
					else
					{
						this.IdleStep = 2;
						this.myCount = 0f;
						this.myAnim.CrossFade("landing");
						this.vitesseZ = 35f;
					}
				}
				else
				{
					if (this.IdleStep == 2 && this.myParam2Point.distanceXZ < 1f)
					{
						this.tmpAngle = this.thisTransform.eulerAngles;
						this.tmpAngle.z = 0f;
						this.thisTransform.eulerAngles = this.tmpAngle;
						this.AnimStep = 0;
						this.IdleStep = 0;
						this.myCount = 0f;
						this.myAnim.CrossFade("idle1");
						break;
					}
				}
			}
			this.myParam2Point.calculParam(this.thisTransform.position, this.currentGoal, this.thisTransform.eulerAngles.y);
			this.tmpAngle = this.thisTransform.eulerAngles;
			if (this.myParam2Point.angleXZ < 0f)
			{
				this.tmpAngle.y = this.thisTransform.eulerAngles.y - this.RotateY * Time.fixedDeltaTime;
				if (Mathf.Abs(this.tmpAngle.z + this.myParam2Point.angleXZ) > 10f)
				{
					this.tmpAngle.z += 70f * Time.fixedDeltaTime;
				}
				else
				{
					this.tmpAngle.z = Mathf.Clamp(-this.myParam2Point.angleXZ, 0f, 30f);
				}
			}
			else
			{
				this.tmpAngle.y = this.thisTransform.eulerAngles.y + this.RotateY * Time.fixedDeltaTime;
				if (Mathf.Abs(this.tmpAngle.z + this.myParam2Point.angleXZ) > 10f)
				{
					this.tmpAngle.z -= 70f * Time.fixedDeltaTime;
				}
				this.tmpAngle.z = Mathf.Clamp(-this.myParam2Point.angleXZ, -30f, 0f);
			}
			this.thisTransform.eulerAngles = this.tmpAngle;
			this.moveVel = this.thisTransform.position;
			this.moveVel.x = this.moveVel.x + this.vitesseZ * Time.fixedDeltaTime * Mathf.Sin(this.thisTransform.eulerAngles.y * Mathf.Deg2Rad);
			this.moveVel.z = this.moveVel.z + this.vitesseZ * Time.fixedDeltaTime * Mathf.Cos(this.thisTransform.eulerAngles.y * Mathf.Deg2Rad);
			if (this.IdleStep == 0)
			{
				this.moveVel.y = this.moveVel.y + 3f * Time.fixedDeltaTime;
			}
			else
			{
				if (!this.hauteurOK)
				{
					if (this.moveVel.y < this.currentGoal.y)
					{
						this.moveVel.y = this.moveVel.y + this.HauteurY * Time.fixedDeltaTime;
						if (this.moveVel.y > this.currentGoal.y)
						{
							this.hauteurOK = true;
							this.moveVel.y = this.currentGoal.y;
						}
					}
					else
					{
						if (this.moveVel.y > this.currentGoal.y)
						{
							this.moveVel.y = this.moveVel.y - this.HauteurY * Time.fixedDeltaTime;
							if (this.moveVel.y < this.currentGoal.y)
							{
								this.hauteurOK = true;
								this.moveVel.y = this.currentGoal.y;
							}
						}
					}
				}
			}
			this.thisTransform.position = this.moveVel;
			break;
		}
		}
	}
}
