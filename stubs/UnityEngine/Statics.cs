// Stand-in for UnityEngine's static services: Time, Application, PlayerPrefs, Resources, Input, Screen, Debug, Physics, Handheld.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, realtimeSinceStartup;
		public static float timeScale = 1, fixedDeltaTime = 0.02f;
		public static int frameCount;
		static float fixedAccumulator, frameDelta;

		internal static void Reset()
		{
			time = deltaTime = realtimeSinceStartup = fixedAccumulator = 0;
			timeScale = 1; frameCount = 0;
		}
		internal static void Advance(float seconds)
		{
			realtimeSinceStartup += seconds;
			frameDelta = deltaTime = seconds * timeScale;
			time += deltaTime;
			fixedAccumulator += deltaTime;
			frameCount++;
		}
		internal static bool TakeFixedStep()
		{
			if (fixedAccumulator + 1e-6f < fixedDeltaTime) return false;
			fixedAccumulator -= fixedDeltaTime;
			deltaTime = fixedDeltaTime;
			return true;
		}
		internal static void EndFixed() { deltaTime = frameDelta; }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int targetFrameRate = -1;
		internal static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "game");
		/// <summary>The folder exists once asked for, as on a device.</summary>
		public static string persistentDataPath { get { Directory.CreateDirectory(dataPath); return dataPath; } set { dataPath = value; } }
		public static void LoadLevel(string name) { Engine.RequestLevel(name, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { Engine.RequestLevel(name, true); return new AsyncOperation(); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	/// <summary>Kept in memory; Save() writes them to PlayerPrefs.txt under persistentDataPath, read back at first use.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null && loadedFrom == Application.dataPath) return values;
				values = new Dictionary<string, object>();
				loadedFrom = Application.dataPath;
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File))
					{
						string[] p = line.Split(new[] { '\t' }, 3);
						if (p.Length < 3) continue;
						string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
						if (p[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
						else if (p[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
						else values[key] = v;
					}
				return values;
			}
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				lines.Add(type + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
			}
			System.IO.File.WriteAllLines(File, lines);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		/// <summary>The keys now held (the host's "prefs" command lists them).</summary>
		public static IEnumerable<KeyValuePair<string, object>> All() { return Values; }
	}

	public class TextAsset : Object
	{
		public byte[] bytes;
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>What a scene or prefab file would hold: the host registers the prefab built for a path.</summary>
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject) Engine.MakeAsset((GameObject)asset);
			registered[path] = asset;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			Object found;
			if (registered.TryGetValue(path, out found)) return found;
			foreach (string ext in new[] { ".bytes", ".txt" })
			{
				string file = Path.Combine(Folder, path + ext);
				if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
			}
			// Sounds are art this build has none of: a blank clip stands in.
			if (path.StartsWith("_Sounds/") || type == typeof(AudioClip)) return new AudioClip { name = Path.GetFileName(path) };
			return null;
		}
		/// <summary>
		/// An empty body here, where Unity unloads the asset's data from memory.
		/// </summary>
		public static void UnloadAsset(Object asset) { }
		/// <summary>
		/// Returns a new operation and frees nothing, where Unity unloads the assets that nothing
		/// references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, LeftShift, RightShift, LeftControl, RightControl, LeftArrow, RightArrow, UpArrow, DownArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Mouse0, Mouse1
	}
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly List<KeyCode> pressed = new List<KeyCode>();
		public static DeviceOrientation deviceOrientation = DeviceOrientation.LandscapeLeft;
		public static Vector3 acceleration = Vector3.zero;

		/// <summary>The host's key: down for the next frame, up for the one after.</summary>
		public static void Press(KeyCode key) { down.Add(key); pressed.Add(key); }
		internal static void EndFrame()
		{
			up.Clear();
			foreach (KeyCode k in pressed) if (!down.Contains(k)) up.Add(k);
			pressed.RemoveAll(k => up.Contains(k));
			down.Clear();
		}
		internal static void Clear() { down.Clear(); up.Clear(); pressed.Clear(); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
	}

	/// <summary>Unity 3's name for the device's input.</summary>
	public static class iPhoneInput
	{
		public static Vector3 acceleration { get { return Input.acceleration; } }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		/// <summary>
		/// Stores only the size and ignores fullscreen, which Unity applies as the window mode.
		/// </summary>
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
		public static void SetResolution(int w, int h, bool fullscreen, int refreshRate) { SetResolution(w, h, fullscreen); }
	}

	public static class Debug
	{
		/// <summary>Where Debug.Log writes when set; nothing sets it, so messages are dropped.</summary>
		public static TextWriter Output;
		public static void Log(object message) { if (Output != null) Output.WriteLine(message); }
		/// <summary>
		/// The context is ignored here; in the Unity editor it selects the object the message
		/// refers to.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		/// <summary>What the engine caught from a script; the frame goes on, as in Unity.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static void LogException(Exception e) { Exceptions.Add(e); Log(e); }
		/// <summary>
		/// Writes exactly as Log does, with no error level, unlike Unity, which logs it as an
		/// error.
		/// </summary>
		public static void LogError(object message) { Log(message); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }
	public static class Handheld
	{
		/// <summary>No video here: the movie is skipped.</summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { return false; }
	}

	public static class SystemInfo
	{
		public static string deviceModel = "Console host";
	}
}
