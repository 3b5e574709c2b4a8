// The Garage scene as its Unity scene file holds it: the orbiting camera (CamGarage), three helicopters with their CarInfo, locks, stats, colour picker, toast.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using B = global::Build;

public static class GarageScene
{
	public static void Build()
	{
		// The garage room; its ColorBox shares its tint material.
		GameObject room = B.Obj("GarageRoom");
		Material roomMat = room.AddComponent<MeshRenderer>().material = new Material { name = "GarageRoom" };
		room.AddComponent<ColorBox>().mt = new[] { roomMat };

		// Three helicopters on the turntable: one free, one for 30 stars or a purchase, one after 3 days from the first launch.
		GameObject heli1 = Heli("Heli1", "heli1", "Scout", 55, 50, 70, new Color(1f, 0.8f, 0f), true);
		GameObject heli2 = Heli("Heli2", "heli2", "Ranger", 75, 70, 60, new Color(0.8f, 0.1f, 0.1f), true);
		heli2.GetComponent<CarInfo>().StarToUnlock = 30;
		GameObject heli3 = Heli("Heli3", "heli3", "Thunder", 90, 95, 80, new Color(0.2f, 0.3f, 0.8f), false);
		heli3.GetComponent<CarInfo>().TimeToUnlock = true;
		heli3.GetComponent<CarInfo>().TimeToUnlockDay = 3;

		var cam = B.Obj<Camera>("Main Camera");
		cam.tag = "MainCamera";
		cam.gameObject.AddComponent<AudioListener>();
		B.Audio(cam.gameObject, 120f, true);   // the garage music
		var garage = cam.gameObject.AddComponent<CamGarage>();
		garage.allCars = new System.Collections.Generic.List<GameObject> { heli1, heli2, heli3 };

		B.Audio(B.Obj("ClicButton"), 0.2f);
		B.Obj<EventSystem>("EventSystem");
		garage.myIap = B.Obj<Iap>("Iap");
		B.Obj<GarageAnalytics>("GarageAnalytics");

		// Colour picker: a colour wheel in the top-right corner, and the padlock drawn over it while colours are not bought.
		garage.txtColorPick = ColorWheel(281);
		garage.guiColorPick = B.GuiTex("ColorPick");
		garage.guiColorPick.texture = garage.txtColorPick;
		garage.guiColorPickLock = B.GuiTex("ColorPickLock");

		Transform canvas = B.Obj("Canvas").transform;
		garage.txtStars = B.UIText("StarsText", canvas);
		garage.carName = B.UIText("CarNameText", canvas);
		Transform stats = B.Obj("StatsPanel", canvas).transform;
		garage.progressAcc = Bar("Acceleration", stats);
		garage.progressSpeed = Bar("Speed", stats);
		garage.progressHand = Bar("Handling", stats);
		garage.pointOn = B.BlankSprite("PointOn");
		garage.pointOff = B.BlankSprite("PointOff");
		garage.allPoints = new System.Collections.Generic.List<Image> { B.UIImage("Point1", canvas), B.UIImage("Point2", canvas), B.UIImage("Point3", canvas) };
		B.UIButton("PreviousButton", canvas, "<", garage.PreviousCar);
		B.UIButton("NextButton", canvas, ">", garage.NextCar);
		B.UIButton("BackButton", canvas, "Back", garage.clickBack);
		B.UIButton("PlayButton", canvas, "PLAY", garage.clickPlay);

		garage.gameobjectLock = Panel("LockPanel", canvas, "Locked");
		B.UIButton("BuyButton", garage.gameobjectLock.transform, "Buy", garage.clickBuyCar);
		garage.txtStarU = B.UIText("StarPriceText", B.UIButton("StarButton", garage.gameobjectLock.transform, null, garage.clickStarCar).transform);
		garage.gameobjectLockTime = Panel("LockTimePanel", canvas, "Unlocked in");
		garage.txtTimeUnlock = B.UIText("TimeUnlockText", garage.gameobjectLockTime.transform);
		garage.gameobjectLockDate = Panel("LockDatePanel", canvas, "Available in the next update");
		B.UIButton("UpdateButton", garage.gameobjectLockDate.transform, "Update", garage.clickUpdateGame);
		garage.gameobjectLockColor = Panel("LockColorPanel", canvas, "Colours are locked");

		// Toast starts active: its Awake registers it in Config.myToast and hides it.
		GameObject toast = B.Obj("Toast", canvas);
		toast.AddComponent<Image>();
		B.UIText("ToastText", toast.transform);
		toast.AddComponent<Toast>();
	}

	static GameObject Heli(string name, string id, string title, float acc, float speed, float hand, Color color, bool canColor)
	{
		GameObject go = B.Obj(name);
		var info = go.AddComponent<CarInfo>();
		info.ID = id;
		info.Name = title;
		info.Acc100 = acc;
		info.Speed100 = speed;
		info.Hand100 = hand;
		info.defaultColor = color;
		info.canColor = canColor;
		info.MainTexture = go.AddComponent<MeshRenderer>().material = new Material { name = name + "Body", color = color };
		return go;
	}

	static ProgressBar.ProgressBarBehaviour Bar(string label, Transform parent)
	{
		B.UIText(label + "Label", parent, label);
		return B.Obj<ProgressBar.ProgressBarBehaviour>(label + "Bar", parent);
	}

	static GameObject Panel(string name, Transform parent, string text)
	{
		GameObject go = B.Panel(name, parent);
		B.UIText(name.Replace("Panel", "Text"), go.transform, text);
		return go;
	}

	// A hue/saturation wheel of size x size pixels (CamGarage reads it at 0..280); outside the disc is white.
	static Texture2D ColorWheel(int size)
	{
		var t = new Texture2D(size, size) { name = "ColorPick" };
		float half = (size - 1) / 2f;
		for (int x = 0; x < size; x++)
			for (int y = 0; y < size; y++)
			{
				float dx = (x - half) / half, dy = (y - half) / half;
				float s = Mathf.Sqrt(dx * dx + dy * dy);
				float h = (Mathf.Atan2(dy, dx) / (2f * Mathf.PI) + 1f) % 1f;
				t.SetPixel(x, y, s > 1f ? Color.white : Hsv(h, s));
			}
		t.Apply();
		return t;
	}

	static Color Hsv(float h, float s)
	{
		float k(float n) { float v = (n + h * 6f) % 6f; return 1f - s * Mathf.Clamp01(Mathf.Min(v, 4f - v)); }
		return new Color(k(5f), k(3f), k(1f));
	}
}
