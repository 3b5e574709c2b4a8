// Mission prefabs of type 39: the cow rescues (FlyingCowMission, missions 8 and 20) and the cargo drop (DockerBoat, mission 13).
using UnityEngine;
using B = global::Build;

public static class CargoMissions
{
	// The hook hangs this far below its rope end, which follows the Player's "PlayerLadder" (Aimant.FixedUpdate).
	const float HookDrop = 6f;

	public static GameObject Build(OneMission m)
	{
		// InitMissions gives the cargo drop (13) a second button and no 3-star score; the cow rescues have neither.
		return m.Id == 13 ? Cargo(m) : Cow(m);
	}

	/// <summary>
	/// Cow rescue (FlyingCowMission). Positions relative to the pad (north is +z). Flying into GrabZone
	/// around the cow slows the copter (step 2); entering CheckLadder, 12 m above the cow, hooks it: the
	/// copter is put at CheckLadder, the cow on the ground hides and CowCarried hangs under the hook.
	/// Flying the cow into CowDrop at the farm lands it and wins (stars: the two Star objects).
	/// EndMission is not used by this mission (FlyingCowMission wins from landCow); it stays off.
	/// </summary>
	static GameObject Cow(OneMission m)
	{
		// Mission 8: the cow in a field north of the pad. Mission 20: the cow on a 25 m high plateau to the north-west.
		bool plateau = m.Id == 20;
		Vector3 cow = plateau ? new Vector3(-150, 25, 200) : new Vector3(0, 0, 180);
		Vector3 farm = plateau ? new Vector3(100, 0, 80) : new Vector3(-120, 0, 60);
		Vector3 end = new Vector3(40, 0, 0);

		GameObject root = MissionParts.Root(m);
		Transform r = root.transform;

		GameObject mission = B.Obj("Mission", r, Vector3.zero);
		B.Audio(mission, 0.5f);		// star sound (getStar)
		FlyingCowMission main = mission.AddComponent<FlyingCowMission>();
		Transform mt = mission.transform;
		main.audioOk = B.Sound("AudioOk", mt, 1f);
		main.cowSFX = B.Audio(B.Obj("CowSFX", mt, cow), 1.5f);
		main.CameraFirstPos = MissionParts.Point("CameraFirstPos", mt, cow + new Vector3(20, 10, -25), cow);
		main.yPosEnd = 0f;		// the farm is on the ground

		if (plateau)
		{
			GameObject hill = B.Obj("Plateau", r, new Vector3(cow.x, cow.y * 0.5f, cow.z));
			hill.AddComponent<MeshRenderer>();
			B.Box(hill, new Vector3(40, cow.y, 40));
		}

		// The lost cow (art only) and the rope tied on it, hidden when it is hooked.
		GameObject cowGo = B.Obj("Cow", r, cow);
		cowGo.AddComponent<MeshRenderer>();
		main.Cow = cowGo;
		GameObject cowRope = B.Obj("CowRope", r, cow + new Vector3(0, 3, 0));
		cowRope.AddComponent<MeshRenderer>();
		main.cowRope = cowRope;

		// Slow zones (DockerBslow1, layer 8 only): 0 around the cow, 1 around the farm.
		main.slowModeGrab = SlowZone1("GrabZone", mt, cow + new Vector3(0, 15, 0), new Vector3(80, 40, 80), 0, main);
		main.slowModeDrop = SlowZone1("DropZone", mt, farm + new Vector3(0, 15, 0), new Vector3(70, 40, 70), 1, main);

		// The hooking point: only the copter's "Body" collider counts (LadderCheck1).
		GameObject check = B.Obj("CheckLadder", mt, cow + new Vector3(0, 12, 0));
		check.AddComponent<MeshRenderer>();
		B.Box(check, new Vector3(12, 8, 12), true);
		LadderCheck1 ladderCheck = check.AddComponent<LadderCheck1>();
		ladderCheck.myMission = main;
		GameObject arrows = B.Obj("Fleches", check.transform, Vector3.zero);
		arrows.AddComponent<MeshRenderer>();
		ladderCheck.Fleches = arrows.transform;
		main.CheckLadder = check;

		// Rope and hook under the copter, shown while the cow is carried; CowCarried (tag "cow") hangs at CowPos.
		Aimant hook = HookRig(r, out GameObject rope);
		main.myAimant = hook;
		main.aimant = hook.gameObject;
		main.rope = rope;
		Transform cowPos = B.Obj("CowPos", hook.transform, new Vector3(0, -2, 0)).transform;
		main.cowPos = cowPos;
		GameObject carried = B.Obj("CowCarried", cowPos, Vector3.zero);
		carried.tag = "cow";
		carried.AddComponent<MeshRenderer>();
		B.Box(carried, new Vector3(2, 2, 3), true);
		carried.SetActive(false);
		main.cowNm = carried.transform;
		hook.gameObject.SetActive(false);
		rope.SetActive(false);

		// The farm: the cow entering CowDrop is set down there (CowEnter -> landCow -> win).
		GameObject farmGo = B.Obj("Farm", r, farm);
		farmGo.AddComponent<MeshRenderer>();
		GameObject drop = B.Obj("CowDrop", r, farm + new Vector3(0, 8, 0));
		B.Box(drop, new Vector3(24, 16, 24), true);
		drop.AddComponent<CowEnter>().mission = main;

		// Beacon: on the cow, moved to the farm (Beacon2pos) once the cow is hooked.
		main.Beacon = MissionParts.Beacon(r, new Vector3(cow.x, 0, cow.z)).transform;
		main.Beacon2pos = MissionParts.Point("Beacon2pos", mt, farm, farm);

		// Stars (DockerBstar1): one on the way out, one on the way to the farm.
		MissionParts.Star<DockerBstar1>(mt, "Star1", (cow * 0.5f) + new Vector3(0, 14, 0)).myWaterLand = main;
		MissionParts.Star<DockerBstar1>(mt, "Star2", (cow + farm) * 0.5f + new Vector3(0, 14, 0)).myWaterLand = main;

		MissionParts.EndPad(r, end, false);
		return root;
	}

