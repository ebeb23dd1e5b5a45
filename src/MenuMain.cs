using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The MainMenu scene's controller: a profile slot makes that profile current and shows the map,
/// a level button chooses that level and loads the play scene through the loading screen.
/// </summary>
public class MenuMain : MonoBehaviour {

	public delegate void OnSlotClicked();
	public static event OnSlotClicked onSlotClicked;
	public static List<int> achieveList = new List<int>();
	/// <summary>
	/// Cleared by whoever sends the player back here at MainMenuPosX/MainMenuPosY (map or store).
	/// </summary>
	public static bool useDefaultMenuPosition = true;

	/// <summary>
	/// Named btnSlot followed by the profile id, and btnLevel followed by the level number.
	/// </summary>
	public GameObject[] btnSlots;
	public GameObject[] btnLevels;
	Vector3 menuPos;

	/// <summary>
	/// The achievement tiles read the current profile in their Start, so one must exist first.
	/// </summary>
	void Awake () {
		if(Globals.CurrentProfile == null) {
			Globals.SwitchCurrentGameProfile(1);
		}
		if(Globals.CurrentItemCatalog.EquipmentList.Count == 0) {
			Globals.CurrentItemCatalog.LoadItems();
		}
	}

	void Start () {
		if(!useDefaultMenuPosition) {
			MoveMenu(PlayerPrefs.GetInt("MainMenuPosX"), PlayerPrefs.GetInt("MainMenuPosY"));
		}
		foreach(GameObject btn in btnSlots) {
			UIEventListener.Get(btn).onClick += ClickHandler;
		}
		foreach(GameObject btn in btnLevels) {
			UIEventListener.Get(btn).onClick += ClickHandler;
		}
		Globals.fadeOutLoadScene = true;
		Globals.levelLoaded = true;
	}

	void MoveMenu (float _x, float _y) {
		menuPos = transform.localPosition;
		menuPos.x = _x;
		menuPos.y = _y;
		transform.localPosition = menuPos;
	}

	void ClickHandler (GameObject go) {
		if(go.name.StartsWith("btnSlot")) {
			Globals.SwitchCurrentGameProfile(int.Parse(go.name.Substring(7)));
			if(onSlotClicked != null) {
				onSlotClicked();
			}
			MoveMenu(0, -768);
		}
		else {
			Globals.CurrentProfile.ChooseLevel(int.Parse(go.name.Substring(8)));
			// The tiles go with this scene; the next visit registers its own.
			onSlotClicked = null;
			PlayerPrefs.SetString("LoadScene", "_Play");
			Application.LoadLevel("LoadScene");
		}
	}
}
