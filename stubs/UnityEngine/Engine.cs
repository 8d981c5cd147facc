// Stand-in for the Unity engine (no renderer): the frame loop and lifecycle, time, screen, input, application and small services.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// What a host calls to run the scene: Frame runs one frame, Reset unloads the scene. The
	/// lifecycle methods of scripts (Awake, OnEnable, OnDisable, Start, Update, LateUpdate,
	/// OnDestroy, OnLevelWasLoaded) are found by name whatever their access, the most derived first.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(MonoBehaviour target, string method, double due, long order)> invokes = new List<(MonoBehaviour, string, double, long)>();
		static long invokeCount;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// One frame: time and input edges, the level load asked for before, Start (once) / Update,
		/// animations advance, LateUpdate on enabled scripts of live objects, then the Invokes due.
		/// </summary>
		public static void Frame(float deltaTime = 1f / 60f)
		{
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			Input.NextFrame();
			Application.RunPendingLoad();
			foreach (MonoBehaviour mb in Scripts()) if (Running(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in Scripts()) if (Running(mb) && mb.started) Call(mb, "Update");
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) if (c is Animation a && a.enabled) a.Advance(deltaTime);
			foreach (MonoBehaviour mb in Scripts()) if (Running(mb) && mb.started) Call(mb, "LateUpdate");
			var due = invokes.Where(i => i.due <= Time.now).OrderBy(i => i.due).ThenBy(i => i.order).ToList();
			foreach (var i in due)
				if (invokes.Remove(i) && i.target)
				{
					MethodInfo m = Find(i.target.GetType(), i.method, 0);
					if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
					else Run(m, i.target, null);
				}
		}

		/// <summary>Destroys every root object as a scene unload does, clears invokes, the pending load, input, time, the screen size and loaded resources. PlayerPrefs stay.</summary>
		public static void Reset()
		{
			// Destroyed as a scene unload does: OnDisable and OnDestroy run, so registries empty.
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Object.Destroy(go);
			objects.Clear();
			invokes.Clear();
			Application.ResetState();
			Input.ResetState();
			Time.now = 0;
			Time.deltaTime = 0f;
			Screen.SetResolution(1024, 768, true);
			Resources.cache.Clear();
		}

		internal static List<MonoBehaviour> Scripts()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		static bool Running(MonoBehaviour mb) => !mb.destroyed && mb.awoken && mb.on && mb.go.activeInHierarchy;

		internal static List<GameObject> Subtree(GameObject root)
		{
			var list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform t in list[i].transform.children) list.Add(t.gameObject);
			return list;
		}

		/// <summary>Brings every script under root in line with its object's state (Awake, OnEnable, OnDisable).</summary>
		internal static void Sync(GameObject root)
		{
			foreach (GameObject go in Subtree(root))
				foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) Sync(mb);
		}

		internal static void Sync(MonoBehaviour mb)
		{
			if (mb.destroyed || mb.go == null || mb.go.destroyed) return;
			if (!mb.awoken && mb.go.activeInHierarchy)
			{
				mb.awoken = true;
				Call(mb, "Awake");
				if (mb.destroyed) return;
			}
			bool run = mb.awoken && mb.on && mb.go.activeInHierarchy;
			if (run && !mb.enableCalled) { mb.enableCalled = true; Call(mb, "OnEnable"); }
			else if (!run && mb.enableCalled) { mb.enableCalled = false; Call(mb, "OnDisable"); }
		}

		internal static void DestroyObject(GameObject root)
		{
			if (root.dying) return;
			List<GameObject> all = Subtree(root);
			foreach (GameObject go in all) go.dying = true;
			foreach (GameObject go in all)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.enableCalled) { mb.enableCalled = false; Call(mb, "OnDisable"); }
			foreach (GameObject go in all)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
			foreach (GameObject go in all)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
				objects.Remove(go);
			}
			root.transform._parent?.children.Remove(root.transform);
			root.transform._parent = null;
		}

		internal static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.enableCalled) { mb.enableCalled = false; Call(mb, "OnDisable"); }
				if (mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
			}
			c.destroyed = true;
			c.go?.components.Remove(c);
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay) =>
			invokes.Add((target, method, Time.now + delay, invokeCount++));

		internal static void CancelInvokes(MonoBehaviour target) => invokes.RemoveAll(i => ReferenceEquals(i.target, target));

		/// <summary>Calls the named lifecycle method if the script has one.</summary>
		internal static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Find(mb.GetType(), name, args.Length);
			if (m != null) Run(m, mb, args.Length == 0 ? null : args);
		}

		static void Run(MethodInfo m, object target, object[] args)
		{
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) when (e.InnerException != null) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		/// <summary>The most derived method of that name taking argCount parameters, any access, declared in the game's classes.</summary>
		static MethodInfo Find(Type type, string name, int argCount)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
			methods[(type, name)] = found;
			return found;
		}
	}

	/// <summary>Frame time, set by Engine.Frame.</summary>
	public static class Time
	{
		internal static double now;

		/// <summary>Seconds the last frame took.</summary>
		public static float deltaTime { get; internal set; }
		/// <summary>Seconds since the start (or the last Engine.Reset).</summary>
		public static float time => (float)now;
	}

	/// <summary>Screen size in pixels; the host sets it (1024x768 by default).</summary>
	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	/// <summary>Keys the scripts read.</summary>
	public enum KeyCode { None = 0, Escape = 27 }

	/// <summary>
	/// Pointer, keys and axes as the host sets them (SetPointer, SetKey, SetAxis). "Down" and "up"
	/// are the changes since the previous frame, worked out at each Engine.Frame.
	/// </summary>
	public static class Input
	{
		static Vector2 pointer;
		static bool pressSet, press, pressPrev;
		static readonly HashSet<KeyCode> keysSet = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>(), keysPrev = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>The pointer in screen pixels, origin bottom-left.</summary>
		public static Vector3 mousePosition => pointer;
		public static bool GetMouseButton(int button) => button == 0 && press;
		public static bool GetMouseButtonDown(int button) => button == 0 && press && !pressPrev;
		public static bool GetMouseButtonUp(int button) => button == 0 && !press && pressPrev;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !keysPrev.Contains(key);
		/// <summary>The value the host last set for the axis (0 if never), e.g. "Mouse ScrollWheel".</summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

		/// <summary>Host: moves the pointer (screen pixels) and holds or releases the left button.</summary>
		public static void SetPointer(Vector2 screenPixels, bool pressed) { pointer = screenPixels; pressSet = pressed; }
		/// <summary>Host: holds or releases a key.</summary>
		public static void SetKey(KeyCode key, bool pressed) { if (pressed) keysSet.Add(key); else keysSet.Remove(key); }
		/// <summary>Host: sets an axis value; it stays until set again.</summary>
		public static void SetAxis(string name, float value) => axes[name] = value;

		internal static void NextFrame()
		{
			pressPrev = press;
			press = pressSet;
			keysPrev.Clear();
			keysPrev.UnionWith(keys);
			keys.Clear();
			keys.UnionWith(keysSet);
		}

		internal static void ResetState()
		{
			pointer = Vector2.zero;
			pressSet = press = pressPrev = false;
			keysSet.Clear();
			keys.Clear();
			keysPrev.Clear();
			axes.Clear();
		}
	}

	/// <summary>A level load under way; done once the next frame has run it.</summary>
	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	/// <summary>Application settings, level loads and opened addresses (recorded and printed).</summary>
	public static class Application
	{
		static AsyncOperation pending;

		public static int targetFrameRate { get; set; } = -1;
		/// <summary>The last level name given to LoadLevelAsync.</summary>
		public static string loadingLevel { get; private set; }
		/// <summary>The last address given to OpenURL.</summary>
		public static string openedURL { get; private set; }

		/// <summary>Records and prints the level; the next frame calls OnLevelWasLoaded on live scripts.</summary>
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			loadingLevel = levelName;
			Console.WriteLine("LoadLevelAsync: " + levelName);
			return pending = new AsyncOperation();
		}

		/// <summary>Records and prints the address.</summary>
		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("OpenURL: " + url);
		}

		internal static void RunPendingLoad()
		{
			AsyncOperation op = pending;
			if (op == null) return;
			pending = null;
			foreach (MonoBehaviour mb in Engine.Scripts())
				if (!mb.destroyed && mb.awoken && mb.go.activeInHierarchy) Engine.Call(mb, "OnLevelWasLoaded", 0);
			op.isDone = true;
		}

		internal static void ResetState()
		{
			pending = null;
			loadingLevel = null;
			openedURL = null;
		}
	}

	/// <summary>Log output, printed to the console.</summary>
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	/// <summary>Facts about the machine.</summary>
	public static class SystemInfo
	{
		/// <summary>Stable for the machine: a hash of its name.</summary>
		public static string deviceUniqueIdentifier { get; } =
			Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
	}

	/// <summary>Saved settings, kept in memory for the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> store = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => store.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => store[key] = value;
		public static string GetString(string key, string defaultValue = "") => store.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => store[key] = value;
		public static void DeleteAll() => store.Clear();
	}

	/// <summary>Loading by name: no art ships, so each name gives a blank placeholder texture (1024x1024 unless set).</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Texture> cache = new Dictionary<string, Texture>();

		public static Object Load(string path)
		{
			if (!cache.TryGetValue(path, out Texture t) || !t) cache[path] = t = new Texture { name = path };
			return t;
		}
	}

	/// <summary>Marks a script that also runs in the editor (no effect here).</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
