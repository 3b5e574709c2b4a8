// The stand-in for the Unity player: builds a scene, then runs frames and feeds input from commands read on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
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
		if (cmd == "wait" && n == 1) Engine.Run(F(c[1]));
		else if (cmd == "key" && n == 1) { Engine.PressKey(c[1]); Frame(); }
		else if (cmd == "axis" && n == 2) Engine.SetAxis(c[1], F(c[2]));
		else if (cmd == "click" && n == 2) { Press(c[1], c[2]); Engine.PointerUp(); Frame(); }
		else if (cmd == "press" && n == 2) Press(c[1], c[2]);
		else if (cmd == "move" && n == 2) { Engine.PointerMove(F(c[1]), Screen.height - F(c[2])); Frame(); }
		else if (cmd == "release" && n == 0) { Engine.PointerUp(); Frame(); }
		else if (cmd == "tilt" && n == 3) Engine.SetAcceleration(new Vector3(F(c[1]), F(c[2]), F(c[3])));
		else if (cmd == "call" && (n == 2 || n == 3)) Call(c[1], c[2], n == 3 ? c[3] : null);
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

	// What a uGUI Button/Toggle/Slider does when used: set the control's value, select it, call its handler, then one frame.
	static void Call(string objectName, string method, string arg)
	{
		GameObject go = GameObject.Find(objectName);
		if (go == null) { Console.WriteLine("error: no active object named " + objectName); return; }
		if (arg != null)
		{
			Toggle toggle = go.GetComponent<Toggle>();
			Slider slider = go.GetComponent<Slider>();
			// A Toggle whose value changes calls its wired handler itself, as uGUI does.
			if (toggle != null && toggle.isOn != ParseBool(arg)) { toggle.isOn = ParseBool(arg); Frame(); return; }
			else if (slider != null) slider.value = F(arg);
		}
		EventSystem es = EventSystem.current;
		if (es != null) es.SetSelectedGameObject(go);

		MonoBehaviour target = null;
		MethodInfo m = null;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>().Concat(UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()))
			if ((m = Find(mb.GetType(), method, arg != null)) != null) { target = mb; break; }
		if (m == null) { Console.WriteLine("error: no active behaviour has a method " + method); return; }
		ParameterInfo[] ps = m.GetParameters();
		object[] values = null;
		if (ps.Length == 1)
		{
			if (arg == null) { Console.WriteLine("error: " + method + " takes a " + ps[0].ParameterType.Name); return; }
			values = new[] { Convert(arg, ps[0].ParameterType) };
		}
		try { m.Invoke(m.IsStatic ? null : target, values); }
		catch (TargetInvocationException e)
		{
			Engine.Output.Add(e.InnerException.GetType().Name + " in " + target.GetType().Name + "." + method + ": " + e.InnerException.Message);
		}
		Frame();
	}

	static MethodInfo Find(Type type, string name, bool hasArg)
	{
		const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			MethodInfo[] found = t.GetMethods(all).Where(x => x.Name == name && x.GetParameters().Length <= 1).ToArray();
			if (found.Length > 0)
				return found.FirstOrDefault(x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? found[0];
		}
		return null;
	}

	static bool ParseBool(string s) { return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase); }

	static object Convert(string s, Type t)
	{
		if (t == typeof(string)) return s;
		if (t == typeof(bool)) return ParseBool(s);
		if (t.IsEnum) return Enum.Parse(t, s, true);
		return System.Convert.ChangeType(s, t, Inv);
	}

	static void Show()
	{
		Console.WriteLine("== " + Engine.CurrentScene + "  step " + Config.Step + "  mission step " + Config.MissionStep);
		GameObject player = GameObject.Find("Player");
		HelicopterController heli = player != null ? player.GetComponent<HelicopterController>() : null;
		if (heli != null)
		{
			Vector3 p = player.transform.position;
			Console.WriteLine(string.Format(Inv, "player ({0:F1}, {1:F1}, {2:F1})  speed {3:F1} m/s {4:F0} km/h  ground {5:F1} m",
				p.x, p.y, p.z, heli.SpeedTotal, heli.SpeedTotal * 3.6f, heli.GroundDistance));
		}
		var texts = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && !string.IsNullOrEmpty(t.text)).Select(t => Flat(t.text));
		Print("texts: ", texts.ToList(), " | ");
		Print("toggles: ", UnityEngine.Object.FindObjectsOfType<Toggle>().Select(t => t.name + (t.isOn ? " on" : " off")).ToList(), ", ");
		Print("gui: ", GUI.FrameTexts.Select(Flat).ToList(), " | ");
		Print("panels: ", UnityEngine.Object.FindObjectsOfType<Transform>().Where(IsPanel).Select(t => t.name).ToList(), ", ");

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
