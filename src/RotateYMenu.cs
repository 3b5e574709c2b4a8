/*
 * Spins one of three car transforms about Y at rotationSpeedInit degrees per second. The car is
 * picked from Config.CAR in Start, or later through SetCarActive.
 */
using UnityEngine;

public class RotateYMenu : MonoBehaviour
{
	
	public Transform Car1;
	public Transform Car2;
	public Transform Car3;
	
	Transform thisTransform;
	Vector3 rotation;
	

	public float rotationSpeedInit = 30;
		
	void Start () {


		rotation = new Vector3(0,rotationSpeedInit,0);
		SetCarActive(Config.CAR - 1);
	}
	
	void Update ()
	{				
		thisTransform.Rotate(rotation*Time.deltaTime);
	}
	
	/// <summary>
	/// Index 0 to 2 selects Car1 to Car3; any other value leaves thisTransform as it was.
	/// </summary>
	public void SetCarActive(int i)
	{
		if (i==0)
			thisTransform = Car1;
		else if (i==1)
			thisTransform = Car2;
		else if (i==2)
			thisTransform = Car3;
	}
}
