// Mission prefab of the escorts (FollowCar, type 8): mission 3 (president), 12 (VIP) and 18 (police copter).
using UnityEngine;
using B = global::Build;

public static class EscortMission
{
	/// <summary>
	/// Positions are relative to the mission's pad (north is +z). The vehicle to follow waits 20 m
	/// north of the copter and drives (CarAIControlLighto, toward "FinishTarget") about 340 m to the
	/// north-east, where the finish trigger (FinishEscort) stops it and completes the escort. The
	/// copter must stay within FollowCar.DistanceFailed (in FollowCar's unit: metres / 1.5) of it
	/// on the ground plane. Then it lands on EndMission, 150 m south-east of the finish: farther from
	/// the whole route than the fail distance, since FollowCar leaves that pad live from the start
	/// (landing there before the escort ends would otherwise win it).
	/// Missions 3 and 12: a car with a police car behind it (followAICar); mission 18: a police
	/// copter flying 25 m up, faster.
	/// </summary>
	public static GameObject Build(OneMission m)
	{
		bool copter = m.Id == 18;
		float height = copter ? 25f : 0f;
		float speed = m.Id == 3 ? 10f : m.Id == 12 ? 12f : 14f;
		Vector3 start = new Vector3(0, height, 20);
		Vector3 finish = new Vector3(250, height, 250);
		Vector3 end = new Vector3(356, 0, 144);

		Vector3 pad = MissionLayout.Pad(m.Id);
		GameObject root = B.Obj("M" + m.Id + "-prefab");
		root.transform.position = pad;

		// The vehicle to follow (FollowCar.aiCar), with the beacon the HUD arrow points at.
		CarAIControlLighto ai = Vehicle(root.transform, copter ? "PoliceCopter" : "EscortedCar", start, finish, speed,
			copter ? new Vector3(3, 2.5f, 9) : new Vector3(2, 1.5f, 4.5f));
		Beacon(ai.transform);

		// Where it drives to: a point just past the finish trigger's centre.
		Transform target = B.Obj("FinishTarget", root.transform, finish).transform;
		ai.target = target;

		// The finish: any collider entering it (the vehicle's kinematic body) ends the escort.
		GameObject finishGo = B.Obj("FinishEscort", root.transform, finish - Direction(start, finish) * 10f);
		B.Box(finishGo, new Vector3(16, 16, 16), true).center = new Vector3(0, copter ? 0 : 8, 0);
		finishGo.AddComponent<MeshRenderer>();
		FinishEscort finishEscort = finishGo.AddComponent<FinishEscort>();
		finishEscort.aicar = ai;

		// The police car that trails the escorted car (missions 3 and 12).
		if (!copter)
		{
			CarAIControlLighto police = Vehicle(root.transform, "PoliceCar", new Vector3(0, 0, 8), finish, speed,
				new Vector3(2, 1.5f, 4.5f));
			followAICar follow = police.gameObject.AddComponent<followAICar>();
			follow.targetAi = ai;
			follow.aicontrol = police;
		}

		// The mission main, found by name "Mission".
		GameObject mission = B.Obj("Mission", root.transform, Vector3.zero);
		FollowCar main = mission.AddComponent<FollowCar>();
		main.aiCar = ai.transform;
		main.stopCheck = finishGo;
		main.waitBegin = 2f;
		// Lost 15 beyond the last graded distance (opt2, the red HUD threshold, or star2).
		main.DistanceFailed = Mathf.Max(m.opt2, m.star2) + 15f;
		finishEscort.mission = main;

		// The landing pad: live from the start (FollowCar never arms or disarms its Clignote).
		GameObject endGo = B.Obj("EndMission", root.transform, end);
		endGo.AddComponent<MeshRenderer>();
		B.Box(endGo, new Vector3(14, 6, 14), true).center = new Vector3(0, 3, 0);
		Clignote blink = endGo.AddComponent<Clignote>();
		blink.colorWarn = new Color(1f, 0.55f, 0f);
		blink.isWarning = true;
		endGo.AddComponent<EndMission>();

		return root;
	}

	static Vector3 Direction(Vector3 from, Vector3 to)
	{
		Vector3 d = to - from;
		d.y = 0;
		return d.normalized;
	}

	/// <summary>A vehicle: the AI driver, a body renderer and a solid box on a kinematic body (triggers need a Rigidbody on one side).</summary>
	static CarAIControlLighto Vehicle(Transform parent, string name, Vector3 local, Vector3 facing, float speed, Vector3 size)
	{
		GameObject go = B.Obj(name, parent, local);
		go.transform.rotation = Quaternion.LookRotation(Direction(local, facing));
		B.Box(go, size).center = new Vector3(0, size.y * 0.5f, 0);
		Rigidbody rb = go.AddComponent<Rigidbody>();
		rb.isKinematic = true;
		rb.useGravity = false;
		B.Obj<MeshRenderer>("Body", go.transform, Vector3.zero);
		CarAIControlLighto ai = go.AddComponent<CarAIControlLighto>();
		ai.speed = speed;
		return ai;
	}

	static void Beacon(Transform parent)
	{
		GameObject beacon = B.Obj("Beacon", parent, Vector3.zero);
		Beacon rings = beacon.AddComponent<Beacon>();
		rings.Speed = 20f;
		rings.minY = 0f;
		rings.maxY = 100f;
		for (int i = 0; i < 4; i++)
		{
			GameObject ring = B.Obj("BeaconRing" + (i + 1), beacon.transform, new Vector3(0, i * 25f, 0));
			ring.AddComponent<MeshRenderer>();
			ring.AddComponent<BeaconRing>();
		}
	}
}
