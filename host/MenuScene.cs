// The Menu scene as its Unity scene file holds it: consent screen, main menu panels (Menu), the menu model, ads and click sound.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using B = global::Build;

public static class MenuScene
{
	public static void Build()
	{
		var cam = B.Obj<Camera>("Main Camera", null, new Vector3(0f, 1.5f, -6f));
		cam.tag = "MainCamera";
		cam.gameObject.AddComponent<AudioListener>();

		// The three helicopters of the garage; RotateYMenu turns the chosen one, Menu finds them as "Player" and hides them off the main panel.
		GameObject player = B.Obj("Player");
		var turn = player.AddComponent<RotateYMenu>();
		turn.Car1 = MenuHeli("Heli1", player.transform);
		turn.Car2 = MenuHeli("Heli2", player.transform);
		turn.Car3 = MenuHeli("Heli3", player.transform);

		GUITexture adImage = B.GuiTex("IASAdImage");
		B.Audio(B.Obj("ClicButton"), 0.2f);
		GameObject admob = B.Obj("Admob");
		admob.AddComponent<AdmobController>();
		admob.AddComponent<MyUnitySingleton>();   // the ad object lives on into the other scenes
		B.Obj<EventSystem>("EventSystem");

		Transform canvas = B.Obj("Canvas").transform;

		// Consent screen (Personalisation): a splash until Start decides, then the question, unless it was answered.
		var consent = B.Obj<Personalisation>("ConsentScreen", canvas);
		GameObject splash = B.Obj("SplashScreen", consent.transform);
		B.UIText("SplashText", splash.transform, "Example Studio");
		GameObject person = B.Obj("PersonScreen", consent.transform);
		person.SetActive(false);
		B.UIText("ConsentText", person.transform, "We and our partners use data to show you personalised ads. You can choose under Manage options.");
		B.UIButton("ManageButton", person.transform, "Manage options", consent.manage);
		Toggle consentToggle = B.UIToggle("ConsentToggle", person.transform, "Personalised ads", true, consent.check);
		consentToggle.gameObject.SetActive(false);
		consent.thisScreen = consent.gameObject;
		consent.loading = splash;
		consent.personScreen = person;
		consent.toggle = consentToggle;
		consent.toggleTxtOk = B.UIText("ToggleTextOk", person.transform, "Personalised ads: yes").gameObject;
		consent.toggleTxtNo = B.UIText("ToggleTextNo", person.transform, "Personalised ads: no").gameObject;
		consent.btnOk = B.UIButton("AcceptButton", person.transform, "Accept and continue", consent.continueClick).gameObject;
		consent.btnNo = B.UIButton("ContinueButton", person.transform, "Continue", consent.continueClick).gameObject;

		// The menu (Menu), shown once the consent screen is passed; it plays the menu music.
		var menu = B.Obj<Menu>("MenuScreen", canvas);
		menu.gameObject.SetActive(false);
		consent.nextScreen = menu.gameObject;
		B.Audio(menu.gameObject, 120f, true);
		Transform m = menu.transform;
		menu.background = B.UIImage("Background", m);
		menu.background1 = B.BlankSprite("BackgroundMenu");
		menu.background2 = B.BlankSprite("BackgroundPanel");
		menu.background3 = B.BlankSprite("BackgroundLoading");
		menu.IASi6 = adImage.gameObject;

		menu.uiMenu = B.Obj("MenuPanel", m);
		Transform p = menu.uiMenu.transform;
		menu.StarNbLabel = B.UIText("StarsText", p);
		menu.KMtext = B.UIText("DistanceText", p);
		menu.Speedtext = B.UIText("MaxSpeedText", p);
		menu.Startext = B.UIText("BonusStarsText", p);
		B.UIButton("PlayButton", p, "PLAY", menu.onClickLoading);
		B.UIButton("GarageButton", p, "GARAGE", menu.onClickGarage);
		B.UIButton("OptionButton", p, "OPTIONS", menu.onClickOption);
		B.UIButton("AboutButton", p, "ABOUT", menu.onClickAbout);
		B.UIButton("FacebookButton", p, "Facebook", menu.onClickFB);
		B.UIButton("MoreGamesButton", p, "More games", menu.onClickPub);

		menu.uiOption = B.Panel("OptionPanel", m);
		menu.optSound = B.UIToggle("SoundToggle", menu.uiOption.transform, "Mute sound", false, menu.onClickOptionSound);
		menu.optLefthand = B.UIToggle("LefthandToggle", menu.uiOption.transform, "Left hand", false, menu.onClickOptionLefthand);
		B.UIButton("BackButton", menu.uiOption.transform, "Back", menu.onClickBack);

		menu.uiAbout = B.Panel("AboutPanel", m);
		B.UIText("AboutText", menu.uiAbout.transform, "Helicopter by Example Studio: fly over the map, land on the pads and complete the 20 missions.");
		B.UIButton("BackButton", menu.uiAbout.transform, "Back", menu.onClickBack);

		// Pub holds the cross-promotion box and the quit box; the quit box has a plain and a rate variant.
		menu.uiPub = B.Panel("PubPanel", m);
		menu.uiPubIas = B.Panel("PubIasBox", menu.uiPub.transform);
		B.UIText("PubText", menu.uiPubIas.transform, "More games from Example Studio");
		menu.uiPubQuit = B.Panel("QuitBox", menu.uiPub.transform);
		B.UIText("QuitText", menu.uiPubQuit.transform, "Do you really want to quit?");
		menu.uiPubQuitYN = B.Panel("QuitDialog", menu.uiPubQuit.transform);
		B.UIButton("YesButton", menu.uiPubQuitYN.transform, "Yes", menu.onClickQuitYes);
		B.UIButton("NoButton", menu.uiPubQuitYN.transform, "No", menu.onClickQuitNo);
		menu.uiPubQuitYNR = B.Panel("QuitRateDialog", menu.uiPubQuit.transform);
		B.UIButton("YesButton", menu.uiPubQuitYNR.transform, "Yes", menu.onClickQuitYes);
		B.UIButton("NoButton", menu.uiPubQuitYNR.transform, "No", menu.onClickQuitNo);
		B.UIButton("RateButton", menu.uiPubQuitYNR.transform, "Rate us 5 stars", menu.onClickQuitRate);

		menu.uiLoading = B.Panel("LoadingPanel", m);
		menu.BtLoading = B.UIButton("LoadingButton", menu.uiLoading.transform, null, null).gameObject;
		menu.Loading = B.UIText("LoadingText", menu.BtLoading.transform, "LOADING");
		menu.BtGo = B.UIButton("GoButton", menu.uiLoading.transform, "GO", menu.onClickPlay).gameObject;
		menu.BtGo.SetActive(false);

		menu.uiAds = B.Panel("AdsPanel", m);
		B.UIText("AdsText", menu.uiAds.transform, "Advertisement");
	}

	static Transform MenuHeli(string name, Transform parent)
	{
		GameObject heli = B.Obj(name, parent);
		heli.AddComponent<MeshRenderer>().material = new Material { name = name + "Body" };
		return heli.transform;
	}
}
