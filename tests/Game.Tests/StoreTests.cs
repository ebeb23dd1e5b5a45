/*
 * Writes saved outfits and power-up flags before a level starts through the Play harness, then
 * checks what the avatars wear and what touched pickups do. Wear stores pieces through
 * ClothingOutfit, and the level's avatars are expected to be dressed from them. Each test ends by
 * asserting Debug.Exceptions is empty, so any exception logged during play fails it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Outfits: the worn outfit per profile and character, dressing the avatar and the set bonuses its pieces give; owned power-ups; the character statistics.</summary>
public class StoreTests : Play
{
	/// <summary>The current outfit of a character (3 Nick, 5 Jane, 7 Eman) as the store leaves it: each catalogue item on its body part.</summary>
	static void Wear(int profile, int character, params int[] ids)
	{
		// The catalogue is loaded on first use only, and each id is then looked up in
		// EquipmentList to find its body part.
		if (Globals.CurrentItemCatalog.EquipmentList.Count == 0) Globals.CurrentItemCatalog.LoadItems();
		// A new ClothingOutfit is made for each piece and then dropped, so each piece must reach
		// the store for that profile and character rather than an object kept here.
		foreach (int id in ids) new ClothingOutfit(profile, character.ToString(), "").EquipItem(((StoreItem)Globals.CurrentItemCatalog.EquipmentList[id]).BodyPart, id);
	}

	/// <summary>
	/// Worn pieces are instantiated under the avatar with Unity's "(Clone)" suffix, so looking up
	/// that name shows whether a piece is on.
	/// </summary>
	static bool Wears(GamePlayer player, string piece) { return player.Avatar.transform.Find(piece + "(Clone)") != null; }

	static readonly int[] HazMat = { 300035, 300068, 300098, 330105, 330113 };

	[Fact]
	public void TheSavedOutfitIsWornInPlayAndItsFullSuitGuardsAgainstFireballs()
	{
		Wear(1, GamePlayer.CharacterType.Nick, HazMat);
		StartLevel(21, 1);
		GamePlayer nick = Pick("Nick");
		foreach (string piece in new[] { "Nick_Head_Lava", "Nick_Chest_Lava", "Nick_Hands_Lava", "Nick_Legs_Lava", "Nick_Feet_Lava", "Nick_Eyes", "Nick_Gun" }) Assert.True(Wears(nick, piece), piece);
		// The Lava head takes the place of the default hair. Only Nick's outfit was set, so Jane
		// keeps her pony hair.
		Assert.False(Wears(nick, "Nick_Hair_Bedhead"));
		Assert.True(Wears(Profile.Jane, "Jane_Hair_Pony") && !Wears(Profile.Jane, "Jane_Chest_Lava"));

		// With the full set on, a fireball leaves the state at PLAY and starts the suit aura.
		Touch(nick.Avatar, Piece("Fireball"));
		Assert.Equal(Main.GameState.PLAY, Main.gState);
		Assert.True(nick.suitAura.isPlaying);

		// Outfits are kept per profile: slot 2 has head id 0, and going back to slot 1 brings back
		// the Lava head.
		Globals.SwitchCurrentGameProfile(2);
		Assert.Equal(0, Profile.Nick.CurrentOutfit.HeadID);
		Globals.SwitchCurrentGameProfile(1);
		Assert.Equal(300035, Profile.Nick.CurrentOutfit.HeadID);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void APiecesBonusGoesWithThePieceWhenTheAvatarIsDressedAgain()
	{
		Wear(1, GamePlayer.CharacterType.Eman, 710002);
		Globals.SwitchCurrentGameProfile(1);
		// Every Eman part count is set to 6 so that Eman can be picked in level 6.
		Profile.EmanHeadFound = Profile.EmanChestFound = Profile.EmanHandsFound = Profile.EmanLegsFound = Profile.EmanFeetFound = 6;
		StartLevel(6, 1);
		GamePlayer eman = Pick("Eman");
		Assert.True(Wears(eman, "Eman_Chest_Level_2"));
		GameObject wings = GameObject.Find("_PowerUp_Wings");
		Touch(eman.Avatar, wings);
		Assert.False(eman.WingsAreEquipped);

		// Slot 0 on CHEST, followed by DressAvatar, swaps in the junk chest. A 0.02 s frame runs
		// so the old piece is gone before Wears looks.
		eman.CurrentOutfit.EquipItem("CHEST", 0);
		eman.DressAvatar();
		Engine.Frame(0.02f);
		Assert.True(Wears(eman, "eMan_Chest_Junk") && !Wears(eman, "Eman_Chest_Level_2"));
		// The same wings now equip, so the refusal came with the Level 2 chest and leaves with it.
		Touch(eman.Avatar, wings);
		Assert.True(eman.WingsAreEquipped);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void OwnedGogglesAndWingsFloatAheadInAnyWorld()
	{
		PlayerPrefs.SetInt("1_OwnsTheGoggles", 1);
		PlayerPrefs.SetInt("1_OwnsTheWings", 1);
		StartLevel(1, 1);
		// Owned power-ups are placed ahead of the level start: goggles at +150 and wings at +200
		// on x.
		float x = Level.InitialStartingPosition.x;
		Assert.True(GameObject.Find("_PowerUp_Goggles").collider.enabled);
		Assert.Equal(x + 150, GameObject.Find("_PowerUp_Goggles").GetComponent<FloatStuff>().startPos.x);
		Assert.True(GameObject.Find("_PowerUp_Wings").collider.enabled);
		Assert.Equal(x + 200, GameObject.Find("_PowerUp_Wings").GetComponent<FloatStuff>().startPos.x);

		// Profile 2 owns neither flag, so both pickups are present but their colliders are off.
		StartLevel(1, 2);
		Assert.False(GameObject.Find("_PowerUp_Goggles").collider.enabled);
		Assert.False(GameObject.Find("_PowerUp_Wings").collider.enabled);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void StatisticsAreKeptPerProfileAndCharacter()
	{
		Touch(Start(6), Piece("GearLarge"));
		StartLevel(6, 2);
		GamePlayer jane = Pick("Jane");
		Touch(jane.Avatar, Piece("GearLarge"));
		Touch(jane.Avatar, Piece("GearSmall"));
		// Statistic keys read profile.character.TotalGears. Nick's gear in slot 1 goes to 1.3,
		// Jane's two gears in slot 2 go to 2.5, and Nick in slot 2 stays at 0.
		Assert.Equal(1, PlayerPrefs.GetInt("1.3.TotalGears"));
		Assert.Equal(2, PlayerPrefs.GetInt("2.5.TotalGears"));
		Assert.Equal(0, Profile.Nick.NumberOfGearsPlayerHasCollected);
		Assert.Empty(Debug.Exceptions);
	}
}
