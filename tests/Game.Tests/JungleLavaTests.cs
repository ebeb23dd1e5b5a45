/*
 * Plays levels 16 and 21 through the shared Play helpers. Each test starts a level, picks a
 * character, then drives contacts, key presses and taps frame by frame and checks the player's
 * state, the game state and the profile's counters. DieAndRetry is used by the death cases. It
 * steps frames until the level is back waiting for a pick, after which Pick must be called again
 * to get the new avatar. Every test ends by checking that nothing was logged to Debug.Exceptions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The Jungle world's vines, plants and chickens and the Lava world's gators, fireballs and lava, met in their levels.</summary>
public class JungleLavaTests : Play
{
	/// <summary>Runs until the player is dead and the level is back waiting for a pick.</summary>
	static void DieAndRetry()
	{
		// The loop is capped at 1000 frames of 0.02 s, which is 20 s of game time, so a level that
		// never returns to the pick screen fails the assert below instead of hanging the run.
		for (int i = 0; i < 1000 && Main.CurrentPlayState != GamePlayStates.WaitingForPlayerToBePicked; i++) Engine.Frame(0.02f);
		Assert.Equal(GamePlayStates.WaitingForPlayerToBePicked, Main.CurrentPlayState);
	}

	[Fact]
	public void JungleVinesAreSwungFlippedAndLeftAndChickensCaught()
	{
		GameObject nick = Start(16);
		GameObject chicken = Piece("ChickenSmall");
		Touch(nick, chicken);
		Assert.False(chicken.activeSelf);
		Assert.Equal(1, Player.NumberOfChickensPlayerHasCollected);
		// On a fresh profile a small chicken is worth one coin, so the total reads "1", and the
		// collectibles label counts it as the first of four.
		Assert.Equal("1", Find<UILabel>("TotalCoins").text);
		Assert.Equal("1/4", Main.uiCollectibles._label.text);

		Enemy_SwingVine vine = Piece("SwingVine").GetComponent<Enemy_SwingVine>();
		RunTo(vine.gameObject);
		// The key goes down a frame before the contact and comes up two frames on, so the touch on
		// the next line happens while the action is held, which a swing vine needs before it
		// catches.
		Key(KeyCode.LeftShift);
		Touch(nick, vine.transform.Find("Vine").gameObject);
		Assert.Equal(PlayerState.VINESWING, Player.CurrentState);
		Assert.Equal(Main.GameState.VINESWING, Main.gState);
		// While swinging, the avatar is reparented under the vine's trigger so it moves with the
		// vine.
		Assert.Same(Player.vineTrigger.transform, nick.transform.parent);
		Assert.True(vine.hasBeenGrabbedAlready);
		Assert.Equal(1, Player.NumberOfVinesPlayerHasGrabbed);

		// Jumping off puts the avatar back under "_Players" and launches it at a fixed (100, 400,
		// 0), whatever the swing's phase.
		Host.Tap(GameObject.Find("btnJump"));
		Assert.Equal(PlayerState.VINEJUMP, Player.CurrentState);
		Assert.Equal(Main.GameState.PLAY, Main.gState);
		Assert.Equal("_Players", nick.transform.parent.name);
		Assert.Equal(new Vector3(100, 400, 0), nick.rigidbody.velocity);
		// Landing on ground is what ends the vine jump and returns the player to PLAYING.
		Touch(nick, Piece("Ground"));
		Assert.Equal(PlayerState.PLAYING, Player.CurrentState);

		Touch(nick, Piece("GrabVine"));
		// The action tap at a grab vine holds the player in VINEGRAB for under 0.4 s. The player
		// is then flung straight up at 1000 while play carries on.
		Host.Tap(GameObject.Find("btnAction"));
		Assert.Equal(PlayerState.VINEGRAB, Player.CurrentState);
		Wait(0.4f);
		Assert.Equal(PlayerState.PLAYING, Player.CurrentState);
		Assert.Equal(new Vector3(0, 1000, 0), nick.rigidbody.velocity);
		Assert.Equal(GamePlayStates.Playing, Main.CurrentPlayState);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void LavaGatorsAreRiddenOrBite()
	{
		GameObject nick = Start(21), left = GameObject.Find("WorldTriggerLeft");
		Enemy_LavaGator large = Piece("GatorLG").GetComponent<Enemy_LavaGator>();
		// A gator is set swimming by contact with the left world trigger, not by the player.
		Touch(left, large.gameObject);
		Assert.Equal(Enemy_LavaGator.EnemyState.Swim, large.eState);
		// Touching a swimming large gator makes the player ride it, and the ride counts as one
		// gator surfed.
		Touch(nick, large.gameObject);
		Assert.Equal(Enemy_LavaGator.EnemyState.Rider, large.eState);
		Assert.Equal(1, Player.NumberOfGatorsPlayerHasSurfed);

		Enemy_LavaGator medium = Piece("GatorMED").GetComponent<Enemy_LavaGator>();
		Touch(left, medium.gameObject);
		Touch(left, Piece("GatorSM"));
		Wait(0.5f);
		// The medium gator's "Mouth" child is the biting part. The avatar is reparented to it, and
		// a second later the gator sinks.
		Touch(nick, medium.transform.Find("Mouth").gameObject);
		Assert.Equal(Main.GameState.GATORBITE, Main.gState);
		Assert.Equal("Mouth", nick.transform.parent.name);
		Wait(1);
		Assert.Equal(Enemy_LavaGator.EnemyState.Sink, medium.eState);
		DieAndRetry();
		// After the retry the bitten gator is back to Idle, so level reset also restores gators.
		Assert.Equal(Enemy_LavaGator.EnemyState.Idle, medium.eState);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void AFireballOrLavaKillsAfterItsTimeOnEveryLifeNotOnlyTheFirst()
	{
		GameObject nick = Start(21), fireball = Piece("Fireball"), lava = Piece("Lava");
		// The loop runs two lives so that the second life is checked as well as the first.
		for (int life = 0; life < 2; life++)
		{
			// A fireball is launched by contact with the right world trigger.
			Touch(GameObject.Find("WorldTriggerRight"), fireball);
			Touch(nick, fireball);
			Assert.Equal(Main.GameState.FIREHIT, Main.gState);
			// A hit knocks the player back and up at (-175, 700, 0).
			Assert.Equal(new Vector3(-175, 700, 0), nick.rigidbody.velocity);
			Wait(1);
			// A second after the hit the run is still Playing with the avatar's collider off. The
			// death itself only comes during DieAndRetry.
			Assert.Equal(GamePlayStates.Playing, Main.CurrentPlayState);
			Assert.False(nick.collider.enabled);
			DieAndRetry();
			// The retry brings in a new player, so the avatar is taken again from the fresh pick.
			nick = Pick("Nick").Avatar;
		}
		for (int life = 0; life < 2; life++)
		{
			Touch(nick, lava);
			Wait(1);
			Assert.Equal(Main.GameState.LAVA, Main.gState);
			Assert.Equal(GamePlayStates.Playing, Main.CurrentPlayState);
			DieAndRetry();
			// After a lava death there is no current player until the next pick.
			Assert.Null(Player);
			nick = Pick("Nick").Avatar;
		}
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void ARollingPlayerPassesUnderAHighFireballThatThenCountsAsAvoided()
	{
		GameObject nick = Start(21), fireball = Piece("Fireball");
		// The fireball is lifted 60 units so that a rolling player passes beneath it.
		fireball.transform.position += new Vector3(0, 60, 0);
		Touch(GameObject.Find("WorldTriggerRight"), fireball);
		Assert.Equal(1, Level.FireballCount);
		// The action tap makes the player roll.
		Host.Tap(GameObject.Find("btnAction"));
		Assert.True(Player.Rolling);
		Touch(nick, fireball);
		// Touching the raised fireball while rolling leaves the game in PLAY instead of FIREHIT.
		Assert.Equal(Main.GameState.PLAY, Main.gState);
		// Frames are stepped until the fireball is left of the player, capped at 500 frames (10
		// s). One more frame lets the level drop it from FireballCount and count it as avoided.
		for (int i = 0; i < 500 && fireball.transform.position.x >= nick.transform.position.x; i++) Engine.Frame(0.02f);
		Engine.Frame(0.02f);
		Assert.Equal(0, Level.FireballCount);
		Assert.Equal(1, Player.NumberOfFireballsPlayerHasAvoided);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void ASwingVineIsCaughtOnlyWithTheActionHeldAndOnceALife()
	{
		GameObject nick = Start(16), vine = Piece("SwingVine").transform.Find("Vine").gameObject;
		// Without the action held, touching the vine leaves the player running.
		Touch(nick, vine);
		Assert.Equal(PlayerState.PLAYING, Player.CurrentState);

		Key(KeyCode.LeftShift);
		Touch(nick, vine);
		Assert.True(Player.vineEngaged);
		Wait(0.1f);
		// By 0.1 s the key pressed above has been up for a few frames, and the player has let go.
		// The player is falling and is still parented under "_Players".
		Assert.False(Player.vineEngaged);
		Assert.True(Player.IsFalling);
		Assert.Equal("_Players", nick.transform.parent.name);
		Assert.Equal(Main.GameState.PLAY, Main.gState);

		Key(KeyCode.LeftShift);
		// A second catch in the same life does not engage, even with the action held.
		Touch(nick, vine);
		Assert.False(Player.vineEngaged);

		// Touching the floor trigger kills the player, which sets up a new life.
		Touch(nick, GameObject.Find("WorldTriggerFloor"));
		DieAndRetry();
		nick = Pick("Nick").Avatar;
		RunTo(vine);
		Key(KeyCode.LeftShift);
		Touch(nick, vine);
		Assert.True(Player.vineEngaged);
		// After the retry the vine catches again, and the grab count carries over to 2 across
		// lives.
		Assert.Equal(2, Player.NumberOfVinesPlayerHasGrabbed);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void AGrabVineFlipsOnlyWhileThePlayerIsAtIt()
	{
		GameObject nick = Start(16), grab = Piece("GrabVine");
		Touch(nick, grab);
		// The contact is ended before the action tap, so the player is no longer at the vine when
		// acting.
		Engine.Contact(nick, grab, false);
		Host.Tap(GameObject.Find("btnAction"));
		Assert.Equal(PlayerState.PLAYING, Player.CurrentState);

		Key(KeyCode.LeftShift);
		// With the action held as the contact starts, the grab vine goes straight to VINEGRAB.
		Touch(nick, grab);
		Assert.Equal(PlayerState.VINEGRAB, Player.CurrentState);
		Assert.Equal(0, Player.EngagedGrabVines);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void ATripVinesPlantHoldsThePlayerUntilPunchedToDeath()
	{
		GameObject nick = Start(16), trip = Piece("CarniVine");
		// The trip vine holds the player in TRIPPED, where a jump tap has no effect.
		Touch(nick, trip);
		Assert.Equal(PlayerState.TRIPPED, Player.CurrentState);
		Host.Tap(GameObject.Find("btnJump"));
		Assert.False(Player.IsJumping);

		Enemy_CarniPlant plant = trip.transform.Find("CarniPlant").GetComponent<Enemy_CarniPlant>();
		Touch(nick, plant.gameObject);
		Assert.Equal(PlayerState.PLANTED, Player.CurrentState);
		Assert.Equal(Main.GameState.PLANTED, Main.gState);
		// The x position is kept to show that a planted player does not move.
		float x = nick.transform.position.x;
		Host.Tap(GameObject.Find("btnAction"));
		Wait(0.5f);
		// The first punch leaves the player planted and in place.
		Assert.Equal(PlayerState.PLANTED, Player.CurrentState);
		Assert.Equal(x, nick.transform.position.x);

		// The second punch is sent through the host command, which also runs a frame. It kills the
		// plant and frees the player.
		Tap("btnAction");
		Assert.True(plant.hit);
		Assert.Equal(PlayerState.PLAYING, Player.CurrentState);
		Assert.Equal(Main.GameState.PLAY, Main.gState);
		Assert.Null(Player.CurrentEnemyFighting);
		Assert.Equal(1, Player.NumberOfCarniplantsPlayerHasKilled);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void AChickenCaughtAfterTheCheckpointStaysCaughtOnRetry()
	{
		// The last large chicken in the level is used, with the checkpoint touched before it. A
		// large chicken pays 5 coins.
		GameObject nick = Start(16), checkpoint = Piece("Checkpoint"), chicken = Level.GameObjectsArray.Last(g => g.tag == "ChickenLarge");
		Touch(nick, checkpoint);
		Touch(nick, chicken);
		Assert.Equal(5, Profile.TotalNumberOfCoins);
		Touch(nick, GameObject.Find("WorldTriggerFloor"));
		// This first waits for play to resume after the death.
		for (int i = 0; i < 1000 && Main.CurrentPlayState != GamePlayStates.Playing; i++) Engine.Frame(0.02f);
		// Frames are stepped until the level's reset start has reached the chicken's index. If the
		// chicken were going to be reset and redrawn, it would have happened by then.
		for (int i = 0; i < 1000 && Level.ObjectResetIndexStart < Level.GameObjectsArray.IndexOf(chicken); i++) Engine.Frame(0.02f);
		Assert.False(chicken.activeSelf);
		Assert.Equal(5, Profile.TotalNumberOfCoins);
		// The chicken is still inactive, the coins are unchanged and the chicken count carries
		// over, so nothing was paid twice.
		Assert.Equal(1, Player.NumberOfChickensPlayerHasCollected);
		Assert.Empty(Debug.Exceptions);
	}
}
