using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts every test from an empty world, empty PlayerPrefs and a fresh data folder.</summary>
public abstract class Play : System.IDisposable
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

	public void Dispose() { Directory.Delete(dataPath, true); }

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
		Enemy_IceAvalanche.avalanches = false;
		CameraBehavior.magnitude = Drift.shakeAmount = 0;
		foreach (System.Type t in new[] { typeof(Main), typeof(Collisions), typeof(EnemyCollisions), typeof(EnemyHeadCollisions), typeof(ZombieArmCollisions), typeof(IceBallCollisions), typeof(BulletCollisions), typeof(VineCollisions) })
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (typeof(System.Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
	}

	protected static void Load(string scene) { Engine.LoadScene(scene, false); }
	/// <summary>The host's tap, then one frame.</summary>
	protected static void Tap(string name) { Host.Command("tap " + name); }
	protected static void Wait(float seconds) { Engine.Run(seconds); }
	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static GameProfile Profile { get { return Globals.CurrentProfile; } }
	protected static GameLevel Level { get { return Globals.CurrentProfile.CurrentLevelPlaying; } }
	protected static GamePlayer Player { get { return Globals.CurrentProfile.CurrentPlayer; } }

	/// <summary>Chooses the level on the profile as the map does (its story seen, unless told) and loads the play scene.</summary>
	protected static Main StartLevel(int level, int profile = 1, bool storySeen = true)
	{
		Globals.SwitchCurrentGameProfile(profile);
		if (Globals.CurrentItemCatalog.EquipmentList.Count == 0) Globals.CurrentItemCatalog.LoadItems();
		Profile.ChooseLevel(level);
		if (storySeen) Level.CutsceneWatched = true;
		Load("_Play");
		Wait(0.5f);
		return Find<Main>("_Main");
	}

	/// <summary>StartLevel, then Nick picked; his avatar.</summary>
	protected static GameObject Start(int level)
	{
		StartLevel(level);
		return Pick("Nick").Avatar;
	}

	protected static GamePlayer Pick(string who)
	{
		Host.Tap(GameObject.Find("btnSelect" + who));
		Wait(0.5f);
		return Player;
	}

	/// <summary>The two meet, the level drawing the piece first if it is still ahead; then one frame.</summary>
	protected static void Touch(GameObject a, GameObject piece)
	{
		piece.SetActive(true);
		Engine.Contact(a, piece, true);
		Engine.Frame(0.02f);
	}

	/// <summary>Runs until the level draws the piece.</summary>
	protected static GameObject RunTo(GameObject piece)
	{
		for (int i = 0; i < 1000 && !piece.activeInHierarchy; i++) Engine.Frame(0.02f);
		Assert.True(piece.activeInHierarchy);
		return piece;
	}
}
