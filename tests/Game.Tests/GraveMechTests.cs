/*
 * Tests start a level by number through Start, place a named obstacle with Piece and collide it
 * with Touch. They then tap btnAction or btnJump and wait, checking player flags, Main.gState and
 * PlayerPrefs. Bot and Shoot are the shared steps of the Mech shootout: Bot places a MegaBot and
 * touches it with WorldTriggerRight, and Shoot fires and lands the bullet on a given part. Every
 * test asserts that no script exception was caught.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The Grave and Mech worlds' foes: fences, tombs and zombie arms; the MegaBot, MiniBots and laser fences; the wings a Mech level gives.</summary>
public class GraveMechTests : Play
{
	/// <summary>Once the gun has cooled down, fires in the shootout and lands the bullet on the target.</summary>
	static void Shoot(GameObject target)
	{
		// Without this half second, a second call right after a first would tap while the gun is
		// still cooling down.
		Wait(0.5f);
		Tap("btnAction");
		Wait(0.1f);
		Touch(GameObject.Find("Bullet(Clone)"), target);
	}

	static GameObject Bot()
	{
		GameObject bot = Piece("MegaBot");
		Touch(GameObject.Find("WorldTriggerRight"), bot);
		return bot;
	}

	[Fact]
	public void AGraveFenceAndTombAreBashedDownAndTheZombieArmsPunchedOff()
	{
		Start(2);
		GameObject fence = Piece("Fence");
		// Touching the fence sticks the player. A single tap disables its collider, counts it, and
		// returns the player to PLAYING.
		Touch(Player.Avatar, fence);
		Assert.True(Player.IsStuck);
		Assert.Equal(Main.GameState.STUCK, Main.gState);
		Tap("btnAction");
		Assert.False(fence.collider.enabled);
		Assert.Equal(1, Player.NumberOfFencesPlayerHasDestroyed);
		Assert.Equal(PlayerState.PLAYING, Player.CurrentState);

		Wait(2);
		GameObject arms = Piece("ZombieArms");
		Touch(Player.Avatar, arms);
		Assert.True(Player.IsGrabbed);
		Assert.Equal(Main.GameState.GRABBED, Main.gState);
		// The arms take two taps: after the first the player is still grabbed.
		Tap("btnAction");
		Assert.True(Player.IsGrabbed);
		Tap("btnAction");
		Assert.Equal(1, Player.NumberOfZombieArmsPlayerHasKilled);
		Assert.Equal(PlayerState.PLAYING, Player.CurrentState);
		Assert.Equal(Main.GameState.PLAY, Main.gState);

		// The tombstone is a child of the arms. Bashing it frees the player, whose x then grows
		// over half a second.
		Touch(Player.Avatar, arms.transform.Find("Tombstone").gameObject);
		Assert.True(Player.IsStuck);
		Tap("btnAction");
		Assert.Equal(1, Player.NumberOfTombstonesPlayerHasDestroyed);
		float x = Player.Avatar.transform.position.x;
		Wait(0.5f);
		Assert.True(Player.Avatar.transform.position.x > x);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void EmansBlastTearsTheArmsOffInOneGoOnceCharged()
	{
		// Every Eman part is set to level 3 for profile 1 (keys 1_ plus the part name). One tap
		// then frees the player between 0.5 s and 1 s, with the arms counted once.
		foreach (string part in new[] { "EmanHead", "EmanChest", "EmanHands", "EmanLegs", "EmanFeet" }) PlayerPrefs.SetInt("1_" + part, 3);
		Start(3, "Eman");
		Touch(Player.Avatar, Piece("ZombieArms"));
		Tap("btnAction");
		Wait(0.5f);
		Assert.True(Player.IsGrabbed);
		Wait(0.5f);
		Assert.False(Player.IsGrabbed);
		Assert.Equal(1, Player.NumberOfZombieArmsPlayerHasKilled);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void ArmsNotPunchedOffHoldThePlayerWhomTheFogSparesThoughItTakesTheTombAndGrabAgainOnTheRetry()
	{
		Start(4);
		GameObject arms = Piece("ZombieArms"), fog = GameObject.Find("FogOfDeath");
		Touch(Player.Avatar, arms);
		float x = Player.Avatar.transform.position.x;
		// A jump while grabbed does nothing: after two seconds x is unchanged and the camera sits
		// at x + 56.
		Tap("btnJump");
		Wait(2);
		Assert.False(Player.IsJumping);
		Assert.True(Player.IsGrabbed);
		Assert.Equal(x, Player.Avatar.transform.position.x);
		Assert.Equal(x + 56, Main.goCam.transform.position.x);
		// The fog spares a grabbed player but still takes the tombstone within half a second. The
		// floor trigger is what kills.
		Touch(Player.Avatar, fog);
		Assert.False(Player.IsPlayerDead);
		GameObject tomb = arms.transform.Find("Tombstone").gameObject;
		Touch(fog, tomb);
		Wait(0.5f);
		Assert.False(tomb.activeSelf);
		Touch(Player.Avatar, GameObject.Find("WorldTriggerFloor"));
		Assert.True(Player.IsPlayerDead);
		Assert.Equal(GamePlayStates.Died, Main.CurrentPlayState);

		Wait(4);
		// The retry after four seconds puts fresh arms in play, and they grab again.
		Tap("btnSelectNick");
		Wait(1);
		Touch(Player.Avatar, Piece("ZombieArms"));
		Assert.True(Player.IsGrabbed);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void AStillBashingPlayerBreaksAMiniBotOnContactButNotTheWall()
	{
		Start(7);
		// Tapping before contact means the player is still bashing on arrival. That breaks the
		// MiniBot, but a wall still sticks the player with its collider on, until the contact
		// ends.
		Tap("btnAction");
		Touch(Player.Avatar, Piece("MiniBot"));
		Assert.Equal(1, Player.NumberOfMinibotsPlayerHasDestroyed);
		Assert.Equal(PlayerState.PLAYING, Player.CurrentState);

		GameObject wall = Piece("Wall1");
		Touch(Player.Avatar, wall);
		Assert.True(Player.IsStuck);
		Assert.True(wall.collider.enabled);
		Engine.Contact(Player.Avatar, wall, false);
		Assert.Equal(PlayerState.PLAYING, Player.CurrentState);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void AMegaBotIsShotDownAndFinishingTheMechLevelAchievesTheWings()
	{
		Start(6, "Nick", 2);
		GameObject fence = Piece("Fence");
		// The fence's Laser child leaves the game state at PLAY; only the fence itself sticks the
		// player.
		Touch(Player.Avatar, fence.transform.Find("Laser").gameObject);
		Assert.Equal(Main.GameState.PLAY, Main.gState);
		Touch(Player.Avatar, fence);
		Assert.True(Player.IsStuck);
		Tap("btnAction");
		Assert.Equal(1, Player.NumberOfFencesPlayerHasDestroyed);

		GameObject bot = Bot();
		Assert.True(Player.IsShootout);
		Assert.True(Player.GunIsShowing);
		// Two head shots leave hit false; the third shot, on the body, sets it and ends the
		// shootout with the gun put away.
		Shoot(bot.transform.Find("Head").gameObject);
		Shoot(bot.transform.Find("Head").gameObject);
		Assert.False(bot.GetComponent<EnemyBaseScript>().hit);
		Shoot(bot);
		Assert.True(bot.GetComponent<EnemyBaseScript>().hit);
		Assert.Equal(1, Player.NumberOfMegabotsPlayerHasDestroyed);
		Assert.False(Player.GunIsShowing);
		Assert.Equal(Main.GameState.PLAY, Main.gState);

		Finish();
		Assert.True(Profile.WingsHaveBeenAchived);
		// Only WingsAchieved2 becomes 1 for this start, while WingsAchieved1 stays 0.
		Assert.Equal(1, PlayerPrefs.GetInt("WingsAchieved2"));
		Assert.Equal(0, PlayerPrefs.GetInt("WingsAchieved1"));
		Assert.Empty(Debug.Exceptions);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheBotsShotFlingsAPlayerLeftInTheShootoutUnlessHeClosesIn(bool closes)
	{
		Start(8);
		GameObject bot = Bot();
		if (closes) Touch(Player.Avatar, bot.transform.Find("StopShooting").gameObject);
		Wait(4.5f);
		// Without closing in, the bot's shot leaves the player with y velocity 750 after 4.5 s.
		// Touching StopShooting first keeps it at 0. The shootout goes on in both cases.
		Assert.Equal(closes ? 0f : 750f, Player.Avatar.rigidbody.velocity.y);
		Assert.True(Player.IsShootout);
		Assert.Empty(Debug.Exceptions);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheSpinAttackKillsAtOnceUnlessTheBotIsDown(bool down)
	{
		Start(9);
		GameObject bot = Bot();
		// Three head shots put the bot down, after which the spin attack no longer kills.
		if (down) for (int i = 0; i < 3; i++) Shoot(bot.transform.Find("Head").gameObject);
		Touch(Player.Avatar, bot.transform.Find("SpinAttack").gameObject);
		Assert.Equal(!down, Player.IsPlayerDead);
		Assert.Equal(down ? GamePlayStates.Playing : GamePlayStates.Died, Main.CurrentPlayState);
		Assert.Empty(Debug.Exceptions);
	}
}
