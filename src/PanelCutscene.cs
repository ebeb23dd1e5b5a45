using UnityEngine;

/// <summary>
/// The story panel's status, kept as PanelPause and PanelWinner keep theirs; Cutscenes moves it.
/// </summary>
public class PanelCutscene : MonoBehaviour {

	public enum PanelStatus { IN, OUT, MOVING }
	public PanelStatus panelStatus = PanelStatus.OUT;
}
