using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using PmTileSystem;

/// <summary>
/// Shows MenuPlay.movePause as text every frame for debugging.
/// </summary>
public class PauseInfo : MonoBehaviour {

	public UILabel guiFPS;

	// Update is called once per frame
	void Update () {
		guiFPS.text =  MenuPlay.movePause.ToString();
	}
}
