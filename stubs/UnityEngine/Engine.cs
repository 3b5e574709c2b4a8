// Stand-in for the Unity player loop: the class the host and the tests drive. It keeps the scene,
// loads scenes by name through registered builders, runs frames (fixed steps, Start, Update, Invoke,
// LateUpdate, OnGUI, destruction, scene loads), sends messages by name and feeds input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class PendingInvoke { public MonoBehaviour target; public string method; public float due, repeat; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static int building;
		static string pendingScene;
		static float fixedAccumulator;

		public static string CurrentScene { get; private set; }
		public static float RealTime { get; private set; }
		/// <summary>Debug output, opened links, loaded scenes and a quit request, as the player saw them.</summary>
		public static readonly List<string> Output = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static readonly List<string> LoadedScenes = new List<string>();
		public static bool QuitRequested { get; internal set; }
		public static int ExceptionCount { get; private set; }
		public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
		public static string DataPath = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "Data");

		internal static IEnumerable<GameObject> SceneObjects { get { return objects.Where(o => !o.destroyed).ToArray(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string path, Object asset) { resources[path] = asset; }

		/// <summary>Builds an object tree outside the scene (no messages): it becomes a prefab that only Instantiate copies.</summary>
		public static GameObject BuildAsset(Func<GameObject> build)
		{
			building++;
			GameObject root;
			try { root = build(); }
			finally { building--; }
			if (root == null) return null;
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.isAsset = true;
				objects.Remove(t.gameObject);
			}
			return root;
		}

		/// <summary>Clears the scene, time, input, saved settings in memory, resources and output.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
			objects.Clear(); invokes.Clear(); doomed.Clear(); loads.Clear(); resources.Clear();
			Output.Clear(); OpenedUrls.Clear(); LoadedScenes.Clear();
			QuitRequested = false; ExceptionCount = 0; pendingScene = null; CurrentScene = null;
			building = 0; fixedAccumulator = 0f; RealTime = 0f;
			Time.time = 0f; Time.deltaTime = 0f; Time.timeScale = 1f; Time.frameCount = 0;
			Input.Clear();
			PlayerPrefs.Clear();
			AudioListener.pause = false;
		}

		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' is not known"); return; }
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.dontDestroy && go.transform.parent == null) DestroyNow(go);
			CurrentScene = name;
			LoadedScenes.Add(name);
			building++;
			try { build(); }
			finally { building--; }
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && go.activeInHierarchy) Activate(go);
		}

		internal static void RequestLoad(string name) { pendingScene = name; loads.Clear(); }
		internal static AsyncOperation RequestLoadAsync(string name)
		{
			var op = new AsyncOperation(name);
			loads.Add(op);
			return op;
		}

		/// <summary>Runs frames for the given time, 60 a second unless told otherwise.</summary>
		public static void Run(float seconds, float framesPerSecond = 60f)
		{
			int frames = Mathf.Max(1, Mathf.RoundToInt(seconds * framesPerSecond));
			for (int i = 0; i < frames; i++) Frame(1f / framesPerSecond);
		}

		public static void Frame(float dt)
		{
			RealTime += dt;
			float scaled = dt * Time.timeScale;
			Time.time += scaled;
			RunStarts();
			fixedAccumulator += scaled;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
			}
			Time.deltaTime = scaled;
			RunStarts();
			Broadcast("Update");
			RunInvokes();
			Broadcast("LateUpdate");
			GUI.BeginFrame();
			Broadcast("OnGUI");
			GUI.EndFrame();
			RunDestroys();
			foreach (AsyncOperation op in loads.ToArray())
			{
				op.progressValue = Mathf.Min(0.9f, op.progressValue + dt);
				if (op.progressValue >= 0.9f && op.allowSceneActivation) { loads.Remove(op); op.progressValue = 1f; pendingScene = op.scene; }
			}
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
			Input.EndFrame();
			Time.frameCount++;
		}

		/// <summary>The application goes to the background (true) or comes back (false).</summary>
		public static void PauseApplication(bool paused)
		{
			foreach (MonoBehaviour mb in Live()) Call(mb, "OnApplicationPause", paused);
			foreach (MonoBehaviour mb in Live()) Call(mb, "OnApplicationFocus", !paused);
		}

		public static void SetScreen(int width, int height, float dpi) { Screen.widthValue = width; Screen.heightValue = height; Screen.dpiValue = dpi; }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		/// <summary>A key (KeyCode name) or button is down for the next frame.</summary>
		public static void PressKey(string name) { Input.keysDown.Add(name); }
		/// <summary>Mouse button 0 (or a touch on Android) goes down at a point in Unity screen coordinates (origin bottom-left).</summary>
		public static void PointerDown(float x, float y) { Input.PointerDown(new Vector3(x, y, 0f)); }
		public static void PointerMove(float x, float y) { Input.mousePositionValue = new Vector3(x, y, 0f); }
		public static void PointerUp() { Input.PointerUp(); }
		public static void SetAcceleration(Vector3 a) { Input.accelerationValue = a; }

		static List<MonoBehaviour> Live()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken && mb.enabled) list.Add(mb);
			return list;
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in Live())
				if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed) { mb.started = true; Call(mb, "Start"); }
		}

		static void Broadcast(string method)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, method);
		}

		internal static void SendMessage(GameObject go, string method, object arg)
		{
			if (go == null || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken) Call(mb, method, arg);
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			MethodInfo[] found;
			if (methodCache.TryGetValue(key, out found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
			return methodCache[key] = list.ToArray();
		}

		/// <summary>Calls a message on a behaviour as Unity does: with the argument when it takes one, else without.</summary>
		internal static void Call(MonoBehaviour mb, string method, params object[] args)
		{
			MethodInfo[] candidates = Methods(mb.GetType(), method);
			MethodInfo m = candidates.FirstOrDefault(c => c.GetParameters().Length == args.Length)
				?? candidates.FirstOrDefault(c => c.GetParameters().Length == 0);
			if (m == null) return;
			try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { LogException(e.InnerException, mb.GetType().Name + "." + method); }
		}

		internal static void LogException(Exception e, string where)
		{
			ExceptionCount++;
			string line = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Output.Add(e.GetType().Name + " in " + where + ": " + e.Message + " " + line);
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new PendingInvoke { target = target, method = method, due = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvokes(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == target && (method == null || i.method == method));
		}
		static void RunInvokes()
		{
			foreach (PendingInvoke inv in invokes.OrderBy(i => i.due).ToArray())
			{
				if (inv.target == null) { invokes.Remove(inv); continue; }
				if (inv.due > Time.time || !invokes.Contains(inv)) continue;
				if (inv.repeat >= 0f) inv.due += Mathf.Max(inv.repeat, 0.0001f);
				else invokes.Remove(inv);
				Call(inv.target, inv.method);
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay) { doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }
		static void RunDestroys()
		{
			foreach (var entry in doomed.ToArray())
			{
				if (entry.Value > Time.time) continue;
				doomed.Remove(entry);
				if (entry.Key) DestroyNow(entry.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy && !go.isAsset) Deactivate(go);
				foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
					foreach (Component c in t.gameObject.components.ToArray())
						if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.transform.parentValue = null;
				MarkDestroyed(go);
			}
			else if (obj is Component comp)
			{
				if (comp is Transform) return;
				if (comp is MonoBehaviour mb && mb.awoken && !comp.gameObject.isAsset)
				{
					if (mb.enabled && comp.gameObject.activeInHierarchy) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				comp.gameObject.components.Remove(comp);
				comp.destroyed = true;
			}
			else obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.destroyed = true;
				foreach (Component c in t.gameObject.components) c.destroyed = true;
				objects.Remove(t.gameObject);
			}
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static Component Attach(GameObject go, Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.owner = go;
			go.components.Add(c);
			return c;
		}

		internal static Component ReplaceTransform(GameObject go, Type type)
		{
			Transform old = go.transformValue;
			if (old.GetType() == type) return old;
			var t = (Transform)Activator.CreateInstance(type, true);
			t.owner = go;
			t.localPos = old.localPos; t.localRot = old.localRot; t.localScl = old.localScl;
			t.parentValue = old.parentValue; t.children = old.children;
			if (old.parentValue != null) old.parentValue.children[old.parentValue.children.IndexOf(old)] = t;
			foreach (Transform child in t.children) child.parentValue = t;
			go.components[go.components.IndexOf(old)] = t;
			go.transformValue = t;
			return t;
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour && building == 0 && !c.gameObject.isAsset && c.gameObject.activeInHierarchy) ActivateOne(c as MonoBehaviour);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.activeSelfValue == value) return;
			Transform[] tree = go.GetComponentsInChildren<Transform>(true);
			bool[] before = tree.Select(t => t.gameObject.activeInHierarchy).ToArray();
			go.activeSelfValue = value;
			if (go.isAsset || building > 0) return;
			for (int i = 0; i < tree.Length; i++)
			{
				bool now = tree[i].gameObject.activeInHierarchy;
				if (now && !before[i]) ActivateSelf(tree[i].gameObject);
				else if (!now && before[i]) DeactivateSelf(tree[i].gameObject);
			}
		}

		static void Activate(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(false)) ActivateSelf(t.gameObject);
		}
		static void Deactivate(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(false)) DeactivateSelf(t.gameObject);
		}
		static void ActivateSelf(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy) ActivateOne(mb);
		}
		static void ActivateOne(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}
		static void DeactivateSelf(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && mb.enabled && !mb.destroyed) Call(mb, "OnDisable");
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (building > 0 || mb.gameObject.isAsset || !mb.gameObject.activeInHierarchy) return;
			if (!mb.awoken) { ActivateOne(mb); return; }
			Call(mb, mb.enabled ? "OnEnable" : "OnDisable");
		}

		// Instantiate: a deep copy of the object tree; references into the original tree point into the copy.
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<KeyValuePair<Component, Component>>();
			building++;
			GameObject copy;
			try
			{
				copy = CloneTree(source.transform, null, map, pairs);
				foreach (var pair in pairs) CopyFields(pair.Key, pair.Value, map);
			}
			finally { building--; }
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			if (building == 0 && copy.activeInHierarchy) Activate(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CloneTree(Transform src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var go = new GameObject(src.gameObject.name);
			if (src.GetType() != typeof(Transform)) ReplaceTransform(go, src.GetType());
			go.layer = src.gameObject.layer; go.tag = src.gameObject.tag; go.activeSelfValue = src.gameObject.activeSelfValue;
			Transform t = go.transform;
			t.localPos = src.localPos; t.localRot = src.localRot; t.localScl = src.localScl;
			if (parent != null) { t.parentValue = parent; parent.children.Add(t); }
			map[src.gameObject] = go; map[src] = t;
			foreach (Component c in src.gameObject.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component d;
				if (c.GetType().Assembly == typeof(Object).Assembly)
				{
					d = (Component)c.ShallowCopy();
					d.owner = go; d.destroyed = false;
					go.components.Add(d);
				}
				else d = Attach(go, c.GetType());
				if (d is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
				map[c] = d;
				pairs.Add(new KeyValuePair<Component, Component>(c, d));
			}
			foreach (Transform child in src.children) CloneTree(child, t, map, pairs);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			bool engineType = src.GetType().Assembly == typeof(Object).Assembly;
			if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (f.IsNotSerialized && !engineType) continue;
					f.SetValue(dst, CloneValue(f.GetValue(src), map, 0));
				}
		}

		static object CloneValue(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null || depth > 8) return value;
			if (value is Object o) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map, depth + 1), i);
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (System.Collections.IList)Activator.CreateInstance(type);
				foreach (object item in (System.Collections.IList)value) list.Add(CloneValue(item, map, depth + 1));
				return list;
			}
			if (type.IsClass && type != typeof(string) && type.IsSerializable && type.Assembly != typeof(Object).Assembly && !typeof(Delegate).IsAssignableFrom(type))
			{
				object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(copy, CloneValue(f.GetValue(value), map, depth + 1));
				return copy;
			}
			return value;
		}
	}
}
