// Garage scene jobs, driven through CamGarage as the host builds it.
using System;
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
	// The only purchase that pays: billing reports success back to the garage, as the real plug-in would.
	class PayingIap : Iap
	{
		public override void Launch(string sku) { UnityEngine.Object.FindObjectOfType<CamGarage>().retourPurchaseOK(sku); }
	}

	static CamGarage Garage { get { return Find<CamGarage>("Main Camera"); } }
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	static void Restart() { Config.Load(); Load("Garage"); }

	// Shows the next helicopter and lets its lock appear.
	static CamGarage Next()
	{
		CamGarage garage = Garage;
		garage.NextCar();
		Engine.Run(0.3f);
		return garage;
	}

	[Fact]
	public void BrowseShowsStatsAndLocksSavesTheFreeOneOrbitsAndLeaves()
	{
		Load("Garage");
		CamGarage garage = Garage;
		Assert.Equal("Scout", garage.carName.text);
		Assert.Equal(new[] { 55f, 50f, 70f }, new[] { garage.progressAcc.Value, garage.progressSpeed.Value, garage.progressHand.Value });
		Assert.Equal(1, PlayerPrefs.GetInt("car"));
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("color-g"));

		garage.NextCar();
		Engine.Run(0.1f);
		GameObject heli2 = garage.allCars[1];
		Assert.InRange(heli2.transform.localScale.x, 0.01f, 0.99f);   // growing in
		Assert.Equal(garage.pointOn, garage.allPoints[1].sprite);
		Assert.Equal(garage.pointOff, garage.allPoints[0].sprite);
		Assert.Equal("Ranger", garage.carName.text);
		Assert.Equal("or 30", garage.txtStarU.text);
		Assert.False(Shown("LockPanel"));
		Engine.Run(0.1f);
		Assert.True(Shown("LockPanel"));
		Assert.Equal(Vector3.one, heli2.transform.localScale);
		Assert.False(garage.allCars[0].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("car"));

		// Holding the pointer stops the camera's slow turn; moving it orbits the camera.
		Engine.PointerDown(400f, 400f);
		Engine.Frame(1f / 60f);
		Vector3 held = garage.transform.position;
		Engine.Frame(1f / 60f);
		Assert.Equal(held, garage.transform.position);
		Engine.PointerMove(600f, 400f);
		Engine.Frame(1f / 60f);
		Assert.True(Vector3.Distance(held, garage.transform.position) > 1f);
		Engine.PointerUp();
		Engine.Frame(1f / 60f);

		Engine.PressKey("Escape");
		Engine.Run(0.1f);
		Assert.Equal("Menu", Engine.CurrentScene);
		Load("Garage");
		Garage.clickPlay();
		Engine.Run(0.1f);
		Assert.Equal("FreeFlight", Engine.CurrentScene);
	}

	[Theory]
	[InlineData(29, false)]
	[InlineData(40, true)]
	public void StarUnlockTakesTheStarsOnlyWhenThereAreEnough(int stars, bool unlocks)
	{
		PlayerPrefs.SetInt("stars", stars);
		Restart();
		CamGarage garage = Next();
		garage.clickStarCar();
		Engine.Frame(1f / 60f);
		Assert.Equal(!unlocks, Shown("Toast"));
		if (!unlocks) Assert.Equal("Not enough Stars", Find<UnityEngine.UI.Text>("ToastText").text);
		Assert.Equal(unlocks ? stars - 30 : stars, Config.STARS);
		Assert.Equal(unlocks ? stars - 30 : stars, PlayerPrefs.GetInt("stars"));
		Assert.Equal(unlocks ? (stars - 30).ToString() : stars.ToString(), garage.txtStars.text);
		Assert.Equal(unlocks ? 2 : 1, PlayerPrefs.GetInt("car"));
		Assert.Equal(!unlocks, Shown("LockPanel"));
	}

	[Fact]
	public void PurchaseStaysLockedUnlessBillingPays()
	{
		Load("Garage");
		CamGarage garage = Next();
		garage.clickBuyCar();
		Engine.Run(0.3f);
		Assert.True(Shown("LockPanel"));
		Assert.False(PlayerPrefs.HasKey("iap-heli2"));
		Assert.Equal(1, PlayerPrefs.GetInt("car"));

		garage.myIap = GameObject.Find("Iap").AddComponent<PayingIap>();
		garage.clickBuyCar();
		Assert.Equal(1, PlayerPrefs.GetInt("iap-heli2"));
		Assert.Equal(2, PlayerPrefs.GetInt("car"));
		Assert.False(Shown("LockPanel"));

		Restart();
		Assert.Equal(1, Garage.currentCar);
		Engine.Run(0.3f);
		Assert.False(Shown("LockPanel"));
	}

	// The host's `call` does only what a control is wired to: the purchase callback is no control's handler.
	[Fact]
	public void HostCallCannotReachThePurchaseCallbackAndBuyStaysUnpaid()
	{
		Load("Garage");
		Assert.True(Program.Call("NextButton", "NextCar", null));
		Engine.Run(0.3f);
		Assert.False(Program.Call("PlayButton", "retourPurchaseOK", "heli2"));
		Assert.False(Program.Call("BuyButton", "retourPurchaseOK", "color"));
		Assert.True(Program.Call("BuyButton", "clickBuyCar", null));
		Engine.Run(0.3f);
		Assert.True(Shown("LockPanel"));
		Assert.False(PlayerPrefs.HasKey("iap-heli2") || PlayerPrefs.HasKey("iap-color"));
		Assert.Equal(1, PlayerPrefs.GetInt("car"));
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(4, true)]
	public void TimeLockCountsDownFromTheFirstLaunchThenUnlocks(int daysAgo, bool unlocked)
	{
		double now = (DateTime.UtcNow - new DateTime(2010, 1, 1)).TotalSeconds;
		PlayerPrefs.SetString("secfirstlaunch", (now - daysAgo * 86400 - 10.5).ToString());
		Restart();
		Next();
		CamGarage garage = Next();
		Assert.Equal("Thunder", garage.carName.text);
		Assert.Equal(!unlocked, Shown("LockTimePanel"));
		Assert.Equal(unlocked ? 3 : 1, PlayerPrefs.GetInt("car"));
		if (unlocked) return;
		Assert.Equal("47h 59m 49s", garage.txtTimeUnlock.text);
		Engine.Run(2f);
		Assert.Equal("47h 59m 47s", garage.txtTimeUnlock.text);
	}

	[Fact]
	public void PickedColourIsSavedAndReadBackAtNextStart()
	{
		Load("Garage");
		CamGarage garage = Garage;
		Material body = garage.allCars[0].GetComponent<CarInfo>().MainTexture;
		// Press the small wheel at the top right (it grows), drag across it, release.
		Engine.PointerDown(1190f, 630f);
		Engine.Frame(1f / 60f);
		Engine.PointerMove(1000f, 600f);
		Engine.Frame(1f / 60f);
		Engine.PointerUp();
		Engine.Frame(1f / 60f);
		Color picked = body.color;
		Assert.NotEqual(new Color(1f, 0.8f, 0f), picked);
		Assert.Equal(picked, new Color(PlayerPrefs.GetFloat("color-heli1-r"), PlayerPrefs.GetFloat("color-heli1-g"), PlayerPrefs.GetFloat("color-heli1-b")));
		Assert.Equal(picked, new Color(PlayerPrefs.GetFloat("color-r"), PlayerPrefs.GetFloat("color-g"), PlayerPrefs.GetFloat("color-b")));

		Restart();
		Assert.Equal(picked, Garage.allCars[0].GetComponent<CarInfo>().MainTexture.color);
		Assert.Equal(picked, Config.COLORCAR);
	}
}
