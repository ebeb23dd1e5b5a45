using System.IO;
using System.Linq;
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
	protected static Main Main { get { return Find<Main>("_Main"); } }

	/// <summary>Chooses the level on the profile as the map does (its story seen, unless told), loads the play scene and waits
	/// there until the clock is past the first 1.5 s, which the game would count as a bash.</summary>
	protected static Main StartLevel(int level, int profile = 1, bool storySeen = true)
	{
		Globals.SwitchCurrentGameProfile(profile);
		if (Globals.CurrentItemCatalog.EquipmentList.Count == 0) Globals.CurrentItemCatalog.LoadItems();
		Profile.ChooseLevel(level);
		if (storySeen) Level.CutsceneWatched = true;
		Load("_Play");
		Wait(Mathf.Max(0.5f, 1.6f - Time.time));
		return Main;
	}

	/// <summary>StartLevel, then the character picked (Nick unless told); the avatar.</summary>
	protected static GameObject Start(int level, string who = "Nick", int profile = 1)
	{
		StartLevel(level, profile);
		return Pick(who).Avatar;
	}

	protected static GamePlayer Pick(string who)
	{
		Host.Tap(GameObject.Find("btnSelect" + who));
		Wait(0.5f);
		return Player;
	}

	/// <summary>The two meet, once the level has drawn the piece if it is still ahead; then one frame.</summary>
	protected static void Touch(GameObject a, GameObject piece)
	{
		Engine.Contact(a, RunTo(piece), true);
		Engine.Frame(0.02f);
	}

	/// <summary>The level's first piece of that tag.</summary>
	protected static GameObject Piece(string tag) { return Level.GameObjectsArray.First(g => g.tag == tag); }

	/// <summary>The key goes down for this frame, up two frames on.</summary>
	protected static void Key(KeyCode key) { Input.Press(key); Engine.Frame(0.02f); }

	/// <summary>Runs until the player nears the Goal, meets it, and runs until the level is finished.</summary>
	protected static void Finish()
	{
		GameObject goal = Piece("Goal");
		for (int i = 0; i < 4000 && (!goal.activeInHierarchy || Player.Avatar.transform.position.x < goal.transform.position.x - 50); i++) Engine.Frame(0.02f);
		Touch(Player.Avatar, goal);
		for (int i = 0; i < 1000 && Main.CurrentPlayState != GamePlayStates.LevelIsFinished; i++) Engine.Frame(0.02f);
	}

	/// <summary>Runs until the level draws the piece.</summary>
	protected static GameObject RunTo(GameObject piece)
	{
		for (int i = 0; i < 1000 && !piece.activeInHierarchy; i++) Engine.Frame(0.02f);
		Assert.True(piece.activeInHierarchy);
		return piece;
	}
}
