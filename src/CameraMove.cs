/*
 * The chase camera on Main Camera. It stays behind Player, DistanceDefault away on a line raised by
 * AngleDefault degrees from a point UpDefault above the craft, shifted sideways by RightDefault,
 * and looks at that point. Its height eases toward the wanted one through currentHeight, which the
 * missions raise so that a respawn is seen from above; its heading eases behind the craft's. A drag
 * on the view adds an orbit offset (setRotate, in degrees) that eases back to zero while
 * setResetView allows it. During a chase it looks at target2 from behind the craft. DecrocheAndGo
 * detaches it for a mission intro: it jumps to a point, looks at another and drifts by a vector per
 * second, until StopDecroche brings it back behind the craft, at once or smoothly.
 */
using UnityEngine;


public class CameraMove : MonoBehaviour
{
	public float DistanceDefault = 12.0f;
	public float AngleDefault = 15.0f;
	public float UpDefault = 2.0f;
	public float RightDefault = 0.0f;

	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float resetSpeed = 2.0f;
	public float returnSpeed = 3.0f;

	public Transform target2;

	// World height of the camera, eased toward the wanted height every frame.
	public float currentHeight;

	private Transform thisTransform;
	private Transform target;

	private Vector3 rotateView;
	private bool isResetView = true;

	private bool isTarget2;
	private float lookEase;

	private bool isDecroche;
	private bool isReturning;
	private Vector3 decrochePos;
	private Vector3 decrocheLookAt;
	private Vector3 decrocheDrift;

	private float currentYaw;


	void Awake(){
		thisTransform = transform;
		FindTarget();
	}

	void FindTarget(){
		GameObject player = GameObject.Find("Player");
		if(player){
			target = player.transform;
			Place(true);
		}
	}


	void LateUpdate(){
		if(target == null){
			FindTarget();
			return;
		}

		if(isDecroche){
			decrochePos += decrocheDrift * Time.deltaTime;
			thisTransform.position = decrochePos;
			thisTransform.LookAt(decrocheLookAt);
			return;
		}

		Place(false);
	}

	/// <summary>
	/// Puts the camera behind the craft: at once when snap is true, else easing height and heading
	/// (and the whole position and look while coming back from a detached view).
	/// </summary>
	void Place(bool snap){
		float dt = Time.deltaTime;

		if(isResetView && !snap){
			rotateView = Vector3.Lerp(rotateView, Vector3.zero, Mathf.Clamp01(dt * resetSpeed));
		}

		// Behind the craft, or in a chase behind it on the line from target2.
		bool lookTarget2 = isTarget2 && target2 != null;
		float wantedYaw = target.eulerAngles.y;
		if(lookTarget2){
			Vector3 toTarget = target2.position - target.position;
			toTarget.y = 0;
			if(toTarget.sqrMagnitude > 1.0f){
				wantedYaw = Mathf.Atan2(toTarget.x, toTarget.z) * Mathf.Rad2Deg;
			}
		}

		if(snap){
			currentYaw = wantedYaw;
		}else{
			currentYaw = Mathf.LerpAngle(currentYaw, wantedYaw, Mathf.Clamp01(dt * rotationDamping));
		}

		float pitch = Mathf.Clamp(AngleDefault + rotateView.x, -10.0f, 80.0f);
		Quaternion orbit = Quaternion.Euler(pitch, currentYaw + rotateView.y, 0);
		Vector3 lookPoint = target.position + Vector3.up * UpDefault;
		Vector3 wanted = lookPoint - orbit * Vector3.forward * DistanceDefault
			+ Quaternion.Euler(0, currentYaw, 0) * Vector3.right * RightDefault;

		if(snap){
			currentHeight = wanted.y;
		}else{
			currentHeight = Mathf.Lerp(currentHeight, wanted.y, Mathf.Clamp01(dt * heightDamping));
		}
		wanted.y = currentHeight;

		if(isReturning){
			thisTransform.position = Vector3.Lerp(thisTransform.position, wanted, Mathf.Clamp01(dt * returnSpeed));
			if(Vector3.Distance(thisTransform.position, wanted) < 0.5f){
				isReturning = false;
			}
		}else{
			thisTransform.position = wanted;
		}

		Vector3 lookAt = lookTarget2 ? target2.position : lookPoint;
		Vector3 lookDir = lookAt - thisTransform.position;
		if(lookDir.sqrMagnitude < 0.0001f){
			return;
		}
		Quaternion wantedRotation = Quaternion.LookRotation(lookDir);

		if(lookEase > 0 && !snap){
			lookEase -= dt;
		}
		if(!snap && (isReturning || lookEase > 0)){
			thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, wantedRotation, Mathf.Clamp01(dt * returnSpeed));
		}else{
			thisTransform.rotation = wantedRotation;
		}
	}


	// Adds a drag to the orbit: v.x raises or lowers the view, v.y turns it around the craft.
	public void setRotate(Vector3 v){
		rotateView.x = Mathf.Clamp(rotateView.x + v.x, -10.0f - AngleDefault, 80.0f - AngleDefault);
		rotateView.y = Mathf.DeltaAngle(0, rotateView.y + v.y);
	}

	// True lets the drag offset ease back to zero; false holds it.
	public void setResetView(bool b){
		isResetView = b;
	}

	public void SetAngle(float a){
		AngleDefault = a;
	}

	public void setTarget2(bool b){
		if(b != isTarget2){
			lookEase = 1.0f;
		}
		isTarget2 = b;
	}

	// Detaches the camera: it jumps to pos, looks at lookAt and drifts by drift each second.
	public void DecrocheAndGo(Vector3 pos, Vector3 lookAt, Vector3 drift){
		isDecroche = true;
		isReturning = false;
		decrochePos = pos;
		decrocheLookAt = lookAt;
		decrocheDrift = drift;
		thisTransform.position = pos;
		thisTransform.LookAt(lookAt);
	}

	// Follows the craft again: at once when snap is true, else easing from where the camera is.
	public void StopDecroche(bool snap = false){
		isDecroche = false;
		if(target == null){
			return;
		}
		if(snap){
			isReturning = false;
			Place(true);
		}else{
			isReturning = true;
			currentHeight = thisTransform.position.y;
		}
	}
}
