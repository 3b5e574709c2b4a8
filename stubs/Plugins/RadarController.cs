// Stand-in for the radar asset's controller: holds its range and the blip speed the game sets.
using UnityEngine;

public class RadarController : MonoBehaviour
{
	public float RadarRange = 200f;
	public float RadarSpeed;
}
