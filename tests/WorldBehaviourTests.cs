// The world behaviours, each placed in a scene as a designer would and held to its rule.
using System;
using UnityEngine;
using Xunit;

public class WorldBehaviourTests : GameTest
{
	static void Scene(Action build)
	{
		Engine.RegisterScene("World", build);
		Load("World");
	}

	static Rigidbody Body(string name, Vector3 pos, int layer = 0, bool kinematic = false)
	{
		var rb = Build.Obj<Rigidbody>(name, null, pos);
		Build.Box(rb.gameObject, Vector3.one, false, layer);
		rb.isKinematic = kinematic;
		return rb;
	}

	[Fact]
	public void PiecesPlacedInASceneDoTheirWorkWithoutFault()
	{
		var tint = new Material();
		Scene(() =>
		{
			var cam = Build.Obj<Camera>("Main Camera", null, new Vector3(0f, 10f, -20f));
			cam.tag = "MainCamera";
			cam.transform.rotation = Quaternion.Euler(20f, 30f, 0f);
			Build.Obj<BillBoard>("Sign");
			Build.Obj<BillboardLook>("Poster");
			var tree = Build.Obj<BillboardOne>("Tree");
			tree.theMesh = Build.Obj("Mesh", tree.transform);
			tree.theBB = Build.Obj("Sprite", tree.transform);
			var beacon = Build.Obj<Beacon>("Beacon");
			beacon.Speed = 20f;
			beacon.maxY = 100f;
			Build.Obj<BeaconRing>("Ring", beacon.transform, Vector3.up);
			GameObject sparks = Build.Obj<ParticleEmitter>("Sparks").gameObject;
			sparks.AddComponent<SparksEffect>();
			Build.Audio(sparks);
			var dump = Build.Obj<DumpSFX>("Dump", null, new Vector3(0f, 10f, 0f));
			dump.audi = Build.Audio(dump.gameObject);
			dump.sfx = new[] { dump.audi.clip };
			dump.distanceHeard = 40f;
			dump.maxVolume = 0.8f;
			Body("Falling", Vector3.zero).gameObject.AddComponent<AddGravity>().rigidbody.useGravity = false;
			Body("Crate", new Vector3(50f, 0f, 0f), 0, true).gameObject.AddComponent<BeginKine>();
			Body("Hull", new Vector3(50f, 0f, 0f), 8).useGravity = false;
			Build.Obj<ColorBox>("Room").mt = new[] { tint };
			Build.Obj<MeshRenderer>("Glass").material = new Material();
			GameObject.Find("Glass").AddComponent<SetRenderQueue>();
			var turn = Build.Obj<RotateYMenu>("Turntable");
			turn.Car1 = Build.Obj("Car1").transform;
			var look = Build.Obj<testcam>("TestCam");
			look.target = Build.Obj("Target", null, new Vector3(50f, 20f, 0f)).transform;
			look.smooth = 5f;
			Build.Obj<DestroyTime>("Smoke").timeDestroy = 0.5f;
		});
		Transform camera = Camera.main.transform, ring = GameObject.Find("Ring").transform;
		float ringY = ring.position.y;
		Assert.NotNull(GameObject.Find("Smoke"));
		Engine.Run(1f);

		Assert.Equal(camera.rotation, GameObject.Find("Sign").transform.rotation);
		Assert.True(Vector3.Distance(camera.forward, GameObject.Find("Poster").transform.forward) < 1e-3f);
		Assert.Equal(ringY - 20f + 100f, ring.position.y, 2);
		Assert.True(Vector3.Angle(GameObject.Find("TestCam").transform.forward, new Vector3(50f, 20f, 0f)) < 1f);
		Assert.Equal(30f * Time.time, GameObject.Find("Car1").transform.eulerAngles.y, 1);
		Assert.Equal(-8f * Time.time, GameObject.Find("Falling").rigidbody.velocity.y, 0);
		Assert.False(GameObject.Find("Crate").rigidbody.isKinematic);
		Assert.Equal(3000, GameObject.Find("Glass").renderer.material.renderQueue);
		Assert.Null(GameObject.Find("Smoke"));

		var tree = Find<BillboardOne>("Tree");
		tree.SetBB();
		Assert.True(tree.theBB.activeSelf && !tree.theMesh.activeSelf);
		tree.SetNO();
		Assert.False(tree.theBB.activeSelf || tree.theMesh.activeSelf);

		var sparks = Find<SparksEffect>("Sparks");
		sparks.ActiveSparks();
		Assert.True(sparks.particleEmitter.emit && sparks.audio.isPlaying);
		sparks.DesactiveSparks();
		Assert.False(sparks.particleEmitter.emit || sparks.audio.isPlaying);

		var dump = Find<DumpSFX>("Dump");
		dump.playSFX(camera, dump.transform);   // half the distance heard: half the maximum volume
		Assert.Equal(0.4f, dump.audi.volume, 3);

		ColorBox.SetColors(Color.red);
		Assert.Equal(Color.red, tint.GetColor("_TintColor"));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void RepousseLimitePushesThePlayerBackOnlyWhileItStaysInTheLimit()
	{
		Scene(() =>
		{
			Body("Player", Vector3.zero, 8).useGravity = false;
			var limit = Build.Obj<RepousseLimite>("BorderEast", null, new Vector3(5f, 0f, 0f));
			Build.Box(limit.gameObject, new Vector3(10f, 10f, 10f), true);
			limit.X = -1;
			limit.force = 40f;
		});
		Rigidbody player = GameObject.Find("Player").rigidbody;
		Engine.Run(0.25f);
		Assert.True(player.velocity.x < -5f);
		Engine.Run(1f);
		float outside = player.velocity.x;
		Engine.Run(1f);
		Assert.Equal(outside, player.velocity.x);
	}

	[Fact]
	public void FlipHelperRightsACarUpsideDownForOneAndAHalfSecondsInAMission()
	{
		Config.Step = Config.INMISSION;
		Scene(() => Build.Obj<FlipHelper>("Car", null, new Vector3(0f, 1f, 0f)));
		Transform car = GameObject.Find("Car").transform;
		Engine.Run(1f);
		car.rotation = Quaternion.Euler(0f, 90f, 180f);
		Engine.Run(1.4f);
		Assert.True(car.up.y < 0f);
		Engine.Run(0.2f);
		Assert.Equal(3f, car.position.y, 3);
		Assert.Equal(90f, car.eulerAngles.y, 2);
		Assert.True(car.up.y > 0.999f);

		Config.Step = (int)Config.STEP_NAME.PLAYER_WIN;
		car.rotation = Quaternion.Euler(0f, 0f, 180f);
		Engine.Run(2f);
		Assert.Equal(3f, car.position.y, 3);
	}

	[Fact]
	public void ToastShowsItsMessageForFourSeconds()
	{
		Scene(() =>
		{
			GameObject box = Build.Obj("Toast");
			Build.UIText("ToastText", box.transform);
			box.AddComponent<Toast>();
		});
		GameObject toast = Config.myToast.gameObject;
		Assert.False(toast.activeSelf);
		Config.myToast.showToast("Not enough Stars");
		Assert.Equal("Not enough Stars", toast.GetComponentInChildren<UnityEngine.UI.Text>().text);
		Engine.Run(3.9f);
		Assert.True(toast.activeSelf);
		Engine.Run(0.2f);
		Assert.False(toast.activeSelf);
	}

	[Fact]
	public void GyroManageSwitchesThePulsingLightsAndTheSiren()
	{
		Load("FreeFlight");
		var gyro = Find<GyroManage>("Player");
		Gyrophare[] lights = { gyro.gyro1, gyro.gyro2 };
		Assert.All(lights, g => Assert.False(g.enabled || g.red.enabled));
		Assert.True(gyro.SetGyro());
		Engine.Frame(1f / 60f);
		float red = gyro.gyro1.red.brightness;
		Engine.Frame(1f / 60f);
		Assert.NotEqual(red, gyro.gyro1.red.brightness);
		Assert.All(lights, g => Assert.True(g.enabled && g.red.enabled && g.white.enabled && g.blue.enabled));
		Assert.True(gyro.audioSiren.audio.isPlaying);
		Assert.False(gyro.SetGyro());
		Assert.All(lights, g => Assert.False(g.enabled || g.blue.enabled));
		Assert.False(gyro.audioSiren.audio.isPlaying);
	}

	[Fact]
	public void OmbreFadesTheShadowWithHeightAndSpinsTheDustWithTheRotor()
	{
		Load("FreeFlight");
		Transform player = GameObject.Find("Player").transform;
		Material shadow = GameObject.Find("OmbreRotate").renderer.material;
		var dust = Find<ParticleSystem>("DustHeli");
		GameObject parent = GameObject.Find("OmbreParent");
		var spray = Find<ParticleEmitter>("WatterPlane");
		Engine.Run(0.2f);
		float spinning = dust.emissionRate, ground = shadow.color.a;
		Engine.Run(2f);
		Assert.InRange(spinning, 1f, 20f);
		Assert.Equal(25f, dust.emissionRate);
		Assert.True(dust.enableEmission);

		player.position += Vector3.up * 10f;
		Engine.Run(0.1f);
		float low = shadow.color.a;
		player.position += Vector3.up * 20f;
		Engine.Run(0.1f);
		Assert.True(ground > low && low > 0.3f);
		Assert.Equal(0.3f, shadow.color.a, 3);
		Assert.False(dust.enableEmission || parent.activeSelf);   // over 20 m up no shadow, on land or on the lake
		player.position = new Vector3(0f, 30f, -1250f);
		Engine.Run(0.1f);
		Assert.False(parent.activeSelf || spray.emit);
	}

	[Fact]
	public void MusicManagerSavesTheTimeFadesOutAndResumesThere()
	{
		Scene(() => Build.Audio(Build.Obj<musicManager>("Music").gameObject, 120f, true));
		AudioSource music = GameObject.Find("Music").audio;
		musicManager.loadTimeMusicAndPlay();
		Engine.Run(2f);
		musicManager.saveTimeMusicAndStop();
		Assert.Equal(2f, PlayerPrefs.GetFloat("musicB"), 1);
		Engine.Run(0.5f);
		Assert.Equal(0.5f, music.volume, 1);
		Assert.True(music.isPlaying);
		Engine.Run(0.6f);
		Assert.False(music.isPlaying);

		musicManager.loadTimeMusicAndPlay();
		Assert.Equal(2f, music.time, 1);
		Engine.Run(0.5f);
		Assert.Equal(0.5f, music.volume, 1);
		Assert.Equal(2.5f, music.time, 1);
	}

	[Fact]
	public void MyUnitySingletonKeepsOneInstanceAcrossASceneLoad()
	{
		Scene(() => Build.Obj<MyUnitySingleton>("Admob"));
		MyUnitySingleton first = MyUnitySingleton.Instance;
		Load("World");
		Assert.Same(first, MyUnitySingleton.Instance);
		Assert.Same(first, Assert.Single(UnityEngine.Object.FindObjectsOfType<MyUnitySingleton>()));
	}

	[Fact]
	public void GarageAnalyticsRecordsThePromptForTheNextAwakeAndNumbersItsEvents()
	{
		GarageAnalytics.showedGarage = false;
		GarageAnalytics.stepAction = 0;
		GarageAnalytics.ShowMessage();
		GarageAnalytics.messageOk();
		GarageAnalytics.showedGarage = false;   // the next start of the game
		Scene(() => Build.Obj<GarageAnalytics>("GarageAnalytics"));
		Assert.True(GarageAnalytics.showedGarage);
		GarageAnalytics.JustExitGarage();
		GarageAnalytics.buyCarAfterMessage(0);
		GarageAnalytics.ChangeColorAfterMessage(1);
		GarageAnalytics.JustExitGarage();
		const string e = "GoogleAnalytics: Event: Action After Garage Message / ";
		Assert.Equal(new[]
		{
			e + "Showed Garage Message After 10 Minutes Gameplay /  / 0",
			e + "Select OK and going to garage /  / 0",
			e + "Player Just Exit the garage without any actions /  / 0",
			e + "Action Number Step1 /  Buy a new car for Stars Number 1 / 0",
			e + "Action Number Step2 /  Change Color Car Number 2 / 0",
		}, Engine.Output.FindAll(l => l.StartsWith("GoogleAnalytics: Event")));
	}
}
