using UnityEngine;

/// <summary>
/// The player's profile: the level being played, the three avatars and the profile's figures,
/// kept in PlayerPrefs under "&lt;profile&gt;_&lt;name&gt;", so switching the id switches them all.
/// </summary>
public class GameProfile
{
	private int profileID = 0;

	public int ProfileID
	{
		get { return profileID; }
	}

	/// <summary>
	/// The level and the players read their own figures by this id, so they are given it too.
	/// </summary>
	public void SetProfileID(int _profileID)
	{
		profileID = _profileID;
		if (CurrentLevelPlaying != null)
		{
			CurrentLevelPlaying.GameProfileID = profileID;
		}
		if (Nick != null) { Nick.GameProfileID = profileID; }
		if (Jane != null) { Jane.GameProfileID = profileID; }
		if (Eman != null) { Eman.GameProfileID = profileID; }
	}

	private string Key(string _name)
	{
		return ProfileID + Globals.Prefix + _name;
	}

	private bool GetFlag(string _key)
	{
		return PlayerPrefs.GetInt(_key, 0) == 1;
	}

	private void SetFlag(string _key, bool _value)
	{
		PlayerPrefs.SetInt(_key, _value ? 1 : 0);
	}

	#region Levels
	public GameLevel CurrentLevelPlaying { get; private set; }

	public int LastLevelPlayed
	{
		get { return PlayerPrefs.GetInt(Key("LastLevelPlayed"), 0); }
		private set { PlayerPrefs.SetInt(Key("LastLevelPlayed"), value); }
	}

	/// <summary>
	/// 0 is the tutorial, 1-5 Grave, 6-10 Mech, 11-15 Ice, 16-20 Jungle, 21 and up Lava; a number
	/// below 0 is the bonus level, which is not remembered as the last level played, since the
	/// bonus goes on to that level.
	/// </summary>
	public void ChooseLevel(int _levelNumber)
	{
		GameLevel level;
		if (_levelNumber < 0) { level = new Level_Bonus(); }
		else if (_levelNumber == 0) { level = new Level_Intro(); }
		else if (_levelNumber < 6) { level = new Level_Grave(); }
		else if (_levelNumber < 11) { level = new Level_Mech(); }
		else if (_levelNumber < 16) { level = new Level_Ice(); }
		else if (_levelNumber < 21) { level = new Level_Jungle(); }
		else { level = new Level_Lava(); }

		level.CurrentProfile = this;
		level.GameProfileID = ProfileID;
		level.LevelNumber = _levelNumber;
		CurrentLevelPlaying = level;

		if (_levelNumber >= 0)
		{
			LastLevelPlayed = level.LevelNumber;
		}
	}

	public bool BeatCurrentLevel
	{
		get { return GetFlag(Key("Beat" + CurrentLevelPlaying.LevelNumber)); }
		set { SetFlag(Key("Beat" + CurrentLevelPlaying.LevelNumber), value); }
	}
	#endregion

	#region Players
	public GamePlayer CurrentPlayer { get; set; }
	public PlayerNick Nick { get; private set; }
	public PlayerJane Jane { get; private set; }
	public PlayerEman Eman { get; private set; }

	/// <summary>
	/// Takes the players from the scene's avatars. A player already picked is taken again from
	/// its new avatar.
	/// </summary>
	public void ResetAvatarPointers()
	{
		Nick = GameObject.Find("_PlayerNick").GetComponent<PlayerNick>();
		Jane = GameObject.Find("_PlayerJane").GetComponent<PlayerJane>();
		Eman = GameObject.Find("_PlayerEman").GetComponent<PlayerEman>();
		Nick.GameProfileID = Jane.GameProfileID = Eman.GameProfileID = ProfileID;

		if ((object)CurrentPlayer != null)
		{
			CurrentPlayer = GetPlayer(CurrentPlayer.WhoAmI);
		}
	}

	private GamePlayer GetPlayer(int _characterCode)
	{
		switch (_characterCode)
		{
			case GamePlayer.CharacterType.Jane: return Jane;
			case GamePlayer.CharacterType.Eman: return Eman;
			default: return Nick;
		}
	}

	/// <summary>
	/// 3 Nick, 5 Jane, 7 Eman (GamePlayer.CharacterType); the pick is counted on the level.
	/// </summary>
	public void ChooseCharacterToPlay(int _characterCode)
	{
		CurrentPlayer = GetPlayer(_characterCode);
		CurrentLevelPlaying.AddToPlayerPickedMetric(CurrentPlayer);
	}

	/// <summary>
	/// The player whose avatar has this name, or null.
	/// </summary>
	public GamePlayer GetPlayerFromTag(string _tag)
	{
		foreach (GamePlayer player in new GamePlayer[] { Nick, Jane, Eman })
		{
			if (player.PlayerSaveName == _tag)
			{
				return player;
			}
		}
		return null;
	}

	public int StartingCharacterPicked
	{
		get { return PlayerPrefs.GetInt(Key("StartingCharacterPicked"), 0); }
		set { PlayerPrefs.SetInt(Key("StartingCharacterPicked"), value); }
	}
	#endregion

	/// <summary>
	/// The profile's figures already live in PlayerPrefs; this writes them to the device.
	/// </summary>
	public void SaveToDisk()
	{
		PlayerPrefs.Save();
	}

