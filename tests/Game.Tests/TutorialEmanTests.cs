/*
 * Plays the tutorial, the bonus level and an Eman crate pickup through the Play harness, then
 * checks the prompts, rewards and unlocks that follow. Coins gathers the loaded level's
 * collectibles but leaves out crates. Hint reads a help box's label only while the box is active,
 * so null means the prompt is hidden. Each test ends on an empty Debug.Exceptions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The tutorial level 0 with its hints and mortarboard, the bonus level, and Eman found in crates.</summary>
public class TutorialEmanTests : Play
{
	/// <summary>
	/// Crates also carry the collectible script, so they are dropped by tag. The array keeps the
	/// level's order, which matters where a test indexes coins[110].
	/// </summary>
	static GameObject[] Coins() { return Level.GameObjectsArray.Where(g => g.GetComponent<CollectibleBaseScript>() != null && g.tag != "Crate").ToArray(); }

	static string Hint(GameObject box) { return box.activeSelf ? box.transform.Find("Label").GetComponent<UILabel>().text : null; }

	[Fact]
	public void TheTutorialHintsEachMoveAndEveryCoinEarnsTheMortarboard()
	{
		Main main = StartLevel(0);
		Pick("Nick");
		// The fence raises both prompts at once, and a single action tap clears both.
		Touch(Player.Avatar, Piece("Fence"));
		Assert.Equal("Jump! Jump!", Hint(main.publicHelpJumpBox));
		Assert.Equal("Bash! Bash!", Hint(main.publicHelpActionBox));
		Tap("btnAction");
		Assert.Null(Hint(main.publicHelpJumpBox));
		Assert.Null(Hint(main.publicHelpActionBox));

		// Touching every level 0 coin and finishing sets the flag on the profile and in
		// PlayerPrefs, and also changes both Nick's and Jane's hair.
		foreach (GameObject coin in Coins()) Touch(Player.Avatar, coin);
		Finish();
		Assert.True(Profile.MortarboardAcheived);
		Assert.Equal(1, PlayerPrefs.GetInt("MortarboardAchieved1"));
		Assert.Equal(310001, Profile.Nick.CurrentOutfit.HairID);
		Assert.Equal(510001, Profile.Jane.CurrentOutfit.HairID);
		Assert.NotNull(GameObject.Find("Starburst(Clone)/Mortarboard(Clone)"));
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void ArmsAskForPunchesAndAWallOnlyForAHigherJump()
	{
		Main main = StartLevel(0);
		Pick("Nick");
		Touch(Player.Avatar, Piece("ZombieArms"));
		// The arms ask only for the action button, and the prompt needs two taps before it clears.
		Assert.Equal("Punch! Punch!", Hint(main.publicHelpActionBox));
		Assert.Null(Hint(main.publicHelpJumpBox));
		Tap("btnAction");
		Tap("btnAction");
		Assert.Null(Hint(main.publicHelpActionBox));

		// The wall raises only the jump prompt. An action tap leaves it showing, since it asks for
		// a held jump.
		Touch(Player.Avatar, Piece("Wall1"));
		Assert.Equal("Hold to Jump Higher!", Hint(main.publicHelpJumpBox));
		Assert.Null(Hint(main.publicHelpActionBox));
		Tap("btnAction");
		Assert.Equal("Hold to Jump Higher!", Hint(main.publicHelpJumpBox));
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void TheMortarboardWaitsForTheHundredAndEleventhCoinAcrossRuns()
	{
		Start(0);
		GameObject[] coins = Coins();
		// Only 110 coins are touched the first time, which falls short, so the flag and hair stay
		// unset.
		foreach (GameObject coin in coins.Take(110)) Touch(Player.Avatar, coin);
		Finish();
		Assert.False(Profile.MortarboardAcheived);
		Assert.NotEqual(310001, Profile.Nick.CurrentOutfit.HairID);

		// Replay waits 3 s for the reload. Reaching a count of 111 after one more coin shows that
		// collected coins carry across runs of the same level.
		Tap("btnScoreReplay");
		Wait(3);
		Pick("Nick");
		Touch(Player.Avatar, coins[110]);
		Assert.Equal(111, Level.NumberOfCoinsCollectedForThisLevel);
		Finish();
		Assert.True(Profile.MortarboardAcheived);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void TheBonusFromTheMapScattersEveryWorldsCoinsAndNeverRunsOutOfJumps()
	{
		Load("MainMenu");
		Wait(0.1f);
		// The map's level -1 button loads Level_Bonus. Its possible coin count equals the
		// collectibles laid out, and more than four distinct tags show coins from several worlds.
		Tap("btnLevel-1");
		Wait(3);
		Assert.IsType<Level_Bonus>(Level);
		GameObject[] coins = Coins();
		Assert.Equal(coins.Length, Level.PossibleNumberOfCoinsCollectedForThisLevel);
		Assert.True(coins.Select(c => c.tag).Distinct().Count() > 4);

		GamePlayer nick = Pick("Nick");
		Assert.True(nick.WingsAreEquipped);
		GameObject star = coins.First(c => c.tag == "StarLarge");
		Touch(Player.Avatar, star);
		// After one large star the total equals that star's CoinValue, so it started at 0, and the
		// TotalCoins label shows the same number.
		Assert.Equal(star.GetComponent<BaseObjectScript>().CoinValue, Profile.TotalNumberOfCoins);
		Assert.Equal(Profile.TotalNumberOfCoins.ToString(), Find<UILabel>("TotalCoins").text);
		GameObject jump = GameObject.Find("btnJump");
		// Five jumps in a row each rise and then fall after 0.5 s, so air jumps never run out
		// here.
		for (int i = 0; i < 5; i++)
		{
			Host.Tap(jump);
			Assert.True(nick.IsJumping);
			Wait(0.5f);
			Assert.True(nick.IsFalling);
		}
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void OutsideTheBonusTheAirJumpsRunOut()
	{
		StartLevel(1);
		GamePlayer nick = Pick("Nick");
		GameObject jump = GameObject.Find("btnJump");
		Host.Tap(jump);
		Assert.True(nick.IsJumping);
		Wait(0.5f);
		// In level 1 a second tap in mid-air starts no jump, and Nick keeps falling.
		Host.Tap(jump);
		Assert.False(nick.IsJumping);
		Assert.True(nick.IsFalling);
	}

	[Fact]
	public void TheBonusOffersNoRestartMapOrReplayAndContinueGoesBackToTheLastLevel()
	{
		Globals.SwitchCurrentGameProfile(1);
		// Choosing level 7 sets LastLevelPlayed. Playing bonus level -1 leaves it unchanged, and
		// Continue later goes back to it.
		Profile.ChooseLevel(7);
		Main main = StartLevel(-1);
		Pick("Jane");
		// P toggles the pause panel. While it is in, the restart and map buttons are absent.
		Key(KeyCode.P);
		Wait(0.5f);
		Assert.Equal(PanelPause.PauseStatus.IN, main.pPanel.pauseStatus);
		Assert.Null(GameObject.Find("btnPauseRestart"));
		Assert.Null(GameObject.Find("btnPauseMap"));
		Key(KeyCode.P);
		Wait(0.5f);

		// The bonus score screen offers Continue but no Replay, and Continue loads mech level 7
		// within 1 s.
		Finish();
		Assert.NotNull(GameObject.Find("btnScoreContinue"));
		Assert.Null(GameObject.Find("btnScoreReplay"));
		Assert.Equal(7, Profile.LastLevelPlayed);
		Tap("btnScoreContinue");
		Wait(1);
		Assert.IsType<Level_Mech>(Level);
		Assert.Equal(7, Level.LevelNumber);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void TheLastEmanPartFromACrateMakesEmanPlayableAndHeIdlesOnTheMenu()
	{
		Globals.SwitchCurrentGameProfile(1);
		Profile.EmanFeetFound = 1;
		Profile.EmanLegsFound = 6;
		Profile.EmanChestFound = 11;
		Profile.EmanHandsFound = 16;
		Start(21);
		// Four parts are preset and the world's crate count is set to 25. The crate then sets
		// EmanHeadFound to 21, EmanFound becomes true, and the assembled figure appears in the
		// starburst.
		Level.NumberOfCratesCollectedForThisWorld = 25;
		Touch(Player.Avatar, Piece("Crate"));
		Assert.Equal(21, Profile.EmanHeadFound);
		Assert.True(Profile.EmanFound);
		Assert.NotNull(GameObject.Find("Starburst(Clone)/Junkman_Voltron(Clone)"));

		// In the next level the Eman button is enabled and picking him gives a PlayerEman in the
		// Playing state. On the menu his idle animation is running after 1.1 s.
		StartLevel(22);
		Assert.True(GameObject.Find("btnSelectEman").collider.enabled);
		Assert.IsType<PlayerEman>(Pick("Eman"));
		Assert.Equal(GamePlayStates.Playing, Main.CurrentPlayState);

		Load("MainMenu");
		Wait(1.1f);
		Assert.True(Find<Animation>("_Eman").isPlaying);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void WithAPartMissingEmanNeitherPortalsInNorIsPickedNorIdles()
	{
		Globals.SwitchCurrentGameProfile(1);
		Profile.EmanFeetFound = 1;
		Profile.EmanLegsFound = 6;
		Profile.EmanChestFound = 11;
		Profile.EmanHeadFound = 21;
		// The hands are left unset, so one part is missing. Eman stays at the origin with all
		// motion frozen, his button is disabled, Pick returns null, and the menu animation is
		// still off after 1.5 s.
		StartLevel(2);
		Assert.Equal(Vector3.zero, Profile.Eman.Avatar.transform.position);
		Assert.Equal(RigidbodyConstraints.FreezeAll, Profile.Eman.Avatar.rigidbody.constraints);
		Assert.False(GameObject.Find("btnSelectEman").collider.enabled);
		Assert.Null(Pick("Eman"));

		Load("MainMenu");
		Wait(1.5f);
		Assert.False(Find<Animation>("_Eman").isPlaying);
		Assert.Empty(Debug.Exceptions);
	}
}
