// Menu scene jobs, driven through Menu and Personalisation as the host builds them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	public MenuTests()
	{
		GarageAnalytics.personSkip = false;   // a session flag: a new process starts without it
		LocalNotification.Notifications.Clear();
		PlayerPrefs.SetString("person", "0");
	}

	// The next start of the game: statics read back from the kept prefs, the scene built again.
	static void Restart()
	{
		GarageAnalytics.personSkip = false;
		AudioListener.pause = false;
		Config.Load();
		Load("Menu");
	}

	static Menu Menu { get { return Find<Menu>("MenuScreen"); } }
	static bool Shown(string name) { return GameObject.Find(name) != null; }

	[Fact]
	public void MainMenuShowsSavedStatsPanelsLinksAndQuits()
	{
		PlayerPrefs.SetInt("stars", 12);
		PlayerPrefs.SetFloat("distancekm", 12.34f);
		PlayerPrefs.SetFloat("maxspeed", 20f);
		PlayerPrefs.SetInt("findstars", 4);
		Restart();
		Menu menu = Menu;
		Assert.Equal(": 12", menu.StarNbLabel.text);
		Assert.Equal("Total Distance : 12.3 km", menu.KMtext.text);
		Assert.Equal("Max Speed : 72 km/h", menu.Speedtext.text);
		Assert.Equal("Bonus stars found : 4 / 10", menu.Startext.text);

		menu.onClickOption();
		Assert.True(Shown("OptionPanel") && !Shown("MenuPanel"));
		menu.onClickBack();
		menu.onClickAbout();
		Assert.True(Shown("AboutPanel") && !Shown("MenuPanel"));
		menu.onClickBack();
		Assert.True(Shown("MenuPanel") && !Shown("AboutPanel"));

		menu.onClickFB();
		menu.onClickPub();
		Assert.Equal(new[] { "https://www.facebook.com/ExampleStudio", "https://play.google.com/store/apps/developer?id=Example+Studio" }, Engine.OpenedUrls);

		Engine.PressKey("Escape");
		Engine.Frame(1f / 60f);
		Assert.True(Shown("QuitBox") && !Shown("MenuPanel"));
		menu.onClickQuitNo();
		Assert.True(Shown("MenuPanel") && !Shown("QuitBox"));
		Engine.PressKey("Escape");
		Engine.Frame(1f / 60f);
		Assert.False(Engine.QuitRequested);
		menu.onClickQuitYes();
		Assert.True(Engine.QuitRequested);
	}

	[Theory]
	[InlineData(6, false)]
	[InlineData(7, true)]
	public void QuitScreenOffersRateOverSixMissionStarsUntilRated(int stars, bool rate)
	{
		PlayerPrefs.SetInt("mission_1", 3);
		PlayerPrefs.SetInt("mission_2", stars - 3);
		Restart();
		Engine.PressKey("Escape");
		Engine.Frame(1f / 60f);
		Assert.Equal(rate, Shown("QuitRateDialog"));
		Assert.Equal(!rate, Shown("QuitDialog"));
		if (!rate) return;

		Menu.onClickQuitRate();
		Assert.Equal(1, PlayerPrefs.GetInt("already_rate"));
		Assert.Equal("market://details?id=" + Config.BundleID, Engine.OpenedUrls.Single());
		Restart();
		Engine.PressKey("Escape");
		Engine.Frame(1f / 60f);
		Assert.True(Shown("QuitDialog") && !Shown("QuitRateDialog"));
	}

	[Fact]
	public void OptionsMuteAndLeftHandAreSavedAndAppliedAtNextStart()
	{
		Load("Menu");
		Menu.onClickOption();
		Find<Toggle>("SoundToggle").isOn = true;   // uGUI calls the wired handler
		Find<Toggle>("LefthandToggle").isOn = true;
		Assert.True(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("muteall"));
		Assert.Equal(1, PlayerPrefs.GetInt("lefthand"));

		Restart();
		Assert.True(Config.muteAll && Config.leftHand);
		Assert.True(AudioListener.pause);
		Assert.True(Menu.optSound.isOn && Menu.optLefthand.isOn);
		Load("FreeFlight");
		ManageGUI gui = Object.FindObjectOfType<ManageGUI>();
		Assert.True(gui.guiLeftPad.pixelInset.x > Screen.width / 2f, "left pad moves to the right side");
		Assert.True(gui.guiRightPad.pixelInset.x < Screen.width / 2f, "right pad moves to the left side");
	}

	[Theory]
	[InlineData(false, 3.8f)]
	[InlineData(true, 0.8f)]   // without ads Go waits only for the load
	public void PlayCyclesLoadingDotsThenGoOpensFreeFlight(bool noAds, float goAfter)
	{
		Load("Menu");
		Config.NOADS = noAds;
		Menu menu = Menu;
		menu.onClickLoading();
		Assert.True(Shown("LoadingPanel") && !Shown("MenuPanel"));
		if (!noAds)
		{
			var labels = new List<string> { menu.Loading.text };
			var changedAt = new List<int>();
			for (int f = 1; f <= 80; f++)
			{
				Engine.Frame(1f / 60f);
				if (menu.Loading.text != labels.Last()) { labels.Add(menu.Loading.text); changedAt.Add(f); }
			}
			Assert.Equal(new[] { "LOADING", "LOADING.", "LOADING..", "LOADING...", "LOADING..", "LOADING." }, labels);
			Assert.Equal(new[] { 26, 39, 52, 65, 78 }, changedAt);   // a step every 13 frames: just over 0.2 s
		}

		Engine.Run(goAfter - 0.05f - (noAds ? 0f : 80f / 60f));
		Assert.False(Shown("GoButton"));
		Engine.Run(0.1f);
		Assert.True(Shown("GoButton") && !Shown("LoadingButton"));
		Assert.Equal("Menu", Engine.CurrentScene);

		menu.onClickPlay();
		Engine.Run(0.1f);
		Assert.Equal("FreeFlight", Engine.CurrentScene);
	}

	[Fact]
	public void EscapeWhileLoadingAbortsBackToTheMenu()
	{
		Load("Menu");
		Menu.onClickLoading();
		Engine.Run(1f);
		Engine.PressKey("Escape");
		Engine.Run(5f);
		Assert.Equal("Menu", Engine.CurrentScene);
		Assert.Equal(new[] { "Menu", "Menu" }, Engine.LoadedScenes);
		Assert.True(Shown("MenuPanel"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ConsentIsRememberedOnlyWhenTicked(bool ticked)
	{
		PlayerPrefs.DeleteAll();
		Load("Menu");
		Assert.True(Shown("PersonScreen") && !Shown("MenuScreen"));
		var consent = Find<Personalisation>("ConsentScreen");
		consent.manage();
		Find<Toggle>("ConsentToggle").isOn = ticked;
		Engine.Frame(1f / 60f);
		Assert.Equal(ticked, Shown("AcceptButton"));
		Assert.Equal(!ticked, Shown("ContinueButton"));
		consent.continueClick();
		Assert.True(Shown("MenuPanel") && !Shown("ConsentScreen"));
		Assert.Equal(ticked ? "0" : "1", PlayerPrefs.GetString("person"));

		Restart();
		Assert.Equal(!ticked, Shown("PersonScreen"));
		Assert.Equal(ticked, Shown("MenuPanel"));
	}

	[Fact]
	public void FirstStartSchedulesRemindersOnceAndInterstitialsFollowPubHz()
	{
		Load("Menu");
		Assert.Equal(new[] { 1, 2, 3 }, LocalNotification.Notifications.Select(n => n.Id));
		Assert.Equal(new[] { 86400L, 604800L, 1209600L }, LocalNotification.Notifications.Select(n => n.DelaySeconds));
		AdmobController admob = Find<AdmobController>("Admob");
		Assert.Equal(1, admob.InterstitialsLoaded);

		// Each return to the menu counts one; counts 1, 4, 7... show the loaded interstitial behind the Ads panel.
		var shownAt = new List<int>();
		for (int visit = 1; visit <= 7; visit++)
		{
			int before = admob.InterstitialsShown;
			Load("Menu");
			if (admob.InterstitialsShown > before)
			{
				shownAt.Add(visit);
				Assert.True(Shown("AdsPanel") && !Shown("MenuPanel"));
				Engine.Run(1.6f);
				Assert.True(Shown("MenuPanel"));
			}
		}
		Assert.Equal(new[] { 1, 4, 7 }, shownAt);
		Assert.Same(admob, Object.FindObjectsOfType<AdmobController>().Single());

		LocalNotification.Notifications.Clear();
		Restart();
		Assert.Empty(LocalNotification.Notifications);
	}
}
