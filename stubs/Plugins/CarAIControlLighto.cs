// Stand-in for the traffic-AI car driver: while driving, moves toward its target (or straight ahead).
using UnityEngine;

public class CarAIControlLighto : MonoBehaviour
{
	public bool driving = true;
	public Transform target;
	public float speed = 12f; // m/s

	void Update()
	{
		if (!driving)
			return;
		float step = speed * Time.deltaTime;
		if (target != null)
		{
			Vector3 to = target.position - transform.position;
			to.y = 0f; // a car turns about its vertical axis only
			if (to.sqrMagnitude > 0f)
				transform.rotation = Quaternion.LookRotation(to);
			transform.position = Vector3.MoveTowards(transform.position, target.position, step);
		}
		else
		{
			transform.position += transform.forward * step;
		}
	}
}
