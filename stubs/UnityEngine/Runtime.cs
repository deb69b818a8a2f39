// Stand-in for the Unity engine's services: time, screen, scene loading, saved preferences,
// resources, logging, touch input, the camera and ray casts.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public static class Time
	{
		public static float deltaTime;
		internal static float time;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 768;
	}

	public static class Application
	{
		/// <summary>Deferred to the end of the frame; the last load asked for in a frame wins.</summary>
		public static void LoadLevel(string name) { Engine.LoadLevel(name, false); }
		public static void LoadLevelAdditive(string name) { Engine.LoadLevel(name, true); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Load(path); }
	}

	/// <summary>Whole numbers by key, kept in a file from one run to the next.</summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DoctorGame", "PlayerPrefs.txt");

		public static int GetInt(string key, int defaultValue)
		{
			Dictionary<string, int> prefs = Read();
			return prefs.ContainsKey(key) ? prefs[key] : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			Write(prefs);
		}

		public static void DeleteAll() { Write(new Dictionary<string, int>()); }

		private static Dictionary<string, int> Read()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					string[] pair = line.Split('=');
					prefs[pair[0]] = int.Parse(pair[1]);
				}
			}
			return prefs;
		}

		private static void Write(Dictionary<string, int> prefs)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in prefs) {
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(path, lines);
		}
	}

	/// <summary>Mouse button 0 and its position, as the host sets them.</summary>
	public static class Input
	{
		internal static bool touching;
		public static Vector3 mousePosition;

		public static bool GetMouseButton(int button) { return button == 0 && touching; }
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>An orthographic camera where a screen point is a world point.</summary>
	public class Camera
	{
		public static readonly Camera main = new Camera();

		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
	}

	public static class Physics
	{
		/// <summary>Hits the nearest enabled box collider of a live object whose box holds the point.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject go in Engine.Objects) {
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled) {
					continue;
				}
				Vector3 centre = go.transform.position + box.center;
				if (Math.Abs(ray.origin.x - centre.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - centre.y) <= box.size.y / 2 && centre.z < nearest) {
					nearest = centre.z;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}
}
