/*
 * Checks that a GameProfile builds the level class and world for a level number, and that
 * switching profile slots reloads one shared profile object with each slot's own saved figures.
 * Both tests begin with Globals.SwitchCurrentGameProfile(1), so they work from slot 1.
 */
using UnityEngine;
using Xunit;

public class ProfileTests : Play
{
	[Theory]
	[InlineData(0, typeof(Level_Intro), GameLevel.WorldTypes.GRAVE)]
	[InlineData(3, typeof(Level_Grave), GameLevel.WorldTypes.GRAVE)]
	[InlineData(8, typeof(Level_Mech), GameLevel.WorldTypes.MECH)]
	[InlineData(13, typeof(Level_Ice), GameLevel.WorldTypes.ICE)]
	[InlineData(18, typeof(Level_Jungle), GameLevel.WorldTypes.JUNGLE)]
	[InlineData(23, typeof(Level_Lava), GameLevel.WorldTypes.LAVA)]
	public void ChooseLevelMakesTheLevelOfItsWorld(int number, System.Type levelClass, char world)
	{
		GameProfile profile = Globals.SwitchCurrentGameProfile(1);
		// Besides building the level, ChooseLevel records the number as LastLevelPlayed, which the
		// last assertion checks.
		profile.ChooseLevel(number);
		Assert.IsType(levelClass, profile.CurrentLevelPlaying);
		Assert.Equal(number, profile.CurrentLevelPlaying.LevelNumber);
		Assert.Equal(world, profile.CurrentLevelPlaying.CurrentWorld);
		Assert.Equal(number, profile.LastLevelPlayed);
	}

	[Fact]
	public void SwitchingTheProfileSwitchesEveryFigure()
	{
		GameProfile profile = Globals.SwitchCurrentGameProfile(1);
		profile.ChooseLevel(3);
		Assert.True(profile.CurrentLevelPlaying.MarkCoinAsCollected(7, 5));
		profile.EmanHeadFound = 3;

		Globals.SwitchCurrentGameProfile(2);
		// Switching keeps the same GameProfile instance and refills its fields, so the reference
		// taken for slot 1 now shows slot 2's values.
		Assert.Same(profile, Globals.CurrentProfile);
		Assert.Equal(0, profile.TotalNumberOfCoins);
		Assert.Equal(0, profile.CurrentLevelPlaying.NumberOfCoinsCollectedForThisLevel);
		Assert.Equal(0, profile.EmanHeadFound);
		Assert.Equal(0, profile.LastLevelPlayed);
		profile.ChooseLevel(8);
		Assert.True(profile.CurrentLevelPlaying.MarkCoinAsCollected(7, 2));

		Globals.SwitchCurrentGameProfile(1);
		// Level 3 is chosen again so its coin marks are read back for slot 1. Coin 7 is already
		// marked, so marking it again returns false. The total of 5 matches the second argument
		// given when it was first marked.
		profile.ChooseLevel(3);
		Assert.Equal(5, profile.TotalNumberOfCoins);
		Assert.Equal(1, profile.CurrentLevelPlaying.NumberOfCoinsCollectedForThisLevel);
		Assert.False(profile.CurrentLevelPlaying.MarkCoinAsCollected(7, 5));
		Assert.Equal(3, profile.EmanHeadFound);
		Assert.Equal(3, profile.LastLevelPlayed);
	}
}
