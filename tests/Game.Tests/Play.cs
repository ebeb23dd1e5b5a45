using System.IO;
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
		Globals.CurrentProfile = null;
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
	}

	protected static void Load(string scene) { Engine.LoadScene(scene, false); }
	protected static void Wait(float seconds) { Engine.Run(seconds); }
	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
