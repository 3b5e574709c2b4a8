// Mission prefab of the hijacked tank (NoEscapeRocket, type 40): missions 10 and 17, rockets against a tank on layer 23.
using UnityEngine;
using UnityEngine.UI;
using B = global::Build;

public static class TankMission
{
	/// <summary>
	/// Positions relative to the pad (north is +z). The tank (layer 23, solid box 4 x 3 x 7 m) starts about
	/// 150 m from the pad and drives (CarAIControlLighto) to EscapePoint, where it stops. The second button
	/// (Brake key) fires a rocket from RocketLauncher, carried under the copter's nose; within 120 m of the
	/// camera the rockets home on the tank's TargetPoint. Each hit takes 50-94 health: two hits destroy it
	/// and win, stars from the time taken. EndMission stays off (NoEscapeRocket wins by itself).
	/// </summary>
	public static GameObject Build(OneMission m)
	{
		// Mission 10 drives west, at 8 m/s; mission 17 (tighter times) south-east, at 12 m/s.
		bool fast = m.Id == 17;
		Vector3 start = fast ? new Vector3(80, 0, 160) : new Vector3(-60, 0, 150);
		Vector3 escape = fast ? new Vector3(480, 0, -250) : new Vector3(-560, 0, 350);
		Vector3 end = new Vector3(40, 0, 0);

		GameObject root = MissionParts.Root(m);
		Transform r = root.transform;

		GameObject mission = B.Obj("Mission", r, Vector3.zero);
		B.Audio(mission, 2f);		// music of isOUT
		NoEscapeRocket main = mission.AddComponent<NoEscapeRocket>();
		main.audioOk = B.Sound("AudioOk", mission.transform, 1f);
		main.autoRocketDist = 120f;		// camera to tank distance under which rockets lock on

		// Where the tank runs to.
		GameObject escapeGo = B.Obj("EscapePoint", r, escape);

		// The tank: body on layer 23 (Rocket damages what it touches there), driven to EscapePoint.
		GameObject tank = B.Obj("Tank", r, start);
		tank.layer = 23;
		tank.transform.rotation = Quaternion.LookRotation(escape - start);
		B.Box(tank, new Vector3(4, 3, 7)).center = new Vector3(0, 1.5f, 0);
		main.bodyFix = tank.AddComponent<MeshRenderer>();
		B.Audio(tank, 2f, true);		// engine
		CarAIControlLighto driver = tank.AddComponent<CarAIControlLighto>();
		driver.target = escapeGo.transform;
		driver.speed = fast ? 12f : 8f;
		main.aicar = driver;
		B.Obj<MeshRenderer>("Turret", tank.transform, new Vector3(0, 3.3f, 0));
		main.target = B.Obj("TargetPoint", tank.transform, new Vector3(0, 1.5f, 0)).transform;
		GameObject fire = B.Obj("DestroyFire", tank.transform, new Vector3(0, 3f, 0));
		fire.AddComponent<ParticleSystem>();
		B.Audio(fire, 3f, true);
		fire.SetActive(false);
		main.DestroyFire = fire;

		// The beacon rides on the tank: NoEscapeRocket measures the distance to it, Write points the radar at it.
		MissionParts.Beacon(tank.transform, Vector3.zero);

		// The targeting HUD.
		GameObject hud = B.Obj("TargetCanvas", r, Vector3.zero);
		GameObject targetUI = B.Obj("TargetUI", hud.transform);
		targetUI.AddComponent<Image>();
		targetUI.AddComponent<Outline>();
		main.targetUI = targetUI;
		main.distanceText = B.UIText("TargetDistance", hud.transform);
		main.crossHair = B.UIImage("CrossHair", hud.transform).gameObject;
		main.capture = B.Obj<captureTargeto>("TargetCapture", hud.transform);
		main.sprite1 = B.BlankSprite("TargetFar");
		main.sprite2 = B.BlankSprite("TargetLocked");

		// The rocket launcher: carried by the Player (WeaponSystem fires from it), it fires copies of the Rocket prefab.
		GameObject launcher = B.Obj("RocketLauncher", r, Vector3.zero);
		WeaponSystem weapons = launcher.AddComponent<WeaponSystem>();
		weapons.rocketPrefab = Engine.BuildAsset(BuildRocket);
		main.myRockets = weapons;

		MissionParts.EndPad(r, end, false);
		return root;
	}

	/// <summary>The rocket: a trigger (it passes the copter that fires it), no gravity, homing fast enough to turn onto the tank.</summary>
	static GameObject BuildRocket()
	{
		GameObject rocket = B.Obj("Rocket");
		rocket.tag = "Rocket";
		rocket.AddComponent<MeshRenderer>();
		B.Box(rocket, new Vector3(0.4f, 0.4f, 1.5f), true);
		Rigidbody body = rocket.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.mass = 5f;
		B.Audio(rocket, 1f);
		Rocket script = rocket.AddComponent<Rocket>();
		script.VitesseChercheuseX = 1.5f;
		script.VitesseChercheuseY = 1.5f;
		script.rocketExplosion = Engine.BuildAsset(() => B.Effect("RocketExplosion", 1.5f)).transform;
		return rocket;
	}
}

