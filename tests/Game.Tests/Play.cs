using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts every test from an empty world, empty PlayerPrefs and a fresh data folder.</summary>
public abstract class Play
{
	protected readonly string dataPath;

	protected Play()
	{
		dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dataPath);
		Application.persistentDataPath = dataPath;
		PlayerPrefs.DeleteAll();
		ResetStatics();
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
	}

	/// <summary>A fresh process would start with the game's statics at their first values, and with no handlers on its static relays.</summary>
	static void ResetStatics()
	{
		Globals.CurrentProfile = null;
		Globals.achievesCounted = false;
		Globals.achieveTotal = Globals.achieveCount = 0;
		Globals.levelLoaded = Globals.fadeOutLoadScene = false;
		MenuMain.useDefaultMenuPosition = true;
		MenuMain.achieveList.Clear();
		typeof(MenuMain).GetField("onSlotClicked", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		MenuIntro.pane = 1;
		foreach (System.Type t in new[] { typeof(Main), typeof(Collisions), typeof(EnemyCollisions), typeof(EnemyHeadCollisions), typeof(ZombieArmCollisions), typeof(IceBallCollisions), typeof(BulletCollisions), typeof(VineCollisions) })
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (typeof(System.Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
	}

	protected static void Load(string scene) { Engine.LoadScene(scene, false); }
	/// <summary>The host's tap, then one frame.</summary>
	protected static void Tap(string name) { Host.Command("tap " + name); }
	protected static void Wait(float seconds) { Engine.Run(seconds); }
	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
