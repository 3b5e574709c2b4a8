// Where each mission pad stands on the FreeFlight map; the mission prefabs are built around their pad.
using UnityEngine;

public static class MissionLayout
{
	/// <summary>Missions 1 to 20 on a 5 by 4 grid, 400 m apart, on the ground (y = 0).</summary>
	public static Vector3 Pad(int id)
	{
		return new Vector3(((id - 1) % 5) * 400f - 800f, 0f, ((id - 1) / 5) * 400f - 600f);
	}

	/// <summary>Where the Player starts a free flight: on the ground, south of the pads.</summary>
	public static readonly Vector3 PlayerStart = new Vector3(0f, 0f, -900f);
}