	/// <summary>
	/// Cargo drop (DockerBoat). Positions relative to the pad. A ship (hull 24 x 6 x 70 m, deck at 6 m) lies
	/// 185-255 m north on a patch of water, three containers (AllMagnet, layer 11, tag "Aimant") on its deck.
	/// The magnet hangs 6 m under the copter: touching a container attaches it; carrying it into DockerBend
	/// (the unloading platform 90 m west of the ship, a trigger 30 m high) counts it and releases it (the
	/// second button releases too). When all three are in, EndMission (40 m east of the start pad) blinks:
	/// landing on it wins, 3 stars when no container was turned over.
	/// </summary>
	static GameObject Cargo(OneMission m)
	{
		Vector3 ship = new Vector3(0, 0, 220);
		Vector3 platform = new Vector3(-90, 0, 170);
		Vector3 end = new Vector3(40, 0, 0);

		GameObject root = MissionParts.Root(m);
		Transform r = root.transform;

		GameObject mission = B.Obj("Mission", r, Vector3.zero);
		B.Audio(mission, 0.5f);		// star sound (getStar)
		DockerBoat main = mission.AddComponent<DockerBoat>();
		Transform mt = mission.transform;
		main.audioOk = B.Sound("AudioOk", mt, 1f);
		main.CameraFirstPos = MissionParts.Point("CameraFirstPos", mt, ship + new Vector3(35, 25, -50), ship + new Vector3(0, 7, 0));

		// The sea around the ship (water, layer 4, its top just above the ground) and the ship's hull.
		GameObject sea = B.Obj("Sea", r, ship + new Vector3(0, -0.95f, 0));
		B.Box(sea, new Vector3(120, 2, 160), false, 4);
		sea.AddComponent<MeshRenderer>();
		GameObject hull = B.Obj("DockerShip", r, ship + new Vector3(0, 3, 0));
		hull.AddComponent<MeshRenderer>();
		B.Box(hull, new Vector3(24, 6, 70));

		// The containers. No contact response in the host: their bodies are frozen (they stay where they
		// are set down), the FixedJoint the magnet adds carries them.
		GameObject all = B.Obj("AllMagnet", r, Vector3.zero);
		Vector3[] spots = { new Vector3(-6, 7.25f, 205), new Vector3(6, 7.25f, 220), new Vector3(-6, 7.25f, 235) };
		for (int i = 0; i < spots.Length; i++)
		{
			GameObject can = B.Obj("Container" + (i + 1), all.transform, spots[i]);
			can.layer = 11;
			can.tag = "Aimant";
			can.AddComponent<MeshRenderer>();
			B.Box(can, new Vector3(2.5f, 2.5f, 6f));
			Rigidbody body = can.AddComponent<Rigidbody>();
			body.mass = 80f;
			body.constraints = RigidbodyConstraints.FreezeAll;
			B.Audio(can, 0.5f);		// clang when it knocks something once carried
			CanMagnet cm = can.AddComponent<CanMagnet>();
			cm.canFlip = true;
			cm.colorActive = new Color(0.3f, 1f, 0.3f);
		}

		// The magnet under the copter (Aimant, layer 9), with its reach zone (layer 14) that tints the container below it.
		Aimant magnet = HookRig(r, out _);
		main.myAimant = magnet;
		GameObject reach = B.Obj("MagnetReach", magnet.transform, new Vector3(0, -2, 0));
		B.Box(reach, new Vector3(6, 6, 6), true, 14);

		// Slow zones (DockerBslow, layer 8 only): 0 over the ship starts the count, 1 over the platform.
		main.slowModeGrab = SlowZone("GrabZone", mt, ship + new Vector3(0, 20, 0), new Vector3(60, 40, 100), 0);
		main.slowModeDrop = SlowZone("DropZone", mt, platform + new Vector3(0, 20, 0), new Vector3(50, 40, 50), 1);

		// The unloading platform (solid, the copter may land on it) and the drop trigger over it (DockerBend).
		GameObject deck = B.Obj("UnloadPlatform", r, platform + new Vector3(0, 0.25f, 0));
		deck.AddComponent<MeshRenderer>();
		B.Box(deck, new Vector3(20, 0.5f, 20));
		GameObject bin = B.Obj("DockerBend", mt, platform + new Vector3(0, 15, 0));
		B.Box(bin, new Vector3(20, 30, 20), true);
		bin.AddComponent<DockerBend>();

		// One star (DockerBstar) on the way to the ship; the beacon marks the ship.
		MissionParts.Star<DockerBstar>(mt, "Star1", new Vector3(0, 14, 110));
		MissionParts.Beacon(r, ship);

		// The landing pad: off until the mission asks for it.
		MissionParts.EndPad(r, end, false);
		return root;
	}

