// The play scene "_Play": Main with its menu, panels, buttons and labels, the three players with their portals, the camera rig with the world triggers, the sounds and the world tutorial.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The outfit pieces SwitchEquipment puts on by default (eyes, guns, Eman's ghost and junk parts); the store's own are in its tables.</summary>
	static readonly string[] DefaultGear = {
		"_Store/Nick/Nick_Eyes", "_Store/Nick/Nick_Gun", "_Store/Nick/Nick_Chest", "_Store/Nick/Nick_Legs_Jeans",
		"_Store/Jane/Jane_Eyes", "_Store/Jane/Jane_Gun", "_Store/Jane/Jane_Hair_Pony", "_Store/Jane/Jane_Chest_Shirt_Pink", "_Store/Jane/Jane_Legs_Jeans",
		"_Store/Eman/eMan_Head_Ghost", "_Store/Eman/eMan_Chest_Ghost", "_Store/Eman/eMan_Hands_Ghost", "_Store/Eman/eMan_Legs_Ghost", "_Store/Eman/eMan_Feet_Ghost" };

	/// <summary>Every outfit piece the avatars can wear: a prefab holding one skinned mesh, registered under its path.</summary>
	public static void Gear()
	{
		foreach (string path in DefaultGear) Prefab(path, null, null, typeof(SkinnedMeshRenderer));
		foreach (string[,] table in new[] { StoreNick.storeItems, StoreJane.storeItems, StoreEman.storeItems })
			for (int i = 0; i <= table.GetUpperBound(0); i++)
				if (table[i, 10].Length > 0) Prefab(table[i, 10], null, null, typeof(SkinnedMeshRenderer));
	}

	static partial void Play()
	{
		Prefabs();
		Gear();

		// Main first: its Start finds the panels' buttons before MenuPlay's Start hides the panels.
		Main main = Add<Main>("_Main", null);
		foreach (string s in new[] { "SFX_Music", "SFX_Ambience", "SFX_NoPitch1", "SFX_NoPitch2", "SFX_NoPitch3", "SFX_NoPitch4", "SFX_NoPitch5", "SFX_Pitched1", "SFX_Pitched2" })
			Add<AudioSource>(s, null);
		GameObject uiCam = Obj("UICamera", null, typeof(Camera));
		uiCam.tag = "UICam";
		Obj("_Level", null);

		// The in-level menu and its panels.
		MenuPlay menu = Add<MenuPlay>("PlayMenu", null);
		Transform ui = menu.transform;
		Add<UILabel>("WorldLevel", ui);
		Add<UILabel>("TotalCoins", ui);
		foreach (string b in new[] { "btnJump", "btnAction", "btnSelectNick", "btnSelectJane", "btnSelectEman" }) Button(b, ui);
		main.publicHelpJumpBox = HelpBox("HelpJumpBox", ui);
		main.publicHelpActionBox = HelpBox("HelpActionBox", ui);

		main.pPanel = Add<PanelPause>("PanelPause", ui);
		Transform pause = main.pPanel.transform;
		pause.gameObject.tag = "PAUSE";
		foreach (string b in new[] { "btnPauseQuit", "btnPauseRestart", "btnPauseStore", "btnPauseMap" }) Button(b, pause);
		menu.soundVolume = Slider("SoundVolume", pause, menu.gameObject);
		menu.musicVolume = Slider("MusicVolume", pause, menu.gameObject);
		main.btnDateTime = Button("btnDateTime", pause);
		main.dateTimeMark = Add<UISlicedSprite>("btnDateTimeMark", main.btnDateTime.transform);
		menu.panelPause = pause.gameObject;

		main.wPanel = Add<PanelWinner>("PanelScore", ui);
		main.wPanel.gameObject.tag = "SCORE";
		main.wPanel.btnScoreContinue = Button("btnScoreContinue", main.wPanel.transform);
		main.wPanel.btnScoreMap = Button("btnScoreMap", main.wPanel.transform);
		main.wPanel.btnScoreReplay = Button("btnScoreReplay", main.wPanel.transform);
		main.wPanel.btnScoreStore = Button("btnScoreStore", main.wPanel.transform);
		menu.panelScore = main.wPanel.gameObject;

		menu.panelScreenFade = Obj("PanelScreenFade", ui);
		menu.panelFade = Fade("PanelFade", menu.panelScreenFade.transform);

		// The story panel: one page per cutscene, named by the number Main gives it (a world's first level less one).
		main.cPanel = Add<Cutscenes>("PanelCutscene", ui);
		main.cPanel.gameObject.tag = "CUTSCENE";
		main.cPanel.pages = Obj("pages", main.cPanel.transform).transform;
		foreach (int page in new[] { -1, 5, 10, 15, 20 }) Obj(page.ToString(), main.cPanel.pages, typeof(UITexture));
		Button("btnCutsceneNext", main.cPanel.transform);
		Add<UILabel>("Label", Button("btnCutsceneContinue", main.cPanel.transform).transform).text = "CONTINUE";

		// The counters that show once the world's tutorial is done.
		GameObject hud = Obj("HUD", ui);
		main.uiCrates = Add<UI_Crates>("Crates", hud.transform);
		main.uiCrates._child = new UI_Crates_Child[5];
		for (int i = 0; i < 5; i++)
		{
			main.uiCrates._child[i] = Add<UI_Crates_Child>("Crate" + i, main.uiCrates.transform);
			main.uiCrates._child[i]._crate = new GameObject[6];
			for (int w = 0; w < 6; w++) main.uiCrates._child[i]._crate[w] = Add<UISlicedSprite>("World" + w, main.uiCrates._child[i].transform).gameObject;
		}
		main.uiCollectibles = Add<UI_Collectibles>("Collectibles", hud.transform);
		main.uiCollectibles._icon = Add<UISlicedSprite>("Icon", main.uiCollectibles.transform);
		main.uiCollectibles._label = Add<UILabel>("Count", main.uiCollectibles.transform);
		main.dateTimeLabel = Add<UILabel>("DateTime", hud.transform);
		main.dateTimeLabel.gameObject.AddComponent<MyDateTime>().lDate = main.dateTimeLabel;
		hud.SetActive(false);

		// The camera rig Main moves, with the cameras and the left, right and floor triggers.
		main.goCam = Obj("_Camera", null);
		GameObject camA = Obj("Camera_A", main.goCam.transform, typeof(Camera), typeof(AudioListener), typeof(CameraBehavior));
		camA.tag = "MainCamera";
		main.mMainCam = camA.GetComponent<Camera>();
		Obj("Camera_B", main.goCam.transform, typeof(Camera));
		Trigger("WorldTriggerLeft", main.goCam.transform, typeof(WorldTriggerLeft));
		Trigger("WorldTriggerRight", main.goCam.transform, typeof(WorldTriggerRight)).transform.localPosition = new Vector3(Globals.RightWorldTriggerOriginalOffset, 0, 0);
		Trigger("WorldTriggerFloor", main.goCam.transform, typeof(WorldTriggerFloor));
		GameObject fog = Trigger("FogOfDeath", null, typeof(WorldTriggerFOD));
		Obj("FOD_Helper", fog.transform);
		main.fodSoundNear = Obj("FOD_SoundNear", fog.transform, typeof(AudioSource), typeof(PositionalSounds)).GetComponent<AudioSource>();
		main.fodSoundFar = Obj("FOD_SoundFar", fog.transform, typeof(AudioSource), typeof(PositionalSounds)).GetComponent<AudioSource>();
		WhiteNoise noise = Obj("WhiteNoise", null, typeof(AudioSource), typeof(WhiteNoise)).GetComponent<WhiteNoise>();
		noise.mAudio = noise.GetComponent<AudioSource>();

		// The players: each avatar carries its player script, with its portal and picker arrow beside it.
		Transform players = Obj("_Players", null).transform;
		Player<PlayerNick>("Nick", "Jake 1", players, main, SwitchEquipment.Character.NICK);
		Player<PlayerJane>("Jane", "Jake", players, main, SwitchEquipment.Character.JANE);
		PlayerEman eman = Player<PlayerEman>("Eman", "eMan", players, main, SwitchEquipment.Character.EMAN);
		eman.gameObject.AddComponent<EmanStartup>();
		Obj("eMan_Default", eman.transform, typeof(SkinnedMeshRenderer));
		eman.shootFX = Obj("ShootFX", eman.transform);
		eman.blastFX = Obj("BlastFX", eman.transform, typeof(ParticleSystem));
		eman.RocketExhaust = Add<ParticleSystem>("RocketExhaust", eman.transform);
		eman.bulletSpawnLeft = Obj("BulletSpawnLeft", eman.transform).transform;

		// The power-ups the level places (GameLevel.PlacePowerUpItems finds them by name).
		foreach (string p in new[] { "_PowerUp_Wings", "_PowerUp_Goggles", "_PowerUp_MoneyBag", "_PowerUp_Safe", "_PowerUp_Flag" })
		{
			PowerUpFX fx = Trigger(p, null, typeof(MeshRenderer), typeof(PowerUpFX), typeof(FloatStuff)).GetComponent<PowerUpFX>();
			fx.gameObject.tag = "InAppTrigger";
			fx.mRend = new Renderer[] { fx.GetComponent<MeshRenderer>() };
			fx.aura = Add<ParticleSystem>("Aura", fx.transform);
			fx.mParticles = Add<ParticleSystem>("Particles", fx.transform);
			fx.main = main;
			fx.UICamera = uiCam.GetComponent<Camera>();
			fx.MainCamera = main.mMainCam;
		}

		// The world's first-time tutorial: two pages side by side; it shows the HUD when done or already seen.
		MenuCutscenes tutorial = Add<MenuCutscenes>("_Tutorial", null);
		tutorial.main = hud;
		tutorial.cutsceneObj = tutorial.gameObject;
		tutorial.panelInstructions = Add<UITexture>("Instructions", tutorial.transform);
		tutorial.btnNext1 = Button("btnNext1", tutorial.transform);
		tutorial.btnNext2 = Button("btnNext2", Obj("Page2", tutorial.transform).transform);
		tutorial.btnNext2.transform.parent.localPosition = new Vector3(5120, 0, 0);
		tutorial.panelFade = Fade("TutorialFade", tutorial.transform);
	}

	static GameObject HelpBox(string name, Transform parent)
	{
		GameObject box = Obj(name, parent);
		Add<UILabel>("Label", box.transform);
		return box;
	}

	static UISlider Slider(string name, Transform parent, GameObject receiver)
	{
		UISlider slider = Obj(name, parent, typeof(BoxCollider), typeof(UISlider)).GetComponent<UISlider>();
		slider.eventReceiver = receiver;
		return slider;
	}

	static GameObject Trigger(string name, Transform parent, params Type[] components)
	{
		GameObject go = Obj(name, parent, components);
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go;
	}

	/// <summary>An avatar "_Player&lt;who&gt;" (tag Player) with the parts GamePlayer reaches: gun, wings, goggles, flag, vine trigger, the shooting bone, the punch clips whose event lands the blow; its portal and arrow.</summary>
	static T Player<T>(string who, string rig, Transform players, Main main, SwitchEquipment.Character character) where T : GamePlayer
	{
		GameObject avatar = Obj("_Player" + who, players, typeof(T), typeof(Animation), typeof(Rigidbody), typeof(CapsuleCollider), typeof(AnimEvents));
		avatar.tag = "Player";
		SwitchEquipment gear = avatar.AddComponent<SwitchEquipment>();
		gear.character = character;
		gear.gameChar = true;
		T player = avatar.GetComponent<T>();
		player._main = main;
		player.mainCollider = avatar.GetComponent<CapsuleCollider>();
		Transform bone = avatar.transform;
		foreach (string part in new[] { rig, rig + " Pelvis", rig + " Spine", rig + " Spine1" }) bone = Obj(part, bone).transform;
		player.shootMixTrans = bone;
		Obj("Gun", avatar.transform);
		Obj("Body", avatar.transform, typeof(SkinnedMeshRenderer));
		player.bulletSpawn = Obj("BulletSpawn", avatar.transform).transform;
		player.wings = Obj("Wings", avatar.transform).transform;
		Obj("Wing1", player.wings, typeof(Animation));
		Obj("Wing2", player.wings, typeof(Animation));
		player.goggles = Obj("Goggles", avatar.transform).transform;
		player.flag = Obj("Flag", avatar.transform).transform;
		player.vineTrigger = Trigger("VineTrigger", avatar.transform).GetComponent<Collider>();
		player.vineTrans = player.vineTrigger.transform;
		player.suitAura = Add<ParticleSystem>("SuitAura", avatar.transform);
		AnimationClip punch = new AnimationClip();
		punch.AddEvent(new AnimationEvent { functionName = "HandlePunchLanded" });
		foreach (string clip in new[] { "PunchLeft", "PunchRight", "JunglePunchLeft", "JunglePunchRight" }) avatar.animation.AddClip(punch, clip);
		Obj("_Player" + who + "Portal", players, typeof(Animation), typeof(Portals)).GetComponent<Portals>().pTrans = avatar.transform;
		Transform arrow = Obj("_Player" + who + "Arrow", players).transform;
		Obj("ArrowPrefab", arrow);
		Add<UILabel>("Label", arrow);
		return player;
	}
}
