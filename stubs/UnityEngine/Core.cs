// Stand-in for the Unity engine (not the product): plain data and the engine's static services.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>Holds Euler angles; nothing composes rotations here.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct Touch { }

	public enum KeyCode { None, Escape }

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Mathf
	{
		public static int Abs(int value) { return Math.Abs(value); }
		public static float Abs(float value) { return Math.Abs(value); }
		public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 here; in Unity it is the current screen or window height in pixels.
		/// </summary>
		public static int height = 480;
	}

	public static class Debug
	{
		/// <summary>Standard error, so that the host's answers on standard output stay readable.</summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return PlayerLoop.FrameLength * timeScale; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host's last input, told for one frame; acceleration is set by the host.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		internal static bool mouseUp;
		internal static KeyCode keyUp;

		/// <summary>
		/// Only button 0 can report up here; Unity reports buttons 1 and 2 as well.
		/// </summary>
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyUp(KeyCode key) { return key == keyUp; }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string bundleIdentifier = "com.example.game";
		public static string loadedLevelName;
		public static bool quitRequested;
		internal static string pendingLevel;

		/// <summary>Takes effect at the next frame, as in the engine.</summary>
		public static void LoadLevel(string name) { pendingLevel = name; }

		public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }

		/// <summary>No browser, store or mail program here: the address is logged.</summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Resources
	{
		/// <summary>A sprite when Resources/path.png was copied beside the program, else null.</summary>
		public static Object Load(string path, Type type)
		{
			// The type argument is ignored and a found file always gives a Sprite, whereas Unity
			// returns an asset of the asked type.
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
			return new Sprite { name = Path.GetFileName(path) };
		}
	}

	public static class Physics
	{
		/// <summary>Enabled colliders of active objects whose box holds the ray's x,y, nearest z first.</summary>
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			// The ray's direction and length are ignored; Unity casts along the direction and
			// returns RaycastAll hits in no set order.
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				Vector3 p = c.transform.position;
				if (c.enabled && Math.Abs(ray.origin.x - p.x) <= c.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= c.size.y / 2)
					hits.Add(new RaycastHit { collider = c });
			}
			hits.Sort((a, b) => a.collider.transform.position.z.CompareTo(b.collider.transform.position.z));
			return hits.ToArray();
		}
	}

	/// <summary>Values live in memory; Save() also writes them to the host's file, read by Open.</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		static string file;

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			// With no file opened, values stay in memory only, whereas Unity's Save always writes
			// them to its own storage.
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> entry in values) lines.Add(entry.Key + "\t" + entry.Value);
			File.WriteAllLines(file, lines);
		}

		public static void Open(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] entry = line.Split('\t');
				int number;
				values[entry[0]] = int.TryParse(entry[1], out number) ? (object)number : entry[1];
			}
		}

		public static string Describe()
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, object> entry in values) pairs.Add(entry.Key + "=" + entry.Value);
			return string.Join(" ", pairs);
		}
	}
}
