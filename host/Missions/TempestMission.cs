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

		Vector3 pad = MissionLayout.Pad(m.Id);
		GameObject root = global::Build.Obj("M" + m.Id + "-prefab");
		root.transform.position = pad;

		GameObject mission = global::Build.Obj("Mission", root.transform, Vector3.zero);
		global::Build.Audio(mission, 0.5f);		// star sound (TempestMain.getStar)
		TempestMain main = mission.AddComponent<TempestMain>();
		main.audioOk = global::Build.Audio(global::Build.Obj("AudioOk", mission.transform, Vector3.zero), 1f);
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

		main.CameraFirstPos = Point("CameraFirstPos", mission.transform, top + new Vector3(25, 10, -30), top);

		// Beacon: on the hill first, then at the landing pad (beaconPos2).
		GameObject beacon = global::Build.Obj("Beacon", root.transform, hill);
		Beacon rings = beacon.AddComponent<Beacon>();
		rings.minY = 0f;
		rings.maxY = 100f;
		for (int i = 0; i < 4; i++)
		{
			GameObject ring = global::Build.Obj("BeaconRing" + (i + 1), beacon.transform, new Vector3(0, i * 25f, 0));
			ring.AddComponent<MeshRenderer>();
			ring.AddComponent<BeaconRing>();
		}
		main.myBeacon = beacon;
		main.beaconPos2 = Point("BeaconPos2", mission.transform, end, end);

		// Stars (TempestStar reads TempestMain on its parent): one on the way, one shown after the intro,
		// high in front of the hill (taking it means climbing above the hilltop before going on).
		Star(mission.transform, "Star1", new Vector3(0, 18, 70));
		main.Star2 = Star(mission.transform, "Star2", new Vector3(15, hillHeight + 15, 100));

		GameObject endGo = global::Build.Obj("EndMission", root.transform, end);
		endGo.AddComponent<MeshRenderer>();
		global::Build.Box(endGo, new Vector3(14, 6, 14), true).center = new Vector3(0, 3, 0);
		Clignote blink = endGo.AddComponent<Clignote>();
		blink.colorWarn = new Color(1f, 0.55f, 0f);
		blink.isWarning = false;	// until the cylinders are aboard
		endGo.AddComponent<EndMission>();

		return root;
	}

	static Transform Point(string name, Transform parent, Vector3 local, Vector3 lookAt)
	{
		GameObject go = global::Build.Obj(name, parent, local);
		Vector3 dir = lookAt - local;
		if (dir.sqrMagnitude > 0.01f) go.transform.rotation = Quaternion.LookRotation(dir);
		return go.transform;
	}

	static GameObject Star(Transform mission, string name, Vector3 local)
	{
		GameObject star = global::Build.Obj(name, mission, local);
		star.AddComponent<MeshRenderer>();
		global::Build.Box(star, new Vector3(6, 6, 6), true);
		star.AddComponent<TempestStar>();
		return star;
	}
}
