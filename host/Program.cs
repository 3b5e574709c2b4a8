// The stand-in for the Unity player: builds a scene, then runs frames and feeds input from commands read on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	const float FrameTime = 1f / 60f;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	static int shownOutput, shownUrls, shownScenes;
	static bool shownQuit;

	public static int Main(string[] args)
	{
		string scene = "Menu";
		bool android = false;
		foreach (string a in args)
		{
			if (a == "--android") android = true;
			else if (a == "Menu" || a == "Garage" || a == "FreeFlight") scene = a;
			else { Console.Error.WriteLine("usage: Host [Menu|Garage|FreeFlight] [--android] < commands"); return 2; }
		}
		// Screen and settings first: Config reads both when it is first touched.
		Engine.SetScreen(1280, 720, 160);
		if (android) Engine.Platform = RuntimePlatform.Android;
		PlayerPrefs.UseFile("heli.prefs");
		Scenes.Register();
		Engine.LoadScene(scene);
		Frame();

		bool echo = Console.IsInputRedirected;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			if (echo) Console.WriteLine("> " + line);
			try { Run(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Console.WriteLine("error: " + line + ": " + e.Message); }
		}
		PlayerPrefs.Save();
		return 0;
	}

	static void Frame() { Engine.Frame(FrameTime); }
	static float F(string s) { return float.Parse(s, Inv); }

	static void Run(string[] c)
	{
		string cmd = c[0].ToLowerInvariant();
		int n = c.Length - 1;
		if (cmd == "wait" && (n == 1 || n == 2)) Engine.Run(F(c[1]), n == 2 ? F(c[2]) : 60f);
		else if (cmd == "key" && n == 1) { Engine.PressKey(c[1]); Frame(); }
		else if (cmd == "axis" && n == 2) Engine.SetAxis(c[1], F(c[2]));
		else if (cmd == "click" && n == 2) { Press(c[1], c[2]); Engine.PointerUp(); Frame(); }
		else if (cmd == "press" && n == 2) Press(c[1], c[2]);
		else if (cmd == "move" && n == 2) { Engine.PointerMove(F(c[1]), Screen.height - F(c[2])); Frame(); }
		else if (cmd == "release" && n == 0) { Engine.PointerUp(); Frame(); }
		else if (cmd == "tilt" && n == 3) Engine.SetAcceleration(new Vector3(F(c[1]), F(c[2]), F(c[3])));
		else if (cmd == "call" && (n == 2 || n == 3)) Call(c[1], c[2], n == 3 ? c[3] : null);
		else if (cmd == "pause" && n == 1) { Engine.PauseApplication(ParseBool(c[1])); Frame(); }
		else if (cmd == "show" && n == 0) Show();
		else Console.WriteLine("error: unknown command or wrong arguments: " + string.Join(" ", c));
	}

	// A pointer down lands on no uGUI control (the host does not hit-test them), so, as in Unity, it clears the UI selection.
	static void Press(string x, string y)
	{
		EventSystem es = EventSystem.current;
		if (es != null) es.SetSelectedGameObject(null);
		Engine.PointerDown(F(x), Screen.height - F(y));
		Frame();
	}

	// What using a uGUI control does: a Button is pressed, a Toggle set to ARG (flipped without one), a Slider set to ARG;
	// the control calls the handlers the scene wired it to. METHOD must be one of them. False on an error.
	public static bool Call(string objectName, string method, string arg)
	{
		GameObject go = GameObject.Find(objectName);
		Selectable control = go != null ? go.GetComponent<Selectable>() : null;
		UnityEventBase wiring = null;
		if (control is Button b) wiring = b.onClick;
		else if (control is Toggle t) wiring = t.onValueChanged;
		else if (control is Slider s) wiring = s.onValueChanged;
		string error = null;
		if (wiring == null) error = "no active control named " + objectName;
		else if (!control.enabled) error = objectName + " is disabled";
		else if (!Enumerable.Range(0, wiring.GetPersistentEventCount()).Any(i => wiring.GetPersistentMethodName(i) == method))
			error = objectName + " is not wired to " + method;
		else if (control is Slider && arg == null) error = objectName + " needs a value";
		if (error != null) { Console.WriteLine("error: " + error); return false; }

		EventSystem es = EventSystem.current;
		if (es != null) es.SetSelectedGameObject(go);
		try
		{
			if (control is Button button) button.onClick.Invoke();
			else if (control is Toggle toggle) toggle.isOn = arg == null ? !toggle.isOn : ParseBool(arg);
			else ((Slider)control).value = F(arg);
		}
		catch (Exception e) { Engine.Output.Add(e.GetType().Name + " in " + method + ": " + e.Message); }   // logged, as Unity does
		Frame();
		return true;
	}

	static bool ParseBool(string s) { return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase); }

	static void Show()
	{
		Console.WriteLine("== " + Engine.CurrentScene + "  step " + Config.Step + "  mission step " + Config.MissionStep
			+ (Config.LOW_FPS ? "  low fps" : "") + (Config.VERY_LOW_FPS ? "  very low fps" : ""));
		GameObject player = GameObject.Find("Player");
		HelicopterController heli = player != null ? player.GetComponent<HelicopterController>() : null;
		if (heli != null)
		{
			Vector3 p = player.transform.position;
			Console.WriteLine(string.Format(Inv, "player ({0:F1}, {1:F1}, {2:F1})  speed {3:F1} m/s {4:F0} km/h  ground {5:F1} m",
				p.x, p.y, p.z, heli.SpeedTotal, heli.SpeedTotal * Config.SpeedAdjust, heli.GroundDistance));
		}
		var texts = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && !string.IsNullOrEmpty(t.text)).Select(t => Flat(t.text));
		Print("texts: ", texts.ToList(), " | ");
		Print("toggles: ", UnityEngine.Object.FindObjectsOfType<Toggle>().Select(t => t.name + (t.isOn ? " on" : " off")).ToList(), ", ");
		Print("gui: ", GUI.FrameTexts.Select(Flat).ToList(), " | ");
		Print("panels: ", UnityEngine.Object.FindObjectsOfType<Transform>().Where(IsPanel).Select(t => t.name).ToList(), ", ");
		Print("drawn: ", GUI.FrameDrawn.Select(d => string.Format(Inv, "{0} {1:F0},{2:F0} {3:F0}x{4:F0}",
			d.Key.name, d.Value.x, d.Value.y, d.Value.width, d.Value.height)).ToList(), " | ");
		Print("images: ", UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.enabled && i.sprite != null)
			.Select(i => i.name + " " + i.sprite.name).ToList(), ", ");
		GameObject cam = GameObject.Find("Main Camera");
		if (cam != null)
		{
			Vector3 c = cam.transform.position, r = cam.transform.eulerAngles;
			Console.WriteLine(string.Format(Inv, "camera ({0:F1}, {1:F1}, {2:F1})  rotation ({3:F0}, {4:F0}, {5:F0})", c.x, c.y, c.z, r.x, r.y, r.z));
		}

		if (Engine.Output.Count < shownOutput) shownOutput = 0;
		string last = null; int repeat = 0;
		for (int i = shownOutput; i <= Engine.Output.Count; i++)
		{
			string s = i < Engine.Output.Count ? Engine.Output[i] : null;
			if (s != null && s == last) { repeat++; continue; }
			if (last != null) Console.WriteLine("log: " + last + (repeat > 1 ? "  (x" + repeat + ")" : ""));
			last = s; repeat = 1;
		}
		shownOutput = Engine.Output.Count;
		for (; shownUrls < Engine.OpenedUrls.Count; shownUrls++) Console.WriteLine("opened: " + Engine.OpenedUrls[shownUrls]);
		for (; shownScenes < Engine.LoadedScenes.Count; shownScenes++) Console.WriteLine("loaded: " + Engine.LoadedScenes[shownScenes]);
		if (Engine.QuitRequested && !shownQuit) { shownQuit = true; Console.WriteLine("quit requested"); }
	}

	static void Print(string label, List<string> items, string separator)
	{
		if (items.Count > 0) Console.WriteLine(label + string.Join(separator, items));
	}

	static string Flat(string s) { return s.Replace("\r", "").Replace("\n", " / "); }

	// A panel: a UI container named like one (under a Canvas, or an Image/GUITexture), or a container directly under a Canvas.
	// Script holders named "...Box" outside the UI (PauseBox, SkyBox) are left out.
	static bool IsPanel(Transform t)
	{
		string n = t.name;
		bool ui = t.GetComponent<Image>() != null || t.GetComponent<GUITexture>() != null;
		for (Transform a = t.parent; a != null && !ui; a = a.parent) ui = a.name == "Canvas";
		if (ui && (n.EndsWith("Panel") || n.EndsWith("Box") || n.EndsWith("Screen") || n.EndsWith("Dialog"))) return true;
		return t.parent != null && t.parent.name == "Canvas" && t.childCount > 0
			&& t.GetComponent<Selectable>() == null && t.GetComponent<Text>() == null;
	}
}
