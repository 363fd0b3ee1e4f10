// Stand-in for Application, Time, Screen, Input, Physics, PlayerPrefs (in memory, or a file the start names), Debug (prints), Caching,
// AsyncOperation and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, LinuxPlayer }
	public enum TouchPhase { Began, Moved, Ended }
	public enum KeyCode { None = 0, Escape = 27, A = 97 }

	public static class Application
	{
		internal static bool quitting;
		public static string loadedLevelName { get; internal set; } = "";
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static void Quit() { quitting = true; }
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.levelToLoad = name;
			return Engine.levelOp = new AsyncOperation();
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
	}

	public struct Touch
	{
		public int tapCount;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	// The mouse rests at the screen centre; a tap from the start (Engine.Tap) presses and releases button 0 in one frame
	// at the point it names; a key from the start (Engine.Key) is down and up in one frame. No touches (not a phone here).
	public static class Input
	{
		public static Vector3 mousePosition => Engine.tapped != null ? new Vector3(Engine.tapAt.x, Engine.tapAt.y, 0) : new Vector3(Screen.width / 2, Screen.height / 2, 0);
		public static Vector3 acceleration => Vector3.zero;
		public static int touchCount => 0;
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.tapped != null;
		public static bool GetMouseButtonUp(int button) => button == 0 && Engine.tapped != null;
		public static bool GetKeyUp(KeyCode key) => key != KeyCode.None && key == Engine.key;
	}

	// Raycast hits what the start taps this frame (its collider, when the layer mask lets it through).
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, Mathf.Infinity, -1);
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			GameObject go = Engine.tapped;
			if (!go || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) return false;
			hit.collider = go.GetComponent<Collider>();
			return hit.collider != null && hit.collider.enabled;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;   // the device's copy (Engine.PlayerPrefsFile): read when set, written by Save and at quit
		static T Get<T>(string key, T def) => prefs.TryGetValue(key, out object v) && v is T t ? t : def;
		public static int GetInt(string key) => Get(key, 0);
		public static float GetFloat(string key) => Get(key, 0f);
		public static string GetString(string key) => Get(key, "");
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteKey(string key) => prefs.Remove(key);
		public static void Save()
		{
			if (file == null) return;
			var o = new System.Text.Json.Nodes.JsonObject();
			foreach (var p in prefs)
				o[p.Key] = p.Value is int i ? new System.Text.Json.Nodes.JsonArray("i", i)
					: p.Value is float f ? new System.Text.Json.Nodes.JsonArray("f", f) : new System.Text.Json.Nodes.JsonArray("s", (string)p.Value);
			System.IO.File.WriteAllText(file, o.ToJsonString());
		}

		internal static void Open(string path)
		{
			file = path;
			if (path == null || !System.IO.File.Exists(path)) return;
			foreach (var p in System.Text.Json.Nodes.JsonNode.Parse(System.IO.File.ReadAllText(path)).AsObject())
			{
				string type = (string)p.Value[0];
				prefs[p.Key] = type == "i" ? (int)p.Value[1] : type == "f" ? (float)p.Value[1] : (object)(string)p.Value[1];
			}
		}
	}

	public static class Debug
	{
		static string Text(object m) => m == null ? "Null" : m.ToString();
		public static void Log(object message) => Console.WriteLine("log: " + Text(message));
		public static void LogWarning(object message) => Console.WriteLine("warning: " + Text(message));
		public static void LogError(object message) => Console.WriteLine("error: " + Text(message));
	}

	public static class Caching
	{
		public static long maximumAvailableDiskSpace = 4L << 30;
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
