// Mission prefab of the checkpoint courses (CheckMain, types 33 and 5): mission 1 (tutorial), 4 and 19.
using UnityEngine;

public static class CheckpointMission
{
	struct Gate
	{
		public Vector3 pos;
		public bool alongX;		// the course crosses it flying along x (else along z)
		public Gate(float x, float y, float z, bool alongX) { pos = new Vector3(x, y, z); this.alongX = alongX; }
	}

	static readonly Color gateOn = new Color(0.1f, 0.9f, 0.1f);
	static readonly Color gateOff = new Color(0.8f, 0.8f, 0.8f);

	/// <summary>
	/// Positions are relative to the mission's pad (north is +z). The start pad stays clear: the
	/// landing pad is at least 40 m from it, so that landing there after the win does not start the
	/// mission again.
	/// </summary>
	public static GameObject Build(OneMission m)
	{
		Gate[] gates;
		Vector3[] stars;
		Vector3 end;
		float opening;
		bool rings = m.Type == 5;	// timed course: touching a ring is a penalty (opt1 = 0)

		if (m.Type == 33)
		{
			// Tutorial: big checkpoints, two stars on the way, landing pad west of the start.
			gates = new[] { new Gate(0, 10, 60, false), new Gate(0, 14, 140, false), new Gate(-60, 14, 140, true) };
			stars = new[] { new Vector3(0, 12, 100), new Vector3(-60, 12, 90) };
			end = new Vector3(-60, 0, 40);
			opening = 14f;
		}
		else if (m.Id == 19)
		{
			// Flight examination: narrower rings, climbing to 30 m and down again, a loop to the east.
			gates = new[] {
				new Gate(0, 10, 50, false), new Gate(0, 20, 110, false), new Gate(40, 30, 160, true),
				new Gate(90, 25, 100, false), new Gate(90, 15, 60, false), new Gate(40, 10, 10, true) };
			stars = new Vector3[0];
			end = new Vector3(-40, 0, 10);
			opening = 8f;
		}
		else
		{
			// Checkpoint course: a loop to the west and back south.
			gates = new[] {
				new Gate(0, 10, 60, false), new Gate(0, 14, 120, false), new Gate(-50, 16, 160, true),
				new Gate(-80, 12, 110, false), new Gate(-80, 10, 60, false) };
			stars = new Vector3[0];
			end = new Vector3(-80, 0, 10);
			opening = 10f;
		}

		GameObject root = MissionParts.Root(m);

		// The mission main, found by name "Mission"; checkpoint sound on it, star sound on a child.
		GameObject mission = global::Build.Obj("Mission", root.transform, Vector3.zero);
		global::Build.Audio(mission, 0.5f);
		CheckMain main = mission.AddComponent<CheckMain>();
		main.audioStar = global::Build.Sound("AudioStar", mission.transform, 0.5f);

		GameObject course = global::Build.Obj("Checkpoints", root.transform, Vector3.zero);
		CheckWarn previous = null;
		for (int i = 0; i < gates.Length; i++)
		{
			CheckWarn gate = BuildGate(course.transform, "Check" + (i + 1), gates[i], opening, rings);
			if (previous == null) main.firstCheck = gate;
			else previous.nextCheck = gate;
			previous = gate;
		}

		// Stars: CheckStar reads CheckMain on its parent, so they hang from "Mission".
		for (int i = 0; i < stars.Length; i++)
			MissionParts.Star<CheckStar>(mission.transform, "Star" + (i + 1), stars[i]);

		// The landing pad: off until the course is done.
		MissionParts.EndPad(root.transform, end, false);
		return root;
	}

	/// <summary>
	/// A checkpoint: CheckWarn with its renderer and a trigger filling the opening, the ring
	/// ("torusgrand") and, on timed courses, the ring's four sides as ConeTouched triggers. A side is
	/// 4 m deep, reaching 1 m out of the gate's 2 m trigger on each face (more than the 0.6 m a copter
	/// at full speed moves in a fixed step), so it is touched before the gate counts and switches it off.
	/// </summary>
	static CheckWarn BuildGate(Transform parent, string name, Gate g, float opening, bool rings)
	{
		GameObject go = global::Build.Obj(name, parent, g.pos);
		go.AddComponent<MeshRenderer>();
		float depth = rings ? 2f : opening;
		global::Build.Box(go, g.alongX ? new Vector3(depth, opening, opening) : new Vector3(opening, opening, depth), true);
		CheckWarn warn = go.AddComponent<CheckWarn>();
		warn.color1 = gateOn;
		warn.color2 = gateOff;

		global::Build.Obj("torusgrand", go.transform, Vector3.zero).AddComponent<MeshRenderer>();

		if (rings)
		{
			float bar = 1.5f, half = opening * 0.5f + bar * 0.5f, span = opening + 2 * bar;
			// across: the horizontal axis of the ring's plane
			Vector3 across = g.alongX ? Vector3.forward : Vector3.right;
			Vector3 deep = (g.alongX ? Vector3.right : Vector3.forward) * 4f;
			Side(go.transform, "RingTop", Vector3.up * half, across * span + Vector3.up * bar + deep);
			Side(go.transform, "RingBottom", Vector3.down * half, across * span + Vector3.up * bar + deep);
			Side(go.transform, "RingLeft", -across * half, across * bar + Vector3.up * opening + deep);
			Side(go.transform, "RingRight", across * half, across * bar + Vector3.up * opening + deep);
		}
		return warn;
	}

	static void Side(Transform ring, string name, Vector3 local, Vector3 size)
	{
		GameObject side = global::Build.Obj(name, ring, local);
		global::Build.Box(side, size, true);
		side.AddComponent<ConeTouched>();
	}
}
