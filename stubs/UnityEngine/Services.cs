// Stand-in for the Unity engine (UnityEngine), not Unity itself: application, time, input,
// screen, GUI, picking, saved preferences and resources. The device is an 800 x 480 Android
// phone; opening a page prints one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingScene = name; }
	}

	public static class Time
	{
		internal static int frameCount;
		internal static float levelStart;
		public static float time { get { return frameCount * Host.frameTime; } }
		public static float deltaTime { get { return Host.frameTime; } }
		public static float timeSinceLevelLoad { get { return time - levelStart; } }
	}

	// The host sets each frame's input.
	public static class Input
	{
		internal static bool down, up, held;
		internal static GameObject pointer;
		internal static List<KeyCode> keys = new List<KeyCode>();
		internal static List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButtonUp(int button) { return up; }
		public static bool GetButton(string buttonName) { return buttonName == "Fire1" && held; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
	}

	public static class Screen
	{
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Draws nothing; a button is pressed when the host's click falls inside it.
	public static class GUI
	{
		public static int depth;
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture2D image) { }

		public static bool Button(Rect position, string text)
		{
			return Input.down && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class Physics
	{
		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			Host.ignored.Add((collider1, collider2));
			Host.ignored.Add((collider2, collider1));
		}

		// Picking: the collider of the object the host put under the pointer.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			GameObject target = Input.pointer;
			hitInfo = new RaycastHit { collider = target && target.activeInHierarchy ? target.collider : null };
			return hitInfo.collider;
		}
	}

	// Kept in memory and written by Save to PlayerPrefs.txt in the current folder, read back at
	// the next start.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values = File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split(new[] { '=' }, 2)).ToDictionary(kv => kv[0], kv => kv[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			int number;
			return values.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value.ToString(); }

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }
		public static void Save() { File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value)); }
		public static void DeleteAll() { values.Clear(); }
	}

	// The asset registered under the path, else a blank placeholder of the type, named after it.
	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			if (!assets.TryGetValue(path, out asset))
			{
				asset = (Object)Activator.CreateInstance(systemTypeInstance);
				asset.name = path;
				assets[path] = asset;
			}
			return asset;
		}
	}
}
