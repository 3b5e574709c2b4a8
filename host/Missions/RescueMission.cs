// Mission prefab of the ladder rescues (RescueHeli, type 34): mission 2 in the tempest (TempestSimple) and mission 16.
using UnityEngine;

public static class RescueMission
{
	/// <summary>
	/// Positions are relative to the mission's pad (north is +z). The person waits on the ground;
	/// flying into the wide SlowMode zone around them limits the speed and shows the ladder
	/// checkpoint, 12 m up and 4 m north of them; entering it holds the copter there, the ladder
	/// comes down, the person walks under it and climbs. Then the copter flies back and lands on
	/// EndMission, 40 m west of the start pad.
	/// </summary>
	public static GameObject Build(OneMission m)
	{
		// Where the person waits: 150 m north (mission 2), 150 m north-east (mission 16).
		Vector3 man = m.Id == 2 ? new Vector3(0, 0, 150) : new Vector3(120, 0, 150);
		Vector3 end = new Vector3(-40, 0, 0);
		Vector3 way = (man + end) * 0.5f;	// half way back

		GameObject root = MissionParts.Root(m);

		GameObject mission = global::Build.Obj("Mission", root.transform, Vector3.zero);
		global::Build.Audio(mission, 0.5f);		// star sound (RescueHeli.getStar)
		RescueHeli main = mission.AddComponent<RescueHeli>();

		// Camera spots of the intro and of the climb.
		main.CameraFirstPos = Point("CameraFirstPos", mission.transform, man + new Vector3(14, 6, -14), man);
		main.CameraClimbLadder = Point("CameraClimbLadder", mission.transform, man + new Vector3(14, 8, -6), man + new Vector3(0, 6, 4));

		// The person: ManBrain reads RescueHeli on its parent, so it hangs from "Mission".
		// It faces north, toward the spot under the ladder checkpoint.
		GameObject person = global::Build.Obj("Man", mission.transform, man);
		person.AddComponent<Animator>();
		global::Build.Audio(person, 1f);		// calls for help
		ManBrain brain = person.AddComponent<ManBrain>();
		brain.MAXSPEED = 1f;
		brain.MAXTURN = 120f;
		GameObject body = global::Build.Obj("Body", person.transform, Vector3.zero);
		body.AddComponent<SkinnedMeshRenderer>();
		brain.HidePerso = body;
		brain.audioDeath = global::Build.Sound("DeathSound", person.transform, 1f);
		// A copter touching them hurts them: trigger the size of a person, removed when they walk to the ladder.
		global::Build.Box(person, new Vector3(1, 2, 1), true).center = new Vector3(0, 1, 0);
		main.myMan = brain;

		// Entering it (layer 8) slows the copter and shows the ladder checkpoint.
		GameObject slow = global::Build.Obj("SlowMode", mission.transform, man + new Vector3(0, 15, -10));
		global::Build.Box(slow, new Vector3(80, 40, 80), true);
		slow.AddComponent<SlowMode>();

		// Ladder checkpoint (LadderCheck reads RescueHeli on its parent): the copter is held at its
		// position and heading (north) while the person climbs. Only the copter's "Body" collider counts.
		GameObject check = global::Build.Obj("CheckLadder", mission.transform, man + new Vector3(0, 12, 4));
		check.AddComponent<MeshRenderer>();
		global::Build.Box(check, new Vector3(12, 8, 12), true);
		LadderCheck ladderCheck = check.AddComponent<LadderCheck>();
		GameObject arrows = global::Build.Obj("Fleches", check.transform, Vector3.zero);
		arrows.AddComponent<MeshRenderer>();
		ladderCheck.Fleches = arrows.transform;
		main.CheckLadder = check;

		// The winch: rungs (LadderRigged) hang below the Player's "PlayerLadder".
		GameObject ladder = global::Build.Obj("Ladder", root.transform, Vector3.zero);
		global::Build.Audio(ladder, 1f, true);
		Ladder winch = ladder.AddComponent<Ladder>();
		winch.LadderRigged = Engine.BuildAsset(BuildRung);
		winch.treuilDebut = new AudioClip { name = "treuil-debut", length = 1f };
		winch.treuilFin = new AudioClip { name = "treuil-fin", length = 1f };
		main.myLadder = winch;

		// Beacon: at the person first, then at the landing pad.
		main.Beacon = MissionParts.Beacon(root.transform, man).transform;
		main.Beacon1pos = Point("Beacon1pos", mission.transform, man, man);
		main.Beacon2pos = Point("Beacon2pos", mission.transform, end, end);
		main.Beacon2bpos = Point("Beacon2bpos", mission.transform, end, end);

		// Stars (RescueHeliStar reads RescueHeli on its parent): one on the way out, one on the way back.
		MissionParts.Star<RescueHeliStar>(mission.transform, "Star1", new Vector3(0, 12, 75) + new Vector3(man.x * 0.5f, 0, 0));
		main.Star2 = MissionParts.Star<RescueHeliStar>(mission.transform, "Star2", way + new Vector3(0, 10, 0)).gameObject;

		// The landing pad: off until the person is aboard.
		MissionParts.EndPad(root.transform, end, false);

		if (m.Id == 2)
		{
			// The storm of mission 2: gusts push the copter while it flies, not while the person climbs.
			GameObject storm = global::Build.Obj("Tempest", root.transform, Vector3.zero);
			TempestSimple tempest = storm.AddComponent<TempestSimple>();
			tempest.myMission = main;
			tempest.skyTempest = new Material();
			tempest.findMission = false;
		}
		return root;
	}

	/// <summary>One rung of the rope ladder: kinematic at the winch, hinged to the next one.</summary>
	static GameObject BuildRung()
	{
		GameObject rung = global::Build.Obj("LadderRigged");
		rung.AddComponent<MeshRenderer>();
		Rigidbody body = rung.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.mass = 2f;
		rung.AddComponent<HingeJoint>();
		return rung;
	}

	static Transform Point(string name, Transform parent, Vector3 local, Vector3 lookAt)
	{
		GameObject go = global::Build.Obj(name, parent, local);
		Vector3 dir = lookAt - local;
		dir.y = 0;
		if (dir.sqrMagnitude > 0.01f) go.transform.rotation = Quaternion.LookRotation(dir);
		return go.transform;
	}
}
