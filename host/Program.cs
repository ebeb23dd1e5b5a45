// The console host: plays the engine's part (loads scenes, runs frames, passes on taps, keys and contacts) from typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Host.Start();
		Console.WriteLine("scene " + Application.loadedLevelName);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			try
			{
				int logged = Debug.Exceptions.Count;
				string output = Host.Command(line);
				if (output.Length > 0) Console.Write(output);
				for (int i = logged; i < Debug.Exceptions.Count; i++) Console.WriteLine("script error: " + Debug.Exceptions[i]);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		// The engine writes PlayerPrefs to disk when the application quits.
		PlayerPrefs.Save();
		return 0;
	}
}

/// <summary>Reads the host's commands and does the engine's part for each.</summary>
public static class Host
{
	public const float FrameTime = 0.02f;

	/// <summary>Empties the world and loads the first scene.</summary>
	public static void Start()
	{
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadScene(Scenes.First, false);
		Engine.Frame(FrameTime);
	}

	public static string Command(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string arg = w.Length > 1 ? w[1] : null;
		switch (w[0])
		{
			case "scene":
				Engine.LoadScene(arg, false);
				break;
			case "tap":
				Tap(Need(arg));
				break;
			case "drag":
				GameObject dragged = Need(arg);
				UIEventListener.VectorDelegate onDrag = UIEventListener.Get(dragged).onDrag;
				if (onDrag != null) onDrag(dragged, new Vector2(Number(w[2]), 0));
				break;
			case "key":
				Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
				break;
			case "touch":
			case "part":
				Engine.Contact(Need(arg), Need(w[2]), w[0] == "touch");
				break;
			case "slide":
				Need(arg).GetComponent<UISlider>().sliderValue = Number(w[2]);
				break;
			case "wait":
				Engine.Run(Number(arg));
				return "";
			case "show":
				return Show();
			case "prefs":
				return string.Concat(PlayerPrefs.All().OrderBy(kv => kv.Key).Select(kv => kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture) + "\n"));
			case "quit":
				Engine.QuitRequested = true;
				return "";
			default:
				return "unknown command: " + w[0] + "\n";
		}
		Engine.Frame(FrameTime);
		return "";
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>An active object by name or path; NAME#N is the Nth active object of that name.</summary>
	public static GameObject Need(string name)
	{
		string[] nth = name.Split('#');
		GameObject go = nth.Length == 1 ? GameObject.Find(name) : UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>()
			.Where(t => t.name == nth[0]).Select(t => t.gameObject).ElementAtOrDefault(int.Parse(nth[1]) - 1);
		if (go == null) throw new ArgumentException("no active object named " + name);
		return go;
	}

	/// <summary>What NGUI's camera passes to the touched object's listener: press, release, click; a switched-off collider takes no touch.</summary>
	public static void Tap(GameObject go)
	{
		Collider touched = go.GetComponent<Collider>();
		if (touched != null && !touched.enabled) return;
		UIEventListener listener = UIEventListener.Get(go);
		if (listener.onPress != null) listener.onPress(go, true);
		if (listener.onPress != null) listener.onPress(go, false);
		if (listener.onClick != null) listener.onClick(go);
	}

	/// <summary>The loaded scene, the labels on screen and the current profile's key figures.</summary>
	public static string Show()
	{
		StringWriter o = new StringWriter();
		o.WriteLine("scene " + Application.loadedLevelName + "  time " + Time.time.ToString("F2", CultureInfo.InvariantCulture));
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>())
			if (label.enabled && !string.IsNullOrEmpty(label.text)) o.WriteLine("  " + (label.transform.parent == null ? "" : label.transform.parent.name + "/") + label.name + ": " + label.text);
		Scenes.ShowProfile(o);
		return o.ToString();
	}
}
