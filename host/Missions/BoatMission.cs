// Mission prefab of the boat landing (type 36): mission 11, a moving boat whose deck carries the EndMission pad.
using UnityEngine;
using B = global::Build;

public static class BoatMission
{
	/// <summary>
	/// Positions relative to the pad (north is +z). A stretch of water (layer 4) lies 140-380 m north; the
	/// boat (hull 10 x 4 x 36 m, deck at 4 m) starts 260 m north, 150 m west, and sails east at 4 m/s
	/// (CarAIControlLighto) to BoatWaypoint, where it stops. EndMission, blinking from the start, is on
	/// the aft deck: landing in it ends the mission, graded by NavireMain on "Mission" (time, backwards).
	/// </summary>
	public static GameObject Build(OneMission m)
	{
		Vector3 start = new Vector3(-150, 0, 260);
		Vector3 stop = new Vector3(150, 0, 260);

		GameObject root = MissionParts.Root(m);
		Transform r = root.transform;

		NavireMain main = B.Obj("Mission", r, Vector3.zero).AddComponent<NavireMain>();

		GameObject sea = B.Obj("Sea", r, new Vector3(0, -0.95f, 260));
		B.Box(sea, new Vector3(400, 2, 240), false, 4);
		sea.AddComponent<MeshRenderer>();

		GameObject waypoint = B.Obj("BoatWaypoint", r, stop);

		// The boat: heading east; the hull is the ground the copter lands on.
		GameObject boat = B.Obj("Boat", r, start);
		boat.transform.rotation = Quaternion.LookRotation(stop - start);
		main.Boat = boat.transform;
		B.Audio(boat, 3f, true);		// engine
		CarAIControlLighto driver = boat.AddComponent<CarAIControlLighto>();
		driver.target = waypoint.transform;
		driver.speed = 4f;
		GameObject hull = B.Obj("Hull", boat.transform, new Vector3(0, 2, 0));
		hull.AddComponent<MeshRenderer>();
		B.Box(hull, new Vector3(10, 4, 36));
		B.Obj<MeshRenderer>("Bridge", boat.transform, new Vector3(0, 7, 10));

		// The landing pad on the aft deck: blinking, a trigger over the deck.
		MissionParts.EndPad(boat.transform, new Vector3(0, 4, -10), true, new Vector3(10, 6, 12));

		// The beacon rides on the boat.
		MissionParts.Beacon(boat.transform, Vector3.zero);
		return root;
	}
}
