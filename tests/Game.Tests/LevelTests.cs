/*
 * Checks the level pieces through the Play helpers. Collectibles pay coins into the profile and
 * update the HUD, crates pay an Eman part or junk, and power-ups equip or pay after a delay.
 * Checkpoints decide where a death restarts, and each world's level data holds its own pieces.
 * Pieces and Coins are shorthands over the current level's object list and the profile's coin
 * total. Settings the level reads on load, such as owned items, are written to PlayerPrefs before
 * Start.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The level pieces in play: coins, crates and power-ups; checkpoints, death and retry; each world's level data.</summary>
public class LevelTests : Play
{
	/// <summary>
	/// Pieces returns every piece with this tag in level order, while Piece returns only the first.
	/// </summary>
	static GameObject[] Pieces(string tag) { return Level.GameObjectsArray.Where(g => g.tag == tag).ToArray(); }

	static int Coins { get { return Profile.TotalNumberOfCoins; } }

	[Fact]
	public void CoinsCratesAndPowerUpsPayAndEquip()
	{
		// This is written before Start so the profile and level read it as they load.
		PlayerPrefs.SetInt("1_EmanLegs", 6);
		GameObject nick = Start(6);
		Touch(nick, Piece("GearLarge"));
		// A large gear pays 5 coins and counts as one gear collected.
		Assert.Equal(5, Coins);
		Assert.Equal("5", Find<UILabel>("TotalCoins").text);
		Assert.Equal("1/4", Main.uiCollectibles._label.text);
		Assert.Equal(1, Profile.CurrentPlayer.NumberOfGearsPlayerHasCollected);

		GameObject crate = Piece("Crate");
		Touch(nick, crate);
		// A collected crate shows only its outline and hides its contents.
		Assert.True(crate.transform.Find("Outline").gameObject.activeSelf);
		Assert.False(crate.transform.Find("Mech").gameObject.activeSelf);
		Assert.Equal(1, Level.NumberOfCratesCollectedForThisLevel);
		Assert.Equal(1, Level.NumberOfCratesCollectedForThisWorld);
		Assert.True(Coins > 5);

		GameObject wings = GameObject.Find("_PowerUp_Wings");
		Touch(nick, wings);
		Assert.True(Profile.CurrentPlayer.WingsAreEquipped);
		Wait(1);
		// A second after equipping, the wings power-up is parked at y -50000, out of play.
		Assert.Equal(-50000f, wings.transform.position.y);

		int before = Coins;
		GameObject bag = GameObject.Find("_PowerUp_MoneyBag");
		Touch(nick, bag);
		// The bag is touched twice, but after 10 s it has paid 100 once.
		Touch(nick, bag);
		Wait(10);
		Assert.Equal(before + 100, Coins);
		Assert.Equal(Coins.ToString(), Find<UILabel>("TotalCoins").text);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void ACrateHoldsTheWorldsEmanPartOnceThenJunkWorthItsPrice()
	{
		GameObject nick = Start(8);
		// Forcing the world's crate count to 25 makes the next crate give the world's Eman part
		// instead of coins.
		Level.NumberOfCratesCollectedForThisWorld = 25;
		GameObject[] crates = Pieces("Crate");
		Touch(nick, crates[0]);
		Assert.Equal(8, Profile.EmanLegsFound);
		Assert.Equal(0, Coins);
		Assert.NotNull(GameObject.Find("Starburst(Clone)/eLegs(Clone)"));

		Touch(nick, crates[1]);
		// The second crate spawns junk. Its prefab name, with "(Clone)" stripped, is matched to
		// the end of a catalog PrefabPath to find its coin value, which must equal the whole coin
		// total because the total was 0.
		Transform junk = ((CrateJunk)UnityEngine.Object.FindObjectsOfType(typeof(CrateJunk)).Last()).transform.GetChild(0);
		JunkItem item = Globals.CurrentItemCatalog.JunkList.Values.Cast<JunkItem>().First(j => j.PrefabPath.EndsWith("/" + junk.name.Replace("(Clone)", "")));
		Assert.Equal(item.CoinValue, Coins);
		// The Eman part count is still 8, so the part is given only once.
		Assert.Equal(8, Profile.EmanLegsFound);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void TheFlagDoublesACoin()
	{
		PlayerPrefs.SetInt("1_OwnsTheFlag", 1);
		GameObject nick = Start(1);
		Touch(nick, GameObject.Find("_PowerUp_Flag"));
		Assert.True(Profile.CurrentPlayer.FlagIsEquipped);
		Touch(nick, Piece("FireflyLarge"));
		// With the flag equipped, a large firefly pays 10 instead of the 5 seen without it in
		// ACoinTakenAfterTheCheckpointStaysTakenOnRetry.
		Assert.Equal(10, Coins);
		Assert.Equal(10, Level.CurrentCoinValueCollectedThisRun);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void TheSafeComesOnlyOnceEveryCoinAndCrateIsTaken()
	{
		GameObject nick = Start(3);
		GameObject safe = GameObject.Find("_PowerUp_Safe");
		GameObject[] all = Level.GameObjectsArray.Where(g => g.GetComponent<CollectibleBaseScript>() != null).ToArray();
		// Every collectible but the last is taken.
		foreach (GameObject piece in all.Take(all.Length - 1)) Touch(nick, piece);
		int before = Coins;
		Touch(nick, safe);
		Wait(10);
		// The safe pays nothing while one collectible is left.
		Assert.Equal(before, Coins);
		Touch(nick, all.Last());
		Assert.True(safe.collider.enabled);
		// Taking the last collectible enables the safe and places it 150 past the finish line.
		Assert.Equal(Level.FinishLineX + 150f, safe.GetComponent<FloatStuff>().startPos.x);

		before = Coins;
		Touch(nick, safe);
		Wait(10);
		// Once enabled, the safe pays 500 after 10 s.
		Assert.Equal(before + 500, Coins);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void DeathRestartsFromTheLastCheckpoint()
	{
		GameObject nick = Start(1);
		GameObject checkpoint = Piece("Checkpoint");
		Touch(nick, checkpoint);
		// The checkpoint's collectable index is stored as the last one cleared.
		Assert.Equal(checkpoint.GetComponent<BaseObjectScript>().CollectableIndex, Level.LastCheckPointIndexCleared);

		Wait(0.5f);
		Touch(nick, GameObject.Find("WorldTriggerFloor"));
		Assert.Equal(GamePlayStates.Died, Main.CurrentPlayState);
		// Frames are capped at 500 (10 s) while waiting for play to resume.
		for (int i = 0; i < 500 && Main.CurrentPlayState != GamePlayStates.Playing; i++) Engine.Frame(0.02f);
		Assert.Equal(GamePlayStates.Playing, Main.CurrentPlayState);
		// The player respawns 75 to 100 units past the checkpoint, and the same avatar object is
		// reused.
		Assert.InRange(nick.transform.position.x, checkpoint.transform.position.x + 75, checkpoint.transform.position.x + 100);
		Assert.Same(nick, Profile.CurrentPlayer.Avatar);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void ACoinTakenAfterTheCheckpointStaysTakenOnRetry()
	{
		GameObject nick = Start(1);
		// The last large firefly is used, so it lies after the checkpoint.
		GameObject checkpoint = Piece("Checkpoint"), coin = Level.GameObjectsArray.Last(g => g.tag == "FireflyLarge");
		Touch(nick, checkpoint);
		Touch(nick, coin);
		Wait(1);
		Touch(nick, GameObject.Find("WorldTriggerFloor"));
		Wait(3);
		RunTo(coin);
		Assert.True(coin.transform.Find("_Outline").gameObject.activeSelf);
		Assert.False(coin.transform.Find("_Solid").gameObject.activeSelf);
		Assert.False(coin.collider.enabled);
		// On retry the coin is shown as taken with its collider off, so touching it again leaves
		// the total at 5.
		Touch(nick, coin);
		Assert.Equal(5, Coins);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void DyingBeforeAnyCheckpointStartsTheLevelOver()
	{
		GameObject nick = Start(16);
		Wait(1);
		Touch(nick, GameObject.Find("WorldTriggerFloor"));
		Wait(4);
		Assert.Equal(GamePlayStates.WaitingForPlayerToBePicked, Main.CurrentPlayState);
		Assert.Null(Profile.CurrentPlayer);
		// With no checkpoint cleared, the save point is still the level's start, and the player is
		// cleared until a new pick.
		Assert.Equal(Level.InitialStartingPosition, Level.LastSavePoint);
		Assert.Equal(Level.InitialStartingPosition.x, nick.transform.position.x, 1);
		Assert.Empty(Debug.Exceptions);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AnExtraCheckpointSavesOnlyWhenItsWorldsCheckpointsAreOwned(bool owned)
	{
		PlayerPrefs.SetInt("1_OwnsGraveCheckpoints", owned ? 1 : 0);
		Start(2);
		// The level's last checkpoint is the extra one on level 2.
		GameObject extra = Pieces("Checkpoint").Last();
		Assert.Equal(!owned, extra.transform.Find("Outline").gameObject.activeSelf);
		Assert.Equal(owned, extra.collider.enabled);
	}

	[Theory]
	[InlineData(1, "Fence", "Tombstone", "ZombieArms", "Tree", "Wall1")]
	[InlineData(6, "Fence", "MegaBot", "MiniBot", "Wall1", "GearSmall")]
	[InlineData(11, "IceCluster", "IceBall", "RotatePlayer", "Avalanche", "RubySmall")]
	[InlineData(16, "Tree", "CarniVine", "CarniPlant", "SwingVine", "GrabVine", "ChickenSmall")]
	[InlineData(21, "Lava", "Fireball", "GatorLG", "GatorMED", "GatorSM")]
	public void EachWorldsLevelHoldsItsOwnPiecesAndAGoalPastTheStart(int number, params string[] tags)
	{
		Start(number);
		foreach (string tag in tags) Assert.True(Level.GameObjectsArray.Exists(g => g.GetComponentsInChildren(typeof(Transform), true).Any(t => t.tag == tag)), tag);
		// Every listed level has 5 crates, 2 checkpoints, one goal, and a finish line more than
		// 1000 past the start.
		Assert.Equal(5, Pieces("Crate").Length);
		Assert.Equal(2, Pieces("Checkpoint").Length);
		Assert.Single(Pieces("Goal"));
		Assert.True(Level.FinishLineX > Level.InitialStartingPosition.x + 1000);
		Assert.Empty(Debug.Exceptions);
	}
}
