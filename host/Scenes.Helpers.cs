// The bench scene "Helpers": the small helper scripts, each on its own object, as the editor's scenes would hold them.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A bench for the small helpers, each on its own object.</summary>
	static partial void Helpers()
	{
		// Tagged MainCamera so a lookup by that tag finds it; it also carries an AudioSource for
		// helpers that play sound through the main camera.
		Obj("Main Camera", null, typeof(Camera), typeof(AudioListener), typeof(AudioSource)).tag = "MainCamera";
		UILabel clock = Add<UILabel>("ClockLabel", null);
		// MyDateTime sits on the label's own object and writes to that same label, as the play
		// scene's HUD date label is built.
		clock.gameObject.AddComponent<MyDateTime>().lDate = clock;
		Obj("Profiles", null, typeof(RESET));

		// SetHelperGraphics is ticked, and the two helper graphics are placed mirrored about the
		// centre: jump at x 200, bash at x -200, both at y -300.
		iScreens screens = Add<iScreens>("iScreens", null);
		screens.SetHelperGraphics = true;
		screens.jumpHelper = Add<ScalePositionHelpGfx>("JumpHelper", null);
		screens.jumpHelper.transform.localPosition = new Vector3(200, -300, 0);
		screens.bashHelper = Add<ScalePositionHelpGfx>("BashHelper", null);
		screens.bashHelper.transform.localPosition = new Vector3(-200, -300, 0);

		// Each part builds its own root objects, so these three calls can run in any order.
		InAppDialog();
		Shatter();
		Decorations();
	}

	/// <summary>The store's purchase dialog, off screen to the right, its failure test flag ticked.</summary>
	static void InAppDialog()
	{
		GameObject panel = Obj("Panel_InAppDialog", null, typeof(UIPanel));
		panel.transform.localPosition = new Vector3(405, 0, 0);
		Panel_InAppDialog dialog = panel.AddComponent<Panel_InAppDialog>();
		dialog.mTrans = panel.transform;
		dialog.thisPanel = panel.GetComponent<UIPanel>();
		// The panel's UIPanel starts switched off, so the dialog shows nothing until its script
		// turns it on.
		dialog.thisPanel.enabled = false;
		dialog.sfxSweepIn = new AudioClip();
		dialog.sfxSweepOut = new AudioClip();
		dialog.goError = Obj("Error", panel.transform);
		dialog.errorTitle = Add<UILabel>("ErrorTitle", dialog.goError.transform);
		dialog.errorProfileName = Add<UILabel>("ErrorProfileName", dialog.goError.transform);
		dialog.errorDescription = Add<UILabel>("ErrorDescription", dialog.goError.transform);
		dialog.errorVerbose = Add<UILabel>("ErrorVerbose", dialog.goError.transform);
		// The error and success groups, the fade and its collider, and the OK button all start
		// hidden or off.
		dialog.goError.SetActive(false);
		dialog.goSuccess = Obj("Success", panel.transform);
		dialog.successProfileName = Add<UILabel>("SuccessProfileName", dialog.goSuccess.transform);
		dialog.goSuccess.SetActive(false);
		dialog.fadeSprite = Fade("DialogFade", null);
		dialog.fadeSprite.enabled = false;
		// Fade builds through Button, so the sprite's object already holds the BoxCollider fetched
		// here.
		dialog.fadeCollider = dialog.fadeSprite.GetComponent<BoxCollider>();
		dialog.fadeCollider.enabled = false;
		dialog.btnOK = Button("btnOK", panel.transform);
		dialog.btnOK.SetActive(false);
		dialog.testFailure = true;
	}

	/// <summary>The screen shatter: three cameras that render into one texture, the shards and the tip shown over them; its shatter flag ticked.</summary>
	static void Shatter()
	{
		ScreenShatter shatter = Add<ScreenShatter>("ScreenShatter", null);
		shatter.MainCamA = Add<Camera>("MainCamA", null);
		shatter.MainCamB = Add<Camera>("MainCamB", null);
		shatter.UICam = Add<Camera>("UICam", null);
		shatter.ShatterCam = Add<Camera>("ShatterCam", null);
		// The shatter camera starts disabled while the other three cameras stay on.
		shatter.ShatterCam.enabled = false;
		shatter.renderTexture = new RenderTexture();
		shatter.ShatterObject = Obj("ShatterObject", null);
		// Three shards, each with a Rigidbody and a ScreenShatterShard, all under ShatterObject,
		// which is deactivated just after.
		for (int i = 1; i <= 3; i++) Obj("Shard" + i, shatter.ShatterObject.transform, typeof(Rigidbody), typeof(ScreenShatterShard));
		shatter.ShatterObject.SetActive(false);
		shatter.HintsAndTips = Obj("HintsAndTips", null, typeof(UILabel), typeof(HintsAndTips));
		shatter.HintsAndTips.SetActive(false);
		shatter.shatter = true;
	}

	/// <summary>The scene decorations, each on its own object.</summary>
	static void Decorations()
	{
		// Each rotator gets 90 in the field it turns by; the five types in the loop below keep
		// their default fields, each on an object named after its type.
		Add<RotateBG>("RotateBG", null).rotSpeed = 90;
		Add<RotateEGhost>("RotateEGhost", null).rotY = 90;
		Add<RotateEffects>("RotateEffects", null).rotSpeed = 90;
		foreach (Type t in new[] { typeof(RotateGears), typeof(RotateStarburst), typeof(RotateStuff), typeof(RotateZ), typeof(rotateCube) }) Obj(t.Name, null, t);

		Obj("StaticLighting", null, typeof(MeshRenderer), typeof(StaticLighting));
		Obj("StaticTreeLighting", null, typeof(MeshRenderer), typeof(StaticTreeLighting)).transform.localPosition = new Vector3(0, 0, 23881);
		// The Leaf is a plain child of the StaticRandomPosition object.
		Obj("Leaf", Obj("StaticRandomPosition", null, typeof(StaticRandomPosition)).transform);
		Add<StaticRandomRotation>("StaticRandomRotation", null).rotateX = true;
		Obj("VolcanoSmoke", null, typeof(MeshRenderer), typeof(VolcanoSmoke));
		Obj("KillGameObject", null, typeof(KillGameObject));

		// The cone starts disabled at x 1000; the trigger at the origin holds it, and a
		// Player-tagged capsule sits at x 887.5 between them.
		LightCones cone = Obj("LightCone", null, typeof(MeshRenderer), typeof(LightCones)).GetComponent<LightCones>();
		cone.transform.localPosition = new Vector3(1000, 0, 0);
		cone.enabled = false;
		GameObject trigger = Trigger("LightConeTrigger", null, typeof(LightConeTrigger));
		trigger.GetComponent<LightConeTrigger>().lightCones = cone;
		GameObject player = Obj("Player", null, typeof(CapsuleCollider));
		player.tag = "Player";
		player.transform.localPosition = new Vector3(887.5f, 0, 0);

		// Trigger adds a BoxCollider with isTrigger set, beside FloatStuff and PowerUpFX.
		GameObject powerUp = Trigger("PowerUp", null, typeof(FloatStuff), typeof(PowerUpFX));
		PowerUpFX fx = powerUp.GetComponent<PowerUpFX>();
		// PowerUpFX gets a one-element renderer array holding only the Model child's renderer; its
		// aura child starts inactive.
		fx.mRend = new Renderer[] { Obj("Model", powerUp.transform, typeof(MeshRenderer)).renderer };
		fx.aura = Obj("Aura", powerUp.transform, typeof(ParticleSystem)).particleSystem;
		fx.aura.gameObject.SetActive(false);
		fx.mParticles = Obj("Particles", powerUp.transform, typeof(ParticleSystem)).particleSystem;
		// A WorldTriggerRight-tagged object with a plain, non-trigger BoxCollider, since it is
		// built with Obj rather than Trigger.
		Obj("WorldTriggerRight", null, typeof(BoxCollider)).tag = "WorldTriggerRight";

		Portals portal = Obj("Portal", null, typeof(Animation), typeof(Portals)).GetComponent<Portals>();
		// The portal's traveller is a separate capsule with a Rigidbody, whose original scale and
		// scale factor are both one.
		portal.pTrans = Obj("PortalTraveller", null, typeof(CapsuleCollider), typeof(Rigidbody)).transform;
		portal.CharacterOriginalScale = Vector3.one;
		portal.ScaleFactor = 1;
	}
}
