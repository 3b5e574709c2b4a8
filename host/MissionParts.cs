// Pieces the mission prefabs share: the root at the pad, the landing pad, the beacon, stars, look-at spots, AI cars.
using UnityEngine;

public static class MissionParts
{
	/// <summary>Box of a car (AI cars, the hidden car of mission 15).</summary>
	public static readonly Vector3 CarSize = new Vector3(2, 1.5f, 4.5f);

	/// <summary>The prefab's root "M&lt;ID&gt;-prefab", at the mission's pad: the rest is placed relative to it.</summary>
	public static GameObject Root(OneMission m)
	{
		GameObject root = Build.Obj("M" + m.Id + "-prefab");
		root.transform.position = MissionLayout.Pad(m.Id);
		return root;
	}

	/// <summary>The landing pad: EndMission with its Clignote (blinking when warning), a trigger the copter lands in.</summary>
	public static void EndPad(Transform parent, Vector3 local, bool warning, Vector3? size = null)
	{
		GameObject end = Build.Obj("EndMission", parent, local);
		end.AddComponent<MeshRenderer>();
		Build.Box(end, size ?? new Vector3(14, 6, 14), true).center = new Vector3(0, 3, 0);
		Clignote blink = end.AddComponent<Clignote>();
		blink.colorWarn = new Color(1f, 0.55f, 0f);
		blink.isWarning = warning;
		end.AddComponent<EndMission>();
	}

	/// <summary>The "Beacon" and its four BeaconRings, 25 m apart; speed, when given, replaces Beacon's own.</summary>
	public static GameObject Beacon(Transform parent, Vector3 local, float? speed = null)
	{
		GameObject beacon = Build.Obj("Beacon", parent, local);
		Beacon rings = beacon.AddComponent<Beacon>();
		if (speed.HasValue) rings.Speed = speed.Value;
		rings.minY = 0f;
		rings.maxY = 100f;
		for (int i = 0; i < 4; i++)
		{
			GameObject ring = Build.Obj("BeaconRing" + (i + 1), beacon.transform, new Vector3(0, i * 25f, 0));
			ring.AddComponent<MeshRenderer>();
			ring.AddComponent<BeaconRing>();
		}
		return beacon;
	}

	/// <summary>A star: renderer, a 6 m trigger and the mission's star script (most read the main on their parent).</summary>
	public static T Star<T>(Transform mission, string name, Vector3 local) where T : Component
	{
		GameObject star = Build.Obj(name, mission, local);
		star.AddComponent<MeshRenderer>();
		Build.Box(star, new Vector3(6, 6, 6), true);
		return star.AddComponent<T>();
	}

	/// <summary>A spot (camera or beacon position) turned toward lookAt.</summary>
	public static Transform Point(string name, Transform parent, Vector3 local, Vector3 lookAt)
	{
		GameObject go = Build.Obj(name, parent, local);
		Vector3 dir = lookAt - local;
		if (dir.sqrMagnitude > 0.01f) go.transform.rotation = Quaternion.LookRotation(dir);
		return go.transform;
	}

	/// <summary>An AI vehicle facing level toward facing: the driver, a body renderer ("Body") and a solid box on a kinematic body (triggers need a Rigidbody on one side).</summary>
	public static CarAIControlLighto Vehicle(Transform parent, string name, Vector3 local, Vector3 facing, float speed, Vector3 size)
	{
		GameObject go = Build.Obj(name, parent, local);
		Vector3 dir = facing - local;
		dir.y = 0;
		go.transform.rotation = Quaternion.LookRotation(dir.normalized);
		Build.Box(go, size).center = new Vector3(0, size.y * 0.5f, 0);
		Rigidbody rb = go.AddComponent<Rigidbody>();
		rb.isKinematic = true;
		rb.useGravity = false;
		Build.Obj<MeshRenderer>("Body", go.transform, Vector3.zero);
		CarAIControlLighto ai = go.AddComponent<CarAIControlLighto>();
		ai.speed = speed;
		return ai;
	}
}
