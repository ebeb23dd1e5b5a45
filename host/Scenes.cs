// The scenes and prefabs the engine's editor would hold, built in code: the named objects and tags the game's scripts look up, with their scripts and inspector fields.
using System;
using System.IO;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The scene the game starts in: the one that holds MenuIntro.</summary>
	public const string First = "_Intro";

	public static void Build(string name)
	{
		switch (name)
		{
			case "_Intro": Intro(); break;
			case "MainMenu": MainMenu(); break;
			case "LoadScene": LoadScene(); break;
			case "_Play": Play(); break;
			case "_Outro": Outro(); break;
			case "Helpers": Helpers(); break;
			default: throw new ArgumentException("no scene named " + name);
		}
	}

	// Each in a file of its own: Scenes.Play.cs (Prefabs in Scenes.Prefabs.cs), Scenes.Outro.cs, Scenes.Helpers.cs.
	static partial void Play();
	static partial void Prefabs();
	static partial void Outro();
	static partial void Helpers();

	// ---- building blocks ----

	public static GameObject Obj(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null) go.transform.SetParentLocal(parent);
		return go;
	}

	public static T Add<T>(string name, Transform parent) where T : Component
	{
		return Obj(name, parent, typeof(T)).GetComponent<T>();
	}

	/// <summary>A tappable NGUI button: a sprite with a collider.</summary>
	public static GameObject Button(string name, Transform parent)
	{
		return Obj(name, parent, typeof(BoxCollider), typeof(UISlicedSprite));
	}

	/// <summary>A screen fade: a sprite whose collider holds back taps while it shows.</summary>
	static UISlicedSprite Fade(string name, Transform parent)
	{
		return Button(name, parent).GetComponent<UISlicedSprite>();
	}

	public static void Camera(string name)
	{
		Obj(name, null, typeof(Camera), typeof(AudioListener)).tag = "MainCamera";
	}

	// ---- scenes ----

	/// <summary>The story intro: seven panes side by side on one strip, each with Skip and Next.</summary>
	static void Intro()
	{
		Camera("Main Camera");
		GameObject strip = Obj("IntroPanels", null);
		MenuIntro intro = strip.AddComponent<MenuIntro>();
		intro.intro = true;
		intro.playIntroMusic = true;
		intro.audioParent = Obj("IntroMusic", null, typeof(AudioSource)).transform;
		intro.sfxLoop = Add<AudioSource>("SfxLoop", null);
		intro.sfxOneShot = Add<AudioSource>("SfxOneShot", null);
		intro.panelFade = Fade("PanelFade", null);
		Panes(intro, 7);
	}

	/// <summary>A story strip's panes, 5120 apart, each with the Skip and Next buttons the menu's btnSkipN and btnNextN fields hold.</summary>
	static void Panes(MonoBehaviour menu, int count)
	{
		for (int i = 1; i <= count; i++)
		{
			Transform pane = Obj("Pane" + i, menu.transform).transform;
			pane.localPosition = new Vector3((i - 1) * 5120, 0, 0);
			menu.GetType().GetField("btnSkip" + i).SetValue(menu, Button("btnSkip", pane));
			menu.GetType().GetField("btnNext" + i).SetValue(menu, Button("btnNext" + i, pane));
		}
	}

	/// <summary>The menu strip: profile slots, the map's level buttons, achievement tiles and Eman idling.</summary>
	static void MainMenu()
	{
		Camera("Main Camera");
		MenuMain menu = Obj("MainMenu", null).AddComponent<MenuMain>();
		Transform slots = Obj("Slots", menu.transform).transform, map = Obj("Map", menu.transform).transform;
		map.localPosition = new Vector3(0, 768, 0);
		menu.btnSlots = new GameObject[3];
		for (int i = 0; i < menu.btnSlots.Length; i++) menu.btnSlots[i] = Button("btnSlot" + (i + 1), slots);
		menu.btnLevels = new GameObject[27];
		for (int i = 0; i < menu.btnLevels.Length; i++) menu.btnLevels[i] = Button("btnLevel" + (i - 1), map);
		Transform tiles = Obj("Achievements", menu.transform).transform;
		foreach (string[] a in Achievements) Tile(a, tiles);
		Animation eman = Obj("_Eman", menu.transform, typeof(Animation), typeof(EmanStartup)).GetComponent<Animation>();
		eman.clip = new AnimationClip { name = "Idle" };
		eman.wrapMode = WrapMode.Loop;
	}

	/// <summary>The achievement tiles as the menu's editor scene sets them: name (digits), counted key, title, description, start, target, tier.</summary>
	static readonly string[][] Achievements =
	{
		new[] { "1", "MortarboardAchieved", "Graduate", "Earn the mortarboard in the tutorial.", "0", "1", "0" },
		new[] { "2", "WingsAchieved", "Take Flight", "Finish a Mech level.", "0", "1", "1" },
		new[] { "3", "GogglesAchieved", "Brass Goggles", "Finish an Ice level.", "0", "1", "2" },
		new[] { "4", "OutroWatched", "The End", "Watch the ending.", "0", "1", "3" },
	};

	static void Tile(string[] a, Transform parent)
	{
		MenuAchievements tile = Obj(a[0], parent).AddComponent<MenuAchievements>();
		Transform t = tile.transform;
		tile.achievement = a[1]; tile.title = a[2]; tile.description = a[3];
		tile.achieveStart = int.Parse(a[4]); tile.achieveTarget = int.Parse(a[5]); tile.difficult = int.Parse(a[6]);
		tile.trophy1 = Obj("Trophy1", t); tile.trophy2 = Obj("Trophy2", t); tile.trophy3 = Obj("Trophy3", t); tile.trophy4 = Obj("Trophy4", t);
		tile.glimmer = Obj("Glimmer", t, typeof(ParticleSystem));
		tile.lockIcon = Obj("Lock", t);
		tile.lblTitle = Add<UILabel>("Title", t); tile.goTitle = tile.lblTitle.gameObject;
		tile.lblDesc = Add<UILabel>("Description", t); tile.goDescription = tile.lblDesc.gameObject;
		tile.backgroundNormal = Obj("BackgroundNormal", t); tile.backgroundAwarded = Obj("BackgroundAwarded", t);
		tile.progressWindow = Obj("ProgressWindow", t);
		tile.progressBar = Obj("ProgressBar", tile.progressWindow.transform).transform;
		tile.completed = Add<UILabel>("Completed", tile.progressWindow.transform);
	}

	/// <summary>The loader: it fades in, loads the scene named in "LoadScene" on top of itself and fades away once that scene reports it is loaded.</summary>
	static void LoadScene()
	{
		Camera("Loader Camera");
		MenuLoadScreen loader = Obj("LoadScreen", null).AddComponent<MenuLoadScreen>();
		Transform t = loader.transform;
		loader.thisScene = loader.gameObject;
		loader.panelFade = Fade("PanelFade", t);
		loader.introGraphic = Add<UITexture>("IntroGraphic", t);
		loader.border1 = Add<UITexture>("Border1", t);
		loader.border2 = Add<UITexture>("Border2", t);
		loader.box = Add<UITexture>("Box", t);
		loader.text1 = Add<UILabel>("Text1", t);
		loader.text2 = Add<UILabel>("Hints", t);
		loader.text2.gameObject.AddComponent<HintsAndTips>();
	}

	/// <summary>The current profile's key figures, for the host's "show".</summary>
	public static void ShowProfile(TextWriter o)
	{
		GameProfile p = Globals.CurrentProfile;
		if (p == null) return;
		GameLevel level = p.CurrentLevelPlaying;
		o.WriteLine("profile " + p.ProfileID + "  coins " + p.TotalNumberOfCoins + "  last level " + p.LastLevelPlayed
			+ (level == null ? "" : "  playing " + level.LevelNumber + " (" + level.GetType().Name + ")")
			+ ((object)p.CurrentPlayer == null ? "" : "  as " + p.CurrentPlayer.PlayerSaveName));
	}
}
