using UnityEngine;

/// <summary>
/// One outfit slot of a character: the item id worn on each body part, kept in PlayerPrefs under
/// "&lt;profile&gt;.&lt;player&gt;.Outfit&lt;key&gt;.&lt;PART&gt;". The empty key is the outfit being worn.
/// </summary>
public class ClothingOutfit
{
	private static readonly string[] Parts = { "HEAD", "HAIR", "FACE", "CHEST", "HANDS", "FEET", "LEGS" };

	public int ProfileID;
	public string PlayerName = string.Empty;
	public string Key = string.Empty;

	public ClothingOutfit() { }

	public ClothingOutfit(int _profileID, string _playerName, string _key)
	{
		ProfileID = _profileID;
		PlayerName = _playerName;
		Key = _key;
	}

	private string SlotKey
	{
		get { return ProfileID + "." + PlayerName + ".Outfit" + Key + "."; }
	}

	private int GetID(string _bodyPart)
	{
		return PlayerPrefs.GetInt(SlotKey + _bodyPart, 0);
	}

	public int HeadID { get { return GetID("HEAD"); } }
	public int HairID { get { return GetID("HAIR"); } }
	public int FaceID { get { return GetID("FACE"); } }
	public int ChestID { get { return GetID("CHEST"); } }
	public int HandsID { get { return GetID("HANDS"); } }
	public int FeetID { get { return GetID("FEET"); } }
	public int LegsID { get { return GetID("LEGS"); } }

	/// <summary>
	/// Body parts are named as the store's items name them (HEAD, HAIR, ...). Equipping saves the
	/// slot.
	/// </summary>
	public void EquipItem(string _bodyPart, int _id)
	{
		PlayerPrefs.SetInt(SlotKey + _bodyPart, _id);
		PlayerPrefs.SetInt(SlotKey + "Saved", 1);
	}

	/// <summary>
	/// Copies the other outfit's items into this slot.
	/// </summary>
	public void DuplicateOutfit(ClothingOutfit _other)
	{
		foreach (string part in Parts)
		{
			EquipItem(part, _other.GetID(part));
		}
	}

	public bool Equals(ClothingOutfit _other)
	{
		foreach (string part in Parts)
		{
			if (GetID(part) != _other.GetID(part))
			{
				return false;
			}
		}
		return true;
	}

	public bool IsProfileSaved
	{
		get { return PlayerPrefs.GetInt(SlotKey + "Saved", 0) == 1; }
	}

	public void DelteOutfit()
	{
		foreach (string part in Parts)
		{
			PlayerPrefs.DeleteKey(SlotKey + part);
		}
		PlayerPrefs.DeleteKey(SlotKey + "Saved");
	}

	public override string ToString()
	{
		return string.Format("[ClothingOutfit]{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}", SlotKey, HeadID, HairID, FaceID, ChestID, HandsID, FeetID, LegsID);
	}
}
