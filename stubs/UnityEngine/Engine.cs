// Stand-in for Unity's engine services the scripts call: Time, Input, Screen, Application,
// PlayerPrefs (kept in a file under persistentDataPath), Resources (reads src/Resources, blank
// placeholders for art and sound), Debug, an orthographic Camera, box colliders and the ray test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad, realtimeSinceStartup, unscaledDeltaTime;
		public static float timeScale = 1f;
		public static int frameCount;
	}

	public enum KeyCode { None, A, K, R }

	public static class Input
	{
		public static Vector3 mousePosition;
		static bool held, down, up, pendingDown, pendingUp;
		static HashSet<string> keys = new HashSet<string>(), keysNow = new HashSet<string>();

		internal static void press(Vector3 p) { mousePosition = p; held = true; pendingDown = true; }
		internal static void release() { held = false; pendingUp = true; }
		internal static void clear() { held = down = up = pendingDown = pendingUp = false; keys.Clear(); keysNow.Clear(); }
		// a key is down for the one frame after it is pressed
		public static void PressKey(string key) { keys.Add(key.ToLowerInvariant()); }

		internal static void beginFrame()
		{
			keysNow = keys;
			keys = new HashSet<string>();
			down = pendingDown;
			up = pendingUp;
			pendingDown = pendingUp = false;
		}

		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButton(int button) { return held; }
		public static bool GetMouseButtonUp(int button) { return up; }
		public static bool GetKeyDown(KeyCode key) { return keysNow.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown(string key) { return keysNow.Contains(key.ToLowerInvariant()); }
		/// <summary>
		/// Here a key counts as held only on the frame after it is pressed, the same as GetKeyDown,
		/// whereas Unity's GetKey stays true for as long as the key is down.
		/// </summary>
		public static bool GetKey(KeyCode key) { return GetKeyDown(key); }
		public static bool GetKey(string key) { return GetKeyDown(key); }
		/// <summary>
		/// Every axis always reads 0 here, whereas Unity reports input on it.
		/// </summary>
		public static float GetAxis(string axis) { return 0f; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		public static int width = 720, height = 1280;
		public static float dpi = 320f;
		public static int sleepTimeout;
	}

	public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }
	public enum SystemLanguage { English, Korean }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static string persistentDataPath { get { return Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_DATA") ?? "save"); } }
		public static string temporaryCachePath { get { string p = Path.Combine(persistentDataPath, "cache"); Directory.CreateDirectory(p); return p; } }
		public static int loadedLevel { get { return Host.loadedLevel; } }
		public static void LoadLevel(int level) { Host.requestLevel(level); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;
		static bool dirty;

		static string file { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, object> data
		{
			get
			{
				if (values != null && loadedFrom == file) return values;
				values = new Dictionary<string, object>();
				loadedFrom = file;
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] f = line.Split('\t');
						if (f.Length < 3) continue;
						string v = f[2].Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
						values[f[1]] = f[0] == "i" ? int.Parse(v) : f[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
					}
				return values;
			}
		}

		static T get<T>(string key, T fallback) { object v; return data.TryGetValue(key, out v) && v is T t ? t : fallback; }
		static void set(string key, object value) { data[key] = value; dirty = true; }

		public static int GetInt(string key, int defaultValue = 0) { return get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return get(key, defaultValue); }
		public static void SetInt(string key, int value) { set(key, value); }
		public static void SetFloat(string key, float value) { set(key, value); }
		public static void SetString(string key, string value) { set(key, value ?? ""); }
		public static bool HasKey(string key) { return data.ContainsKey(key); }
		public static void DeleteKey(string key) { dirty |= data.Remove(key); }
		public static void DeleteAll() { data.Clear(); dirty = true; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in data)
			{
				string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : kv.Value.ToString();
				lines.Add((kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" + v.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t"));
			}
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, lines);
			dirty = false;
		}

		internal static void flush() { if (dirty) Save(); }
		internal static void reload() { values = null; dirty = false; }
	}

	public class TextAsset : Object
	{
		public string text;
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}

	public static class Resources
	{
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type type)
		{
			if (type == typeof(TextAsset))
			{
				string dir = Path.GetDirectoryName(Path.Combine(folder, path));
				if (!Directory.Exists(dir)) return null;
				foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
					return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(f) };
				return null;
			}
			// art and sound are not shipped: a blank placeholder named after the path
			return (Object)Activator.CreateInstance(type, path);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message); }
		public static void LogWarning(object message) { Console.Out.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
		public static void LogException(Exception e) { Console.Error.WriteLine(e); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	// a box around the object's position, sized by size and the object's scale
	public class Collider : Behaviour
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal bool contains(float x, float y)
		{
			Vector3 p = transform.position + center, s = transform.lossyScale;
			// Only x and y are tested, and rotation is ignored, whereas Unity's box collider also
			// has a depth and turns with its object.
			return Math.Abs(x - p.x) <= Math.Abs(size.x * s.x) / 2f && Math.Abs(y - p.y) <= Math.Abs(size.y * s.y) / 2f;
		}
	}

	public static class Physics
	{
		// the camera looks along z: the nearest enabled collider whose box holds the ray's x and y
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.MaxValue)
		{
			hit = new RaycastHit();
			foreach (Component c in Host.components)
			{
				// The ray's direction is ignored and the hit lies at the collider's own z, whereas
				// Unity follows the direction and hits the box's surface.
				if (!(c is Collider col) || !col.isActiveAndEnabled || !col.contains(ray.origin.x, ray.origin.y)) continue;
				float d = col.transform.position.z - ray.origin.z;
				if (d < 0f || d > maxDistance || hit.collider != null && d > hit.distance) continue;
				hit.collider = col;
				hit.distance = d;
				hit.point = new Vector3(ray.origin.x, ray.origin.y, col.transform.position.z);
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f;

		public static Camera main
		{
			get
			{
				foreach (Component c in Host.components)
					if (c is Camera cam && cam.isActiveAndEnabled && cam.tag == "MainCamera") return cam;
				return null;
			}
		}

		float unitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			// The camera's rotation and the orthographic flag are ignored, so this is always an
			// unrotated orthographic mapping, whereas Unity uses both.
			return new Vector3((p.x - c.x) / unitsPerPixel + Screen.width / 2f, (p.y - c.y) / unitsPerPixel + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (s.x - Screen.width / 2f) * unitsPerPixel, c.y + (s.y - Screen.height / 2f) * unitsPerPixel, c.z + s.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v) { return ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z)); }

		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 p = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
			return new Ray(p, new Vector3(0f, 0f, 1f));
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		static EventSystem _current;
		public int pixelDragThreshold = 5;

		public static EventSystem current
		{
			// Here a new EventSystem object is created when none is set, whereas Unity's
			// EventSystem.current returns null in that case.
			get { return _current != null ? _current : (_current = new GameObject("EventSystem").AddComponent<EventSystem>()); }
			set { _current = value; }
		}

		// lists the UI object under the finger while it touches one
		public void RaycastAll(PointerEventData data, List<RaycastResult> results)
		{
			if (Host.touchedUI != null && Host.touchedUI.activeInHierarchy && Input.GetMouseButton(0) | Input.GetMouseButtonUp(0))
				results.Add(new RaycastResult { gameObject = Host.touchedUI });
		}
	}

	public class PointerEventData
	{
		public Vector2 position;
		public PointerEventData(EventSystem eventSystem) { }
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
	}
}
