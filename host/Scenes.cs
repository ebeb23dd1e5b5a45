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
		intro.panelFade = Obj("PanelFade", null, typeof(BoxCollider), typeof(UISlicedSprite)).GetComponent<UISlicedSprite>();
		for (int i = 1; i <= 7; i++)
		{
			Transform pane = Obj("Pane" + i, strip.transform).transform;
			pane.localPosition = new Vector3((i - 1) * 5120, 0, 0);
			typeof(MenuIntro).GetField("btnSkip" + i).SetValue(intro, Button("btnSkip", pane));
			typeof(MenuIntro).GetField("btnNext" + i).SetValue(intro, Button("btnNext" + i, pane));
		}
	}

	static void MainMenu()
	{
	}

	static void LoadScene()
	{
	}

	/// <summary>The current profile's key figures, for the host's "show".</summary>
	public static void ShowProfile(TextWriter o)
	{
	}
}
