// Mission prefab of Tempest Hill (TempestMain, type 38): mission 9, oxygen cylinders to fetch from a hilltop in a storm.
using UnityEngine;

public static class TempestMission
{
	/// <summary>
	/// Positions are relative to the mission's pad (north is +z). The hill is a 60 m square box,
	/// 30 m high, 150 m north of the pad, with the cylinders on top; landing inside the TempestSlowmode
	/// zone over the top takes them (after 3 s). Then the copter lands on EndMission, 40 m west of
	/// the start pad.
	/// </summary>
	public static GameObject Build(OneMission m)
	{
		const float hillHeight = 30f;
		Vector3 hill = new Vector3(0, 0, 150);
		Vector3 top = hill + Vector3.up * hillHeight;
		Vector3 end = new Vector3(-40, 0, 0);

		GameObject root = MissionParts.Root(m);

		GameObject mission = global::Build.Obj("Mission", root.transform, Vector3.zero);
		global::Build.Audio(mission, 0.5f);		// star sound (TempestMain.getStar)
		TempestMain main = mission.AddComponent<TempestMain>();
		main.audioOk = global::Build.Sound("AudioOk", mission.transform, 1f);
		main.skyTempest = new Material();
		main.skyOrigin = new Material();

		// The hill: solid ground the copter lands on (its ground ray hits the top); its sides are walls.
		GameObject hillGo = global::Build.Obj("TempestHill", root.transform, hill + Vector3.up * (hillHeight * 0.5f));
		hillGo.AddComponent<MeshRenderer>();
		global::Build.Box(hillGo, new Vector3(60, hillHeight, 60));

		// The oxygen cylinders on the top (art only: no collider, the copter lands next to them).
		GameObject colis = global::Build.Obj("Colis", root.transform, top);
		for (int i = 0; i < 3; i++)
		{
			GameObject cylinder = global::Build.Obj("Cylinder" + (i + 1), colis.transform, new Vector3(i * 0.6f - 0.6f, 0.6f, 0));
			cylinder.AddComponent<MeshRenderer>();
		}
		main.Colis = colis;

		// Landing zone over the top (TempestSlowmode reads TempestMain on its parent).
		GameObject zone = global::Build.Obj("SlowMode", mission.transform, top + Vector3.up * 6f);
		global::Build.Box(zone, new Vector3(40, 14, 40), true);
		zone.AddComponent<TempestSlowmode>();

		main.CameraFirstPos = MissionParts.Point("CameraFirstPos", mission.transform, top + new Vector3(25, 10, -30), top);

		// Beacon: on the hill first, then at the landing pad (beaconPos2).
		main.myBeacon = MissionParts.Beacon(root.transform, hill);
		main.beaconPos2 = MissionParts.Point("BeaconPos2", mission.transform, end, end);

		// Stars (TempestStar reads TempestMain on its parent): one on the way, one shown after the intro,
		// high in front of the hill (taking it means climbing above the hilltop before going on).
		MissionParts.Star<TempestStar>(mission.transform, "Star1", new Vector3(0, 18, 70));
		main.Star2 = MissionParts.Star<TempestStar>(mission.transform, "Star2", new Vector3(15, hillHeight + 15, 100)).gameObject;

		MissionParts.EndPad(root.transform, end, false);	// off until the cylinders are aboard

		return root;
	}
}
