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

		GameObject root = MissionParts.Root(m);

		// The vehicle to follow (FollowCar.aiCar), with the beacon the HUD arrow points at.
		CarAIControlLighto ai = MissionParts.Vehicle(root.transform, copter ? "PoliceCopter" : "EscortedCar", start, finish, speed,
			copter ? new Vector3(3, 2.5f, 9) : MissionParts.CarSize);
		MissionParts.Beacon(ai.transform, Vector3.zero, 20f);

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
			CarAIControlLighto police = MissionParts.Vehicle(root.transform, "PoliceCar", new Vector3(0, 0, 8), finish, speed,
				MissionParts.CarSize);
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
		MissionParts.EndPad(root.transform, end, true);

		return root;
	}

	static Vector3 Direction(Vector3 from, Vector3 to)
	{
		Vector3 d = to - from;
		d.y = 0;
		return d.normalized;
	}
}
