/*
 * Each test loads a scene through the Play helpers, moves the clock with Wait, and drives the
 * scene with taps or Engine.Contact. It then checks scene objects, static game fields and
 * PlayerPrefs. The outro tests step through panes of a strip that moves 5120 units left per pane.
 * The others use the Helpers scene and its small scripts. Every test ends by asserting that
 * Debug.Exceptions is empty, so an exception caught from any script fails it even if the other
 * checks pass.
 */
using UnityEngine;
using Xunit;

/// <summary>The ending, and the small screens and helpers on the Helpers bench.</summary>
public class BenchTests : Play
{
	[Fact]
	public void OutroAfterTheLastLevelSavesTheWatchedFlagAndGoesBackToTheMenu()
	{
		// Profile 2 is chosen so that the watched flag lands under the key OutroWatched2, which is
		// checked below.
		GameProfile profile = Globals.SwitchCurrentGameProfile(2);
		// The LoadScene scene is sent to _Outro through this key, and the loading screen must be
		// gone within two seconds.
		PlayerPrefs.SetString("LoadScene", "_Outro");
		Load("LoadScene");
		Wait(2);
		Assert.Null(GameObject.Find("LoadScreen"));
		// Tapping btnNext1 to btnNext4 in order, two seconds apart, ends on pane 5 with the strip
		// at -4 * 5120 = -20480.
		for (int pane = 1; pane <= 4; pane++)
		{
			Tap("btnNext" + pane);
			Wait(2);
		}
		Assert.Equal(5, MenuOutro.pane);
		Assert.Equal(-4 * 5120, GameObject.Find("OutroPanels").transform.localPosition.x);
		Assert.False(profile.PlayerHasWatchedTheOutro);

		// Only the last pane's button sets the flag, and it is stored as the int 1.
		Tap("btnNext5");
		Assert.True(profile.PlayerHasWatchedTheOutro);
		Assert.Equal(1, PlayerPrefs.GetInt("OutroWatched2"));
		Wait(2);
		Assert.Null(GameObject.Find("OutroPanels"));
		// Leaving the outro points LoadScene at MainMenu, and one more second brings that scene
		// up.
		Assert.Equal("MainMenu", PlayerPrefs.GetString("LoadScene"));
		Wait(1);
		Assert.NotNull(GameObject.Find("MainMenu"));
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void OutroIgnoresSkipAndPressesForAnotherPaneOrDuringASlide()
	{
		Globals.SwitchCurrentGameProfile(1);
		Load("_Outro");
		Wait(2);
		Transform strip = GameObject.Find("OutroPanels").transform;
		// On pane 1, a press on another pane's button and a skip are both ignored, so the pane
		// stays 1 and the strip stays at 0.
		Tap("btnNext2");
		Tap("btnSkip");
		Wait(2);
		Assert.Equal(1, MenuOutro.pane);
		Assert.Equal(0, strip.localPosition.x);

		// btnNext2 is tapped while the slide from btnNext1 is still running, so it is dropped: the
		// pane ends at 2 and the strip one width over, at -5120.
		Tap("btnNext1");
		Tap("btnNext2");
		Wait(2);
		Assert.Equal(2, MenuOutro.pane);
		Assert.Equal(-5120, strip.localPosition.x);
		Assert.Equal("_Outro", Application.loadedLevelName);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void RotatorsTurnTheirObjectsAtTheirRates()
	{
		Load("Helpers");
		Wait(1);
		// After one second each object has turned by its rate, for example RotateGears by -100
		// degrees about z.
		AssertTurned("RotateBG", new Vector3(0, 0, 90));
		AssertTurned("RotateEGhost", new Vector3(0, 90, 0));
		AssertTurned("RotateEffects", new Vector3(0, 0, 90));
		AssertTurned("RotateGears", new Vector3(0, 0, -100));
		AssertTurned("RotateStuff", new Vector3(0, 75, 0));
		AssertTurned("RotateZ", new Vector3(0, 0, 75));
		AssertTurned("rotateCube", new Vector3(0, 50, 0));
		Assert.Empty(Debug.Exceptions);
	}

	static void AssertTurned(string name, Vector3 euler)
	{
		Quaternion turned = GameObject.Find(name).transform.rotation;
		// The dot product of two unit quaternions is ±1 for the same rotation, since q and -q are
		// equal turns. Checking its absolute value avoids the 0..360 wrap that comparing
		// eulerAngles would hit.
		Assert.True(Mathf.Abs(Quaternion.Dot(turned, Quaternion.Euler(euler))) > 0.9999f, name + " is at " + turned.eulerAngles);
	}

	[Fact]
	public void StaticDecorationsSettleAtStartAndTheTimedOneGoes()
	{
		Load("Helpers");
		Wait(0.1f);
		GameObject placed = GameObject.Find("StaticRandomPosition");
		Assert.True(placed.isStatic && placed.transform.Find("Leaf").gameObject.isStatic);
		// The random placement lands x in [-1000, 999].
		Assert.InRange(placed.transform.position.x, -1000, 999);
		float tilt = GameObject.Find("StaticRandomRotation").transform.eulerAngles.x;
		// eulerAngles reports angles in 0..360, so a small backward tilt appears just under 360,
		// here between 344.9 and 359.95.
		Assert.InRange(tilt, 344.9f, 359.95f);
		Assert.Equal(0.5f, Find<StaticTreeLighting>("StaticTreeLighting").percent, 3);

		// At 4.9 s KillGameObject still exists and by 5.1 s it is gone, which brackets its removal
		// around five seconds.
		Wait(4.8f);
		Assert.NotNull(GameObject.Find("KillGameObject"));
		Wait(0.2f);
		Assert.Null(GameObject.Find("KillGameObject"));
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void ScreenShatterFreezesTheFrameThrowsTheShardsAndShowsATip()
	{
		Load("Helpers");
		ScreenShatter shatter = Find<ScreenShatter>("ScreenShatter");
		Assert.False(shatter.ShatterObject.activeSelf || shatter.HintsAndTips.activeSelf);
		Wait(0.1f);
		Assert.False(shatter.shatter);
		Assert.True(shatter.ShatterCam.enabled);
		Assert.Same(shatter.renderTexture, shatter.UICam.targetTexture);
		Assert.Equal(1.4685f, shatter.MainCamA.aspect);
		ScreenShatterShard[] shards = shatter.ShatterObject.GetComponentsInChildren<ScreenShatterShard>();
		// Three shards are thrown, each with z velocity in [-3000, -2000] and x velocity in [-500,
		// 499].
		Assert.Equal(3, shards.Length);
		foreach (ScreenShatterShard shard in shards)
		{
			Vector3 v = shard.rigidbody.velocity;
			Assert.InRange(v.z, -3000, -2000);
			Assert.InRange(v.x, -500, 499);
		}
		Assert.NotEmpty(shatter.HintsAndTips.GetComponent<UILabel>().text);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void InAppDialogSlidesInWithItsFlagsOutcomeOnce()
	{
		// Pending transaction 3 makes the dialog read the profile name stored under 3ProfileName,
		// which is shown as "Robin".
		PlayerPrefs.SetInt("TransactionPending", 3);
		PlayerPrefs.SetString("3ProfileName", "Robin");
		Load("Helpers");
		Panel_InAppDialog dialog = Find<Panel_InAppDialog>("Panel_InAppDialog");
		Wait(0.5f);
		Assert.Equal(Panel_InAppDialog.PanelStatus.IN, dialog.panelStatus);
		Assert.Equal(0, dialog.mTrans.localPosition.x);
		Assert.True(dialog.goError.activeSelf && dialog.btnOK.activeSelf && dialog.thisPanel.enabled && dialog.fadeCollider.enabled);
		Assert.False(dialog.goSuccess.activeSelf);
		// Three decimal places absorb float drift in the fade.
		Assert.Equal(0.3f, dialog.fadeSprite.alpha, 3);
		Assert.Equal("Robin", dialog.errorProfileName.text);
		Assert.Equal("TRANSACTION FAILED", dialog.errorDescription.text);

		// A fresh load with the test switches set to success shows the success panel, and a cancel
		// half a second later does not bring the error back. The error text is left empty.
		Load("Helpers");
		dialog = Find<Panel_InAppDialog>("Panel_InAppDialog");
		dialog.testFailure = false;
		dialog.testSuccess = true;
		Wait(0.5f);
		dialog.testCancel = true;
		Wait(0.5f);
		Assert.True(dialog.goSuccess.activeSelf);
		Assert.False(dialog.goError.activeSelf);
		Assert.Equal("Robin", dialog.successProfileName.text);
		Assert.Equal("", dialog.errorDescription.text);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void iScreensPlacesTheHelpGraphicsForAWideScreenAndKeepsItLandscape()
	{
		// Screen and Input are static and shared by later tests, so the finally block puts back
		// the 1024x768 landscape defaults even if an assert fails.
		Screen.width = 1136;
		Screen.height = 640;
		Input.deviceOrientation = DeviceOrientation.PortraitUpsideDown;
		try
		{
			Load("Helpers");
			Wait(0.2f);
			Transform jump = GameObject.Find("JumpHelper").transform, bash = GameObject.Find("BashHelper").transform;
			// For a 1136x640 screen the helpers sit at ±340 with a y scale of 1.333, and
			// Globals.screenX still reads 1024.
			Assert.Equal(340, jump.localPosition.x);
			Assert.Equal(-340, bash.localPosition.x);
			Assert.Equal(1.333f, bash.localScale.y);
			// A device held PortraitUpsideDown still ends in a landscape screen orientation.
			Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
			Assert.Equal(1024, Globals.screenX);
			Assert.Empty(Debug.Exceptions);
		}
		finally
		{
			Screen.width = 1024;
			Screen.height = 768;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
		}
	}

	[Fact]
	public void LightConeAndPowerUpAuraWakeOnlyForTheirTriggersTag()
	{
		Load("Helpers");
		Wait(0.1f);
		LightCones cone = Find<LightCones>("LightCone");
		GameObject trigger = GameObject.Find("LightConeTrigger"), worldRight = GameObject.Find("WorldTriggerRight"), player = GameObject.Find("Player");
		GameObject powerUp = GameObject.Find("PowerUp");
		PowerUpFX fx = powerUp.GetComponent<PowerUpFX>();

		// Each trigger is first touched by the other's object, and neither wakes. After the swap,
		// the Player wakes the cone and WorldTriggerRight wakes the aura.
		Engine.Contact(worldRight, trigger, true);
		Engine.Contact(player, powerUp, true);
		Wait(0.1f);
		Assert.False(cone.enabled);
		Assert.False(fx.aura.gameObject.activeSelf);

		Engine.Contact(player, trigger, true);
		Engine.Contact(worldRight, powerUp, true);
		Wait(0.1f);
		Assert.True(cone.enabled);
		Assert.Equal(0.5f, cone.coneColor.r, 3);
		Assert.True(fx.aura.gameObject.activeSelf && fx.aura.isPlaying);
		Assert.Empty(Debug.Exceptions);
	}
}
