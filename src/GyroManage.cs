/*
 * Switches two Gyrophare lights and a siren together; gyro2 and the siren may be absent, while
 * gyro1 is always used. SetGyro flips the current state and returns it. SetForceGyro sets the
 * state outright and also refreshes the GUI break texture with the opposite value. Start applies
 * the inspector value of isActive.
 */
using UnityEngine;

public class GyroManage : MonoBehaviour
{
	public Gyrophare gyro1;
	public Gyrophare gyro2;
	public Siren audioSiren;
	private ManageGUI myGui;
	public bool isActive;

	void Awake()
	{
		if(GameObject.Find("GuiControl"))
			myGui=(ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
	}
	
	void Start()
	{
		SetForceGyro(isActive);
	}

	public bool SetGyro()
	{
		if(!isActive)
		{
			gyro1.SetActive(true);
			if(gyro2)
				gyro2.SetActive(true);

			if(audioSiren)
				audioSiren.Play();
		}
		else
		{
			gyro1.SetActive(false);
			if(gyro2)
				gyro2.SetActive(false);

			if(audioSiren)
				audioSiren.Stop();
		}		
		
		isActive=!isActive;
		return isActive;
	}
	
	public void SetForceGyro(bool onoff)
	{
		if(myGui)
			myGui.RefreshBreakTexture(!onoff);

		gyro1.SetActive(onoff);
		if(gyro2)
			gyro2.SetActive(onoff);

		if(audioSiren)
		{
			if(onoff)
				audioSiren.Play();
			else
				audioSiren.Stop();
		}
		
		isActive=onoff;
	}
}
