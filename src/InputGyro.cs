/*
 * Turns device tilt from the accelerometer into pitch and roll from -1 to 1, with roll measured
 * from a rest angle captured after ResetRoll is called.
 */
using UnityEngine;

public class InputGyro : MonoBehaviour
{
	
	private float defaultRoll;	
	
	public float pitch;
	public float roll;
		
	private float maxPitch = 35.0f;
	private float maxRoll = 26.0f;
		
	private float pitchReal;
	private float rollReal;
		
	private bool haveToSetDefaultRoll;
		
	public void StartMe(){
				
	}
		
		
	// Update is called once per frame
	public void UpdateMe ()
	{
				
		getNormalizeGyroValue ();
	
		// While the game waits to start, the rest roll is captured again every frame, so the pose
		// held at start becomes neutral.
		if (Config.Step == (int)Config.STEP_NAME.WAIT_USER_TO_START) {
			ResetRoll ();
		}
			
			
		if (haveToSetDefaultRoll == true) {
			defaultRoll = rollReal;
			haveToSetDefaultRoll = false;
		}
			
		roll = rollReal - defaultRoll;
            
		// Roll relative to the rest angle is wrapped into -180..180; for example, 200 becomes
		// -160.
		if (roll > 180) {
			roll = (-360) + roll;
		} else
		if (roll < -180) {
			roll = 360 + roll;
		}
            
            
        
        
		pitch = pitchReal;
            
		pitch = Mathf.Clamp (pitch, -maxPitch, maxPitch);
		roll = Mathf.Clamp (roll, -maxRoll, maxRoll);
            
        
		// Dividing by the clamp limits maps both values to -1..1; a pitch of 17.5 becomes 0.5.
		pitch = pitch / maxPitch;
		roll = roll / maxRoll;
            
	}
        
        
	void getNormalizeGyroValue ()
        {
		Vector3	tmpGyro = Input.acceleration * 90;
		pitchReal = tmpGyro.x;
		rollReal = tmpGyro.y;
            
            
		// When z is positive the roll is mirrored past 90, so a y reading of 60 becomes 120.
		if (rollReal > 0 && tmpGyro.z > 0) {
			rollReal = 180 - rollReal;
		} else
		if (rollReal < 0 && tmpGyro.z > 0) {
			rollReal = -180 - rollReal;
		}
            
            
	}
        
	public void ResetRoll ()
	{
		haveToSetDefaultRoll = true;
	}
}	
