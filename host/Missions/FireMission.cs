// Mission prefab of the fire fighting (CanadairMain, type 35): mission 5 (forest fire) and 14 (car accident).
using UnityEngine;
using B = global::Build;

public static class FireMission
{
	const float Rope = 8f;	// the bucket hangs this far below the Player's PlayerLadder

	/// <summary>
	/// Positions are relative to the mission's pad (north is +z). The bucket hangs on a rope from the
	/// Player's "PlayerLadder" (Bucket moves the rope's top joint there every physics step); it fills
	/// while it is in the lake (layer 4, a box whose top is the ground level, 10 m deep): hover lower
	/// than about 9 m over the lake, then climb out (Bucket only counts leaving the water while the
	/// bucket rises). Over a fire, the second button (Brake) empties the bucket: each fire's trigger
	/// column (40 m high) counts the bucket (layer 14) as above the fire. When all are out, land on
	/// EndMission, 60 m east of the start pad (armed by CanadairMain).
	/// Mission 5: three fires in a wood 240 m north, the lake 190 m north-west.
	/// Mission 14: a burning car wreck by a road, two fires, 200 m north-east; the lake to the north-west.
	/// </summary>
	public static GameObject Build(OneMission m)
	{
		bool accident = m.Id == 14;
		Vector3[] fires = accident
			? new[] { new Vector3(115, 0, 160), new Vector3(128, 0, 166) }
			: new[] { new Vector3(-20, 0, 230), new Vector3(15, 0, 250), new Vector3(45, 0, 225) };
		Vector3 lake = accident ? new Vector3(-100, 0, 150) : new Vector3(-150, 0, 120);
		Vector3[] stars = accident
			? new[] { new Vector3(-50, 8, 75), new Vector3(10, 18, 160) }
			: new[] { new Vector3(-75, 8, 60), new Vector3(-65, 18, 190) };
		Vector3 end = new Vector3(60, 0, 0);
		Vector3 fireCentre = Vector3.zero;
		foreach (Vector3 f in fires) fireCentre += f / fires.Length;

		GameObject root = MissionParts.Root(m);

		// The mission main, found by name "Mission"; its AudioSource is the star and fire-out sound.
		GameObject mission = B.Obj("Mission", root.transform, Vector3.zero);
		B.Audio(mission, 0.5f);
		CanadairMain main = mission.AddComponent<CanadairMain>();
		main.isCarAccident = accident;
		main.audioOk = B.Sound("AudioOk", mission.transform, 1f);
		main.audioWaterfall = B.Sound("AudioWaterfall", mission.transform, 3f, true);
		main.JaugeWater = Tex("JaugeWater");
		main.JaugeFill = Tex("JaugeFill");
		main.CameraFirstPos = MissionParts.Point("CameraFirstPos", mission.transform, fireCentre + new Vector3(50, 30, -70), fires[0]);

		// The fires (CanadairFire reads CanadairMain on its parent's parent), found through "AllFire".
		GameObject allFire = B.Obj("AllFire", mission.transform, Vector3.zero);
		for (int i = 0; i < fires.Length; i++)
		{
			GameObject fire = B.Obj("Fire" + (i + 1), allFire.transform, fires[i]);
			B.Box(fire, new Vector3(16, 40, 16), true).center = new Vector3(0, 20, 0);
			CanadairFire burn = fire.AddComponent<CanadairFire>();
			burn.effect1 = B.Obj<ParticleEmitter>("Flames", fire.transform, new Vector3(0, 1, 0));
			burn.effect2 = B.Obj<ParticleEmitter>("Smoke", fire.transform, new Vector3(0, 6, 0));
			// The burning part, hidden when the fire is out.
			B.Obj<MeshRenderer>("ColFire", fire.transform, Vector3.zero);
		}

		// Scenery (art only): trees around the forest fires, the wreck on its road.
		if (accident)
		{
			B.Obj<MeshRenderer>("CarWreck", root.transform, fires[0] + new Vector3(6, 0, 3));
			B.Obj<MeshRenderer>("Road", root.transform, new Vector3(120, 0, 100));
		}
		else
		{
			for (int i = 0; i < 6; i++)
				B.Obj<MeshRenderer>("Tree" + (i + 1), root.transform, fireCentre + new Vector3(-40 + i * 16, 0, (i % 2) * 30 - 15));
		}

		// The lake: solid water on layer 4, top at ground level (the copter's ground ray lands on it), 10 m deep.
		GameObject water = B.Obj("Lake", root.transform, lake + new Vector3(0, -5, 0));
		B.Box(water, new Vector3(90, 10, 90), false, 4);
		water.AddComponent<MeshRenderer>();

		// Stars (CanadairStar reads CanadairMain on its parent): on the way to the lake, and between lake and fire.
		for (int i = 0; i < stars.Length; i++)
			MissionParts.Star<CanadairStar>(mission.transform, "Star" + (i + 1), stars[i]);

		// The bucket rig, laid out under the copter at its spawn (pad + 0.9 m up; PlayerLadder 0.9 m
		// below and 0.5 m ahead of the copter's origin). The top joint is kinematic, moved by Bucket;
		// the bucket follows it on a fixed joint, Rope metres below.
		Vector3 ladder = new Vector3(0, 0, 0.5f);
		GameObject join = B.Obj("BucketJoin", root.transform, ladder + Vector3.up * 0.2f);
		Rigidbody joinBody = join.AddComponent<Rigidbody>();
		joinBody.isKinematic = true;
		joinBody.useGravity = false;
		B.Obj<MeshRenderer>("Rope", join.transform, Vector3.down * (Rope * 0.5f));

		GameObject bucket = B.Obj("Bucket", root.transform, ladder + Vector3.up * 0.2f + Vector3.down * Rope);
		bucket.layer = 14;
		bucket.AddComponent<MeshRenderer>();
		B.Box(bucket, new Vector3(2, 2, 2), true);
		bucket.AddComponent<Rigidbody>();
		bucket.AddComponent<FixedJoint>().connectedBody = joinBody;
		Bucket bucketScript = bucket.AddComponent<Bucket>();
		bucketScript.firstJoin = join.transform;
		main.myBucket = bucketScript;
		ParticleEmitter fall = B.Obj<ParticleEmitter>("WaterFall", bucket.transform, Vector3.down);
		fall.emit = false;
		main.WaterFall = fall;

		// The beacon over the fires (hidden during the intro and once all are out).
		main.myBeacon = MissionParts.Beacon(root.transform, fireCentre, 20f);

		// The landing pad: EndMission blinking once the fires are out (CanadairMain arms it).
		MissionParts.EndPad(root.transform, end, false);

		return root;
	}

	static Texture2D Tex(string name)
	{
		Texture2D t = B.Blank();
		t.name = name;
		return t;
	}
}
