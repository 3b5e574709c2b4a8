// Mission prefab of the chases (type 41): mission 6 police chase and 7 radar find (ChaseMission), 15 spotlight find (ChaseMission1).
using UnityEngine;
using UnityEngine.UI;
using B = global::Build;

public static class ChaseMissions
{
	/// <summary>
	/// Positions are relative to the mission's pad (north is +z). The three missions share Type 41
	/// and the same opt values (0, 2, 1), so they are told apart by Id, as Write.cs does. There is no
	/// landing pad: the capture ends the mission. Capture: the Main Camera (12 m behind the copter)
	/// within minDistance (40 m) of the "Beacon" (6, 7) or of the goal on the hidden car (15) for
	/// 100 / speedAdd = 5 s (out of range, progress drains twice as fast in 6 and 7).
	/// </summary>
	public static GameObject Build(OneMission m)
	{
		GameObject root = MissionParts.Root(m);

		if (m.Id == 15)
			SpotlightFind(root.transform);
		else
			Chase(root.transform, m.Id == 7);
		return root;
	}

	/// <summary>
	/// Mission 6: the robber's car starts 150 m north and flees 510 m north-north-west at 16 m/s to
	/// "EscapePoint", where it stops; a police car (followAICar, 15 m/s, siren) trails it.
	/// Mission 7: the robber's car is 270 m north-east, creeping 3 m/s further north-east; the radar
	/// (RadarController + playerRadar) blips faster as the camera gets closer to it.
	/// The "Beacon" rides on the robber's car.
	/// </summary>
	static void Chase(Transform root, bool radar)
	{
		Vector3 start = radar ? new Vector3(180, 0, 200) : new Vector3(0, 0, 150);
		Vector3 escape = radar ? new Vector3(260, 0, 320) : new Vector3(-250, 0, 600);

		CarAIControlLighto robber = MissionParts.Vehicle(root, "RobberCar", start, escape, radar ? 3f : 16f, MissionParts.CarSize);
		robber.target = B.Obj("EscapePoint", root, escape).transform;
		MissionParts.Beacon(robber.transform, Vector3.zero, 20f);

		GameObject mission = B.Obj("Mission", root, Vector3.zero);
		ChaseMission main = mission.AddComponent<ChaseMission>();
		main.aicar = robber;
		main.bodyFix = robber.transform.Find("Body").GetComponent<Renderer>();
		main.minDistance = 40f;
		main.speedAdd = 20f;
		main.sirenDist = 100f;
		main.audioOk = B.Sound("AudioOk", mission.transform, 1f);

		if (radar)
		{
			// Nothing plays a siren in the radar find: a silent source under the mission.
			main.siren = B.Sound("Siren", mission.transform, 2f, true);

			// The radar display (the radar asset's controller and the game's playerRadar on one object).
			GameObject radarGo = B.Obj("Radar", root, Vector3.zero);
			RadarController controller = radarGo.AddComponent<RadarController>();
			controller.RadarRange = 400f;
			radarGo.AddComponent<Image>();
			playerRadar blips = radarGo.AddComponent<playerRadar>();
			blips.car = robber.transform;
			blips.sfx = B.Audio(radarGo, 0.1f);
			blips.blipsound = new AudioClip { name = "RadarBlip", length = 0.1f };
			blips.maxblip = 2f;
			blips.minblip = 0.1f;
		}
		else
		{
			// The police car on the robber's tail, siren on.
			CarAIControlLighto police = MissionParts.Vehicle(root, "PoliceCar", start + new Vector3(0, 0, -25), escape, 15f, MissionParts.CarSize);
			followAICar follow = police.gameObject.AddComponent<followAICar>();
			follow.targetAi = robber;
			follow.aicontrol = police;
			main.siren = B.Sound("Siren", police.transform, 2f, true);
		}

		CaptureUI(root, out main.targetUI, out main.distanceText, out main.capturingText, out main.capture);
	}

	/// <summary>
	/// Mission 15, at night: fly into the marker area (DockerBslow2, a 60 m zone 200 m north, with the
	/// "Beacon"); then the hijacked car shows 70 m to the north-east of it, and hovering near it
	/// (camera within 40 m of its goal) captures it. The searchlight is put on the Player.
	/// </summary>
	static void SpotlightFind(Transform root)
	{
		Vector3 marker = new Vector3(0, 0, 200);
		Vector3 car = marker + new Vector3(50, 0, 50);

		GameObject area = B.Obj("MarkerArea", root, marker);
		area.AddComponent<MeshRenderer>();
		B.Box(area, new Vector3(60, 30, 60), true).center = new Vector3(0, 15, 0);
		DockerBslow2 zone = area.AddComponent<DockerBslow2>();
		MissionParts.Beacon(area.transform, Vector3.zero, 20f);

		// The hidden car, shown by nextFind; its goal (the capture point) is shown with it.
		GameObject hidden = B.Obj("HijackedCar", root, car);
		hidden.transform.rotation = Quaternion.Euler(0, 35, 0);
		MeshRenderer body = B.Obj<MeshRenderer>("Body", hidden.transform, Vector3.zero);
		B.Box(hidden, MissionParts.CarSize).center = new Vector3(0, 0.75f, 0);
		GameObject goal = B.Obj("GoalCapture", hidden.transform, new Vector3(0, 1, 0));
		goal.SetActive(false);
		hidden.SetActive(false);

		GameObject mission = B.Obj("Mission", root, Vector3.zero);
		ChaseMission1 main = mission.AddComponent<ChaseMission1>();
		zone.myMission = main;
		main.placeFind = area.transform;
		main.bodyFix = area.GetComponent<Renderer>();
		main.targetobj = hidden;
		main.goalCapture = goal.transform;
		main.fix2 = body;
		main.minDistance = 40f;
		main.speedAdd = 20f;
		main.audioOk = B.Sound("AudioOk", mission.transform, 1f);
		main.fogColor = new Color(0.02f, 0.03f, 0.08f);
		main.fogDensity = 0.02f;
		main.ambientColor = new Color(0.08f, 0.08f, 0.15f);

		// The searchlight, moved onto the Player by ChaseMission1.Awake.
		Light spot = B.Obj<Light>("Spotlight", mission.transform, Vector3.zero);
		spot.intensity = 3f;
		main.spotlighto = spot.transform;

		CaptureUI(root, out main.targetUI, out main.distanceText, out main.capturingText, out main.capture);
	}

	/// <summary>The on-screen marker: captureTargeto on it, the distance readout and the "capturing" label under it.</summary>
	static void CaptureUI(Transform root, out GameObject targetUI, out Text distanceText, out GameObject capturingText, out captureTargeto capture)
	{
		GameObject canvas = B.Obj("ChaseCanvas", root, Vector3.zero);
		GameObject marker = B.Obj("TargetMarker", canvas.transform, Vector3.zero);
		marker.AddComponent<Image>();
		capture = marker.AddComponent<captureTargeto>();
		targetUI = marker;
		distanceText = B.UIText("DistanceText", marker.transform, "");
		capturingText = B.UIText("CapturingText", marker.transform, "CAPTURING").gameObject;
		capturingText.SetActive(false);
	}
}
