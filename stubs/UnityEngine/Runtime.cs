// Stand-in for the Unity engine: Time, Input, Screen, Application, PlayerPrefs, Resources, Debug and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape = 1 }
	public enum RuntimePlatform { LinuxPlayer, Android }
	public enum ThreadPriority { Low }
	public enum SendMessageOptions { DontRequireReceiver = 1 }
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> keysDown = new HashSet<string>();
		static readonly HashSet<string> keysThisFrame = new HashSet<string>();
		internal static Vector3 mousePositionValue, accelerationValue;
		static Vector3 lastTouchPosition;
		static bool held, downNext, upNext, downNow, upNow;

		internal static void Clear()
		{
			axes.Clear(); keysDown.Clear(); keysThisFrame.Clear();
			mousePositionValue = accelerationValue = Vector3.zero;
			held = downNext = upNext = downNow = upNow = false;
		}
		internal static void PointerDown(Vector3 p) { mousePositionValue = p; held = true; downNext = true; }
		internal static void PointerUp() { held = false; upNext = true; }
		// Called at the start of the frame's input reads: what the host asked since the last frame becomes this frame's input.
		static void Sync()
		{
			if (syncedFrame == Time.frameCount) return;
			syncedFrame = Time.frameCount;
			keysThisFrame.Clear(); keysThisFrame.UnionWith(keysDown); keysDown.Clear();
			downNow = downNext; upNow = upNext; downNext = upNext = false;
		}
		static int syncedFrame = -1;
		internal static void EndFrame() { Sync(); lastTouchPosition = mousePositionValue; syncedFrame = -1; }

		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetButtonDown(string buttonName) { Sync(); return keysThisFrame.Contains(buttonName); }
		public static bool GetKeyDown(KeyCode key) { Sync(); return keysThisFrame.Contains(key.ToString()); }
		public static bool GetMouseButtonDown(int button) { Sync(); return button == 0 && downNow; }
		public static bool GetMouseButtonUp(int button) { Sync(); return button == 0 && upNow; }
		public static Vector3 mousePosition { get { return mousePositionValue; } }
		public static Vector3 acceleration { get { return accelerationValue; } }
		// On Android the held pointer is also touch 0.
		public static int touchCount { get { Sync(); return Engine.Platform == RuntimePlatform.Android && (held || upNow) ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			Sync();
			TouchPhase phase = downNow ? TouchPhase.Began : !held ? TouchPhase.Ended
				: mousePositionValue != lastTouchPosition ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch { fingerId = 0, position = new Vector2(mousePositionValue.x, mousePositionValue.y), phase = phase };
		}
	}

	public static class Screen
	{
		internal static int widthValue = 1280, heightValue = 720;
		internal static float dpiValue = 160f;
		public static int width { get { return widthValue; } }
		public static int height { get { return heightValue; } }
		public static float dpi { get { return dpiValue; } }
	}

	public class AsyncOperation
	{
		internal readonly string scene;
		internal float progressValue;
		internal AsyncOperation(string scene) { this.scene = scene; }
		public bool allowSceneActivation { get; set; } = true;
		public float progress { get { return progressValue; } }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return Engine.Platform; } }
		public static ThreadPriority backgroundLoadingPriority { get; set; }
		public static string dataPath { get { Directory.CreateDirectory(Engine.DataPath); return Engine.DataPath; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.RequestLoadAsync(levelName); }
		public static void OpenURL(string url) { Engine.OpenedUrls.Add(url); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		/// <summary>Where the host keeps the settings between runs; null keeps them in memory only.</summary>
		public static string FilePath { get; private set; }

		public static void UseFile(string path)
		{
			FilePath = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string v = Uri.UnescapeDataString(p[2]);
				values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
					: p[0] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
			}
		}
		internal static void Clear() { values.Clear(); FilePath = null; }

		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void Save()
		{
			if (FilePath == null) return;
			File.WriteAllLines(FilePath, values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
				+ Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { Object o; return Engine.resources.TryGetValue(path, out o) ? o : null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Output.Add(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogError(object message) { Log("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class MinAttribute : Attribute { public MinAttribute(float min) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SceneManagement
{
	// src names this namespace in two using directives and uses nothing in it.
	internal static class SceneManagementNamespace { }
}
