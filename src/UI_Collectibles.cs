/*
 * Shows the current level's coin progress as collected over possible, e.g. 7 of 20 reads "7/20".
 * The icon is the sprite named Col_Icon_ plus the level's prefab prefix.
 */
using UnityEngine;

public class UI_Collectibles : MonoBehaviour
{
	public UISlicedSprite _icon;
	public UILabel _label;
	string _text = "";
	
	public void UpdateCount() {
		_text = Globals.CurrentProfile.CurrentLevelPlaying.NumberOfCoinsCollectedForThisLevel + "/" + Globals.CurrentProfile.CurrentLevelPlaying.PossibleNumberOfCoinsCollectedForThisLevel;
		_label.text = _text;
	}
	
	public void SetIcon() {
		_icon.spriteName = "Col_Icon_" + Globals.CurrentProfile.CurrentLevelPlaying.PrefabNamePrefix;
	}
}
