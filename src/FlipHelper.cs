/*
 * Rights an object that stays tipped over during a mission. After more than 1.5 seconds with its
 * up vector level or pointing down, it lifts 2 units and keeps only its yaw, which resets the
 * timer on the next frame.
 */
using UnityEngine;

public class FlipHelper : MonoBehaviour
{
	float m_LastTimeUp = 0;
	Transform thisTransform;
	
	float MaxFlippedTime = 1.5f;
	
	void Start ()
	{
		thisTransform = transform;
	}
	
	void Update()
	{
		if(Config.Step!=Config.INMISSION)
		{
			return;
		}
		
		if(thisTransform.up.y > 0)
		{
			m_LastTimeUp = Time.time;
		}
		else if(Time.time-m_LastTimeUp > MaxFlippedTime)
		{
			thisTransform.Translate( Vector3.up * 2, Space.World );
			Vector3 newDirection =  thisTransform.rotation.eulerAngles;
			thisTransform.rotation = Quaternion.Euler(0, newDirection.y, 0);
		}
	}
}
