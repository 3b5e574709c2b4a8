// PLACEHOLDER by the lead so the host builds; the mission worker who owns this file replaces it whole.
using UnityEngine;

public static class CargoMissions
{
	public static GameObject Build(OneMission m) { return null; }
}
