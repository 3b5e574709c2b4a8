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
		this.myCount = (float)this.ID;
		this.myCounter = (float)(this.ID + 1) * 2f;
		this.hauteurOK = false;
		this.IdleStep = 0;
		this.thisAudio = base.audio;
		this.isOut = false;
		this.myMission = (BirdExt)GameObject.Find("Mission").GetComponent(typeof(BirdExt));
		this.thisTransform = base.transform;
		this.myAnim = base.animation;
		this.myHeli = GameObject.Find("Player").transform;
		this.myParam2Point = new Param2Point();
		base.animation["idle1"].time = (float)this.ID;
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
			bool flag = this.IdleStep == 0 && this.myCount > 6.1f;
			if (flag)
			{
				this.IdleStep = 1;
				this.myCount = 0f;
				bool flag2 = Utils.nbRandom(2) == 0;
				if (flag2)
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
				bool flag3 = this.IdleStep == 1 && this.myCount > 0.5f;
				if (flag3)
				{
					this.IdleStep = 0;
					this.myCount = 0f;
					this.myAnim.CrossFade("idle1");
				}
			}
			float num = Vector3.Distance(this.myHeli.position, this.thisTransform.position);
			bool flag4 = !this.isOut && num < this.MinDistance;
			if (flag4)
			{
				this.currentGoal = this.firstCHECK.position;
				this.hauteurOK = false;
				this.myAnim.CrossFade("goToFly");
				this.AnimStep = 2;
				this.myCount = 0f;
				this.IdleStep = 0;
				this.myCounter = 0f;
				bool isPlaying2 = this.thisAudio.isPlaying;
				if (isPlaying2)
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
				bool flag5 = this.isOut && num < this.MinDistance;
				if (flag5)
				{
					this.currentGoal = this.verylastCHECK.position;
					this.hauteurOK = false;
					this.myAnim.CrossFade("goToFly");
					this.AnimStep = 2;
					this.myCount = 0f;
					this.IdleStep = 0;
					this.myCounter = 0f;
					bool isPlaying3 = this.thisAudio.isPlaying;
					if (isPlaying3)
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
			bool flag6 = this.IdleStep == 0;
			if (flag6)
			{
				this.myCount += Time.fixedDeltaTime;
				bool flag7 = this.myCount > 0.6f;
				if (flag7)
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
				bool flag8 = this.IdleStep == 1 && this.myParam2Point.distanceXZ < 6f;
				if (flag8)
				{
					bool flag9 = this.currentGoal == this.firstCHECK.position;
					if (flag9)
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
					bool flag10 = this.IdleStep == 2 && this.myParam2Point.distanceXZ < 1f;
					if (flag10)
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
			bool flag11 = (double)this.myParam2Point.angleXZ < 0.0;
			if (flag11)
			{
				this.tmpAngle.y = this.thisTransform.eulerAngles.y - this.RotateY * Time.fixedDeltaTime;
				bool flag12 = Mathf.Abs(this.tmpAngle.z + this.myParam2Point.angleXZ) > 10f;
				if (flag12)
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
				bool flag13 = Mathf.Abs(this.tmpAngle.z + this.myParam2Point.angleXZ) > 10f;
				if (flag13)
				{
					this.tmpAngle.z -= 70f * Time.fixedDeltaTime;
				}
				this.tmpAngle.z = Mathf.Clamp(-this.myParam2Point.angleXZ, -30f, 0f);
			}
			this.thisTransform.eulerAngles = this.tmpAngle;
			this.moveVel = this.thisTransform.position;
			this.moveVel.x = this.moveVel.x + this.vitesseZ * Time.fixedDeltaTime * Mathf.Sin(this.thisTransform.eulerAngles.y * 0.0174532924f);
			this.moveVel.z = this.moveVel.z + this.vitesseZ * Time.fixedDeltaTime * Mathf.Cos(this.thisTransform.eulerAngles.y * 0.0174532924f);
			bool flag14 = this.IdleStep == 0;
			if (flag14)
			{
				this.moveVel.y = this.moveVel.y + 3f * Time.fixedDeltaTime;
			}
			else
			{
				bool flag15 = !this.hauteurOK;
				if (flag15)
				{
					bool flag16 = this.moveVel.y < this.currentGoal.y;
					if (flag16)
					{
						this.moveVel.y = this.moveVel.y + this.HauteurY * Time.fixedDeltaTime;
						bool flag17 = this.moveVel.y > this.currentGoal.y;
						if (flag17)
						{
							this.hauteurOK = true;
							this.moveVel.y = this.currentGoal.y;
						}
					}
					else
					{
						bool flag18 = this.moveVel.y > this.currentGoal.y;
						if (flag18)
						{
							this.moveVel.y = this.moveVel.y - this.HauteurY * Time.fixedDeltaTime;
							bool flag19 = this.moveVel.y < this.currentGoal.y;
							if (flag19)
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