	/// <summary>
	/// Rope end (FirstJoin, kinematic, placed at PlayerLadder by Aimant), its rope (art) and the hook/magnet
	/// 6 m below it on a FixedJoint: a non-trigger box on layer 9 that meets the containers.
	/// </summary>
	static Aimant HookRig(Transform root, out GameObject rope)
	{
		Vector3 at = new Vector3(0, 0.2f, 0.5f);
		GameObject rig = B.Obj("MagnetRig", root, Vector3.zero);
		GameObject first = B.Obj("FirstJoin", rig.transform, at);
		first.AddComponent<Rigidbody>().isKinematic = true;
		rope = B.Obj("Rope", first.transform, new Vector3(0, -HookDrop * 0.5f, 0));
		rope.AddComponent<MeshRenderer>();

		GameObject hook = B.Obj("Aimant", rig.transform, at + Vector3.down * HookDrop);
		hook.layer = 9;
		hook.AddComponent<MeshRenderer>();
		B.Box(hook, new Vector3(2, 1, 2));
		Rigidbody body = hook.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.mass = 20f;
		hook.AddComponent<FixedJoint>().connectedBody = first.GetComponent<Rigidbody>();
		B.Audio(hook, 0.4f);		// magnet on/off
		Aimant aimant = hook.AddComponent<Aimant>();
		aimant.firstJoin = first.transform;
		return aimant;
	}

	static GameObject SlowZone(string name, Transform mission, Vector3 local, Vector3 size, int id)
	{
		GameObject zone = B.Obj(name, mission, local);
		B.Box(zone, size, true);
		zone.AddComponent<DockerBslow>().ID = id;
		return zone;
	}

	static GameObject SlowZone1(string name, Transform mission, Vector3 local, Vector3 size, int id, FlyingCowMission main)
	{
		GameObject zone = B.Obj(name, mission, local);
		B.Box(zone, size, true);
		DockerBslow1 slow = zone.AddComponent<DockerBslow1>();
		slow.ID = id;
		slow.myMission = main;
		return zone;
	}
}
