/*
 * Tests start level 11 through Start, place Ice pieces with Piece, and drive them with Touch,
 * Space presses and Wait. They read the tilt from Camera_A's z angle and the state from Main,
 * Level, Profile and Drift. Every test asserts that no script exception was caught.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The Ice world: the tilt trigger, ice balls, the avalanche's snow drift shaken free, the ice cluster, and the goggles for finishing.</summary>
public class IceTests : Play
{
	/// <summary>
	/// eulerAngles.z is in 0..360, so no tilt reads 0 and a 30 degree tilt reads 30.
	/// </summary>
	static float Tilt { get { return GameObject.Find("Camera_A").transform.eulerAngles.z; } }

	[Fact]
	public void AnIceLevelTiltsHitsDriftsAndAwardsTheGoggles()
	{
		GameObject nick = Start(11);
		Assert.Equal(0f, Tilt);
		// Two seconds after the trigger the camera is at 30 degrees, gravity is (100, -1100, 0)
		// and the walk animation is Slide.
		Touch(nick, Piece("RotatePlayer"));
		Wait(2);
		Assert.Equal(30f, Tilt, 2);
		Assert.Equal(new Vector3(100, -1100, 0), Physics.gravity);
		Assert.Equal("Slide", Level.WalkAnim);

		GameObject ball = Piece("IceBall");
		// A ball only stops the player once WorldTriggerLeft has set it tumbling; the hit lasts
		// about two seconds.
		Touch(GameObject.Find("WorldTriggerLeft"), ball);
		Touch(nick, ball);
		Assert.Equal(Main.GameState.ICEHIT, Main.gState);
		Assert.True(Profile.CurrentPlayer.IsIceHit);
		Wait(2);
		Assert.Equal(Main.GameState.PLAY, Main.gState);
		Assert.Equal(PlayerState.PLAYING, Profile.CurrentPlayer.CurrentState);

		Touch(nick, Piece("Avalanche"));
		Assert.Equal(Main.GameState.DRIFTED, Main.gState);
		float x = nick.transform.position.x;
		Wait(1);
		Assert.Equal(x, nick.transform.position.x);
		// At most six Space presses 0.2 s apart; the loop stops as soon as the drift lets go.
		// Until then x does not move.
		for (int i = 0; i < 6 && Main.gState == Main.GameState.DRIFTED; i++) { Key(KeyCode.Space); Wait(0.2f); }
		Assert.Equal(Main.GameState.PLAY, Main.gState);
		Wait(0.5f);
		Assert.True(nick.transform.position.x > x);

		Finish();
		Assert.True(Profile.GogglesHaveBeenAchived);
		Assert.Equal(1, PlayerPrefs.GetInt("GogglesAchieved1"));
		// The key is also in PlayerPrefs.txt on disk, not only in memory.
		Assert.Contains("GogglesAchieved1", File.ReadAllText(Path.Combine(dataPath, "PlayerPrefs.txt")));
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void TheTiltTriggerTiltsBackAndARetryFromACheckpointStartsTilted()
	{
		GameObject nick = Start(11);
		GameObject tilt = Piece("RotatePlayer");
		Touch(nick, tilt);
		Wait(2);
		// A second touch of the same trigger tilts back to 0, restoring Level.Gravity and the Run
		// animation.
		Touch(nick, tilt);
		Wait(1);
		Assert.Equal(0f, Level.CameraRotation);
		Assert.Equal(0f, Tilt);
		Assert.Equal(Level.Gravity, Physics.gravity);
		Assert.Equal("Run", Level.WalkAnim);

		Touch(nick, Piece("Checkpoint"));
		Touch(nick, GameObject.Find("WorldTriggerFloor"));
		// Up to 500 frames of 0.02 s, at most 10 s, are allowed for the respawn. A retry from the
		// checkpoint then starts tilted at 30 degrees.
		for (int i = 0; i < 500 && Main.CurrentPlayState != GamePlayStates.Playing; i++) Engine.Frame(0.02f);
		Assert.Equal(GamePlayStates.Playing, Main.CurrentPlayState);
		Assert.Equal(30f, Level.CameraRotation);
		Assert.Equal(30f, Tilt, 2);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void OnlyATumblingBallStopsThePlayerAndBallsOrAvalanchesRaiseTheFogUntilTheFloorTakesThem()
	{
		GameObject nick = Start(11);
		GameObject ball = RunTo(Piece("IceBall")), floor = GameObject.Find("WorldTriggerFloor");
		// The fog offset is 400 at rest. It rises to 500 while a ball tumbles or an avalanche
		// runs, and falls back to 400 once the floor trigger takes them.
		Assert.Equal(400f, Level.FOD_Offset_Y);
		float x = nick.transform.position.x;
		// A ball that is not tumbling lets the player run on.
		Touch(nick, ball);
		Wait(0.2f);
		Assert.False(Profile.CurrentPlayer.IsIceHit);
		Assert.True(nick.transform.position.x > x);

		Touch(GameObject.Find("WorldTriggerLeft"), ball);
		Assert.True(ball.GetComponent<Enemy_IceBall>().tumbling);
		Assert.Equal(500f, Level.FOD_Offset_Y);
		Touch(ball, floor);
		Assert.False(ball.activeSelf);
		Assert.Equal(0, Level.IceBallCount);
		Assert.Equal(400f, Level.FOD_Offset_Y);

		GameObject avalanche = RunTo(Piece("Avalanche"));
		Assert.Equal(500f, Level.FOD_Offset_Y);
		Touch(avalanche, floor);
		Assert.False(avalanche.activeSelf);
		Assert.Equal(400f, Level.FOD_Offset_Y);
		Assert.Equal(0f, CameraBehavior.magnitude);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void AShortShakeLeavesThePlayerInTheDrift()
	{
		GameObject nick = Start(11);
		Touch(nick, Piece("Avalanche"));
		float x = nick.transform.position.x;
		// One Space press shakes the drift, but the shake dies to 0 within 1.2 s and the player
		// stays held.
		Key(KeyCode.Space);
		Wait(0.2f);
		Assert.True(Drift.shakeAmount > 0);
		Wait(1);
		Assert.Equal(0f, Drift.shakeAmount);
		Assert.Equal(Main.GameState.DRIFTED, Main.gState);
		Assert.Equal(x, nick.transform.position.x);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void AnIceClusterHoldsThePlayerUntilTwoShotsShatterIt()
	{
		GameObject nick = Start(11);
		GameObject cluster = Piece("IceCluster");
		Touch(nick, cluster);
		Assert.True(Profile.CurrentPlayer.IsStuck);
		// The cluster stays active after the first bullet and goes only with the second, counting
		// one cluster destroyed.
		for (int shot = 1; shot <= 2; shot++)
		{
			Assert.True(cluster.activeSelf);
			Wait(0.5f);
			Host.Tap(GameObject.Find("btnAction"));
			Wait(0.1f);
			Touch(GameObject.Find("Bullet(Clone)"), cluster);
		}
		Assert.False(cluster.activeSelf);
		Assert.Equal(PlayerState.PLAYING, Profile.CurrentPlayer.CurrentState);
		Assert.Equal(Main.GameState.PLAY, Main.gState);
		Assert.Equal(1, Profile.CurrentPlayer.NumberOfIceClustersPlayerHasDestroyed);
		Assert.Empty(Debug.Exceptions);
	}
}
