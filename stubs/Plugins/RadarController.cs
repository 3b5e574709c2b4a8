// Stand-in for the radar asset's controller: holds its range and the blip speed the game sets, and sweeps.
using UnityEngine;

public class RadarController : MonoBehaviour
{
	public float RadarRange = 200f;
	public float RadarSpeed;
	float sweep;

	// One sweep every RadarSpeed seconds; each tells its object (playerRadar.sfxRadar plays the blip).
	void Update()
	{
		if (RadarSpeed <= 0f) return;
		sweep += Time.deltaTime;
		if (sweep < RadarSpeed) return;
		sweep = 0f;
		SendMessage("sfxRadar");
	}
}