	public int TotalNumberOfCoins
	{
		get { return PlayerPrefs.GetInt(Key("TotalCoins"), 0); }
		set { PlayerPrefs.SetInt(Key("TotalCoins"), value); }
	}

	public bool ShowDateTime
	{
		get { return GetFlag(Key("ShowDateTime")); }
		set { SetFlag(Key("ShowDateTime"), value); }
	}

	#region Volumes
	/// <summary>
	/// Shared by all profiles under the keys the menus read.
	/// </summary>
	public float SoundEffectsVolume
	{
		get { return PlayerPrefs.GetFloat("SoundVolume", 1.0f); }
		set { PlayerPrefs.SetFloat("SoundVolume", value); }
	}

	public float SoundMusicVolume
	{
		get { return PlayerPrefs.GetFloat("MusicVolume", 0.5f); }
		set { PlayerPrefs.SetFloat("MusicVolume", value); }
	}
	#endregion

	#region Eman
	/// <summary>
	/// Each part holds the level it was found on, 0 while not found.
	/// </summary>
	public int EmanHeadFound
	{
		get { return PlayerPrefs.GetInt(Key("EmanHead"), 0); }
		set { PlayerPrefs.SetInt(Key("EmanHead"), value); }
	}
	public int EmanChestFound
	{
		get { return PlayerPrefs.GetInt(Key("EmanChest"), 0); }
		set { PlayerPrefs.SetInt(Key("EmanChest"), value); }
	}
	public int EmanHandsFound
	{
		get { return PlayerPrefs.GetInt(Key("EmanHands"), 0); }
		set { PlayerPrefs.SetInt(Key("EmanHands"), value); }
	}
	public int EmanLegsFound
	{
		get { return PlayerPrefs.GetInt(Key("EmanLegs"), 0); }
		set { PlayerPrefs.SetInt(Key("EmanLegs"), value); }
	}
	public int EmanFeetFound
	{
		get { return PlayerPrefs.GetInt(Key("EmanFeet"), 0); }
		set { PlayerPrefs.SetInt(Key("EmanFeet"), value); }
	}

	/// <summary>
	/// Eman is playable once all five parts are found.
	/// </summary>
	public bool EmanFound
	{
		get { return EmanHeadFound > 0 && EmanChestFound > 0 && EmanHandsFound > 0 && EmanLegsFound > 0 && EmanFeetFound > 0; }
	}
	#endregion

	/// <summary>
	/// A junk prefab from the catalogue's junk list, a rarer piece (higher Rarity) less often; its
	/// id goes out through the index. Null while the junk list is empty.
	/// </summary>
	public GameObject GetARandomPeiceOfJunk(ref int index_)
	{
		float total = 0;
		foreach (JunkItem junk in Globals.CurrentItemCatalog.JunkList.Values)
		{
			total += 1f / junk.Rarity;
		}

		float pick = Random.value * total;
		JunkItem chosen = null;
		foreach (JunkItem junk in Globals.CurrentItemCatalog.JunkList.Values)
		{
			chosen = junk;
			if (pick < 1f / junk.Rarity)
			{
				break;
			}
			pick -= 1f / junk.Rarity;
		}
		if (chosen == null)
		{
			return null;
		}
		index_ = chosen.Id;
		return Resources.Load(chosen.PrefabPath) as GameObject;
	}

	#region Owned and achieved
	public bool OwnsTheGoggles { get { return GetFlag(Key("OwnsTheGoggles")); } }
	public bool OwnsTheWings { get { return GetFlag(Key("OwnsTheWings")); } }
	public bool OwnsTheFlag { get { return GetFlag(Key("OwnsTheFlag")); } }
	public bool OwnsGraveCheckpoints { get { return GetFlag(Key("OwnsGraveCheckpoints")); } }
	public bool OwnsMechCheckpoints { get { return GetFlag(Key("OwnsMechCheckpoints")); } }
	public bool OwnsIceCheckpoints { get { return GetFlag(Key("OwnsIceCheckpoints")); } }
	public bool OwnsJungleCheckpoints { get { return GetFlag(Key("OwnsJungleCheckpoints")); } }
	public bool OwnsLavaCheckpoints { get { return GetFlag(Key("OwnsLavaCheckpoints")); } }

	// Achievements are kept as the achievement tiles read them: the name followed by the
	// profile id (MenuAchievements).
	public bool WingsHaveBeenAchived
	{
		get { return GetFlag("WingsAchieved" + ProfileID); }
		set { SetFlag("WingsAchieved" + ProfileID, value); }
	}
	public bool GogglesHaveBeenAchived
	{
		get { return GetFlag("GogglesAchieved" + ProfileID); }
		set { SetFlag("GogglesAchieved" + ProfileID, value); }
	}
	public bool MortarboardAcheived
	{
		get { return GetFlag("MortarboardAchieved" + ProfileID); }
		set { SetFlag("MortarboardAchieved" + ProfileID, value); }
	}
	public bool PlayerHasWatchedTheOutro
	{
		get { return GetFlag("OutroWatched" + ProfileID); }
		set { SetFlag("OutroWatched" + ProfileID, value); }
	}
	#endregion
}
