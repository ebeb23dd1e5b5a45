/*
 * Passes each crate child the current world number and whether its index is below the crates
 * collected, e.g. 2 collected marks children 0 and 1.
 */
using UnityEngine;

public class UI_Crates : MonoBehaviour
{
	public UI_Crates_Child[] _child;
	
	public void UpdateCount() {
		for (int i = 0; i < _child.Length; i++) {
			_child[i].SetIcon(Globals.CurrentProfile.CurrentLevelPlaying.CurrentWorldNumber, i < Globals.CurrentProfile.CurrentLevelPlaying.NumberOfCratesCollectedForThisLevel);
		}
	}
}
