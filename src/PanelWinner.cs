/*
 * Slides the winner panel in and out with the same sine-eased sweep, holding MOVING in
 * winnerStatus while a slide runs and IN or OUT after it. Neither coroutine checks the current
 * status before it starts. MoveWinnerIn hides all four score buttons, and they stay hidden until
 * ShowScoreButtons is called with true values. Steps are paced in real time, and the sign of the
 * direction sets offsets of ±825.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class PanelWinner : MonoBehaviour {

	public enum WinnerStatus { IN, OUT, MOVING }
	public WinnerStatus winnerStatus = WinnerStatus.OUT;
	
	float startPos = -825.0f;
	float panelMoveAmount = 825.0f;
	const float degStart = 270.0f;
	const float degEnd = 90.0f;
	public AudioClip sfxSweepIn;
	public AudioClip sfxSweepOut;

	public GameObject btnScoreContinue;
	public GameObject btnScoreMap;
	public GameObject btnScoreReplay;
	public GameObject btnScoreStore;
	Vector3 panelPos;
	// Use this for initialization
	void Start () {
		panelPos = transform.localPosition;
	}
	
	public IEnumerator MoveWinnerIn (int _direction) {
		winnerStatus = WinnerStatus.MOVING;
		ShowScoreButtons(false);
		
		gameObject.SetActive(true);
		panelPos = transform.localPosition;
		// Direction 1 starts the panel at x -825, and -1 starts it at +825.
		panelPos.x = startPos * _direction;
		transform.localPosition = panelPos;
		
		float degTick = 0.0f, sine = 0.0f, radians = 0.0f;

		degTick = degStart;
		
		float loopTime = 0.0f;
		
		do {
			// A step is taken only after Main.deltaTime of real time has passed. Each step drops
			// degTick by Main.deltaTime * 750, from 270 to below 90, while sin/2 + 0.5 rises from
			// 0 to 1.
			if(Time.realtimeSinceStartup - loopTime < Main.deltaTime) {
				yield return null;
			}
			else {
				loopTime = Time.realtimeSinceStartup;
				radians = degTick * Mathf.Deg2Rad;
				sine = Mathf.Sin (radians) / 2 + 0.5f;
				panelPos.x = startPos * _direction + panelMoveAmount * _direction * sine;
				transform.localPosition = panelPos;
				degTick -= Main.deltaTime * 750.0f;
			}
		} while (degTick >= degEnd);
		
		// The last step leaves sine just below 1, so x is snapped to the exact centre.
		panelPos.x = 0;
		transform.localPosition = panelPos;
		
		winnerStatus = WinnerStatus.IN;
	}

	public IEnumerator MoveWinnerOut (int _direction) {
		winnerStatus = WinnerStatus.MOVING;		
		float degTick = 0.0f, sine = 0.0f, radians = 0.0f;

		degTick = degStart;
		
		float loopTime = 0.0f;
		
		do {
			if(Time.realtimeSinceStartup - loopTime < Main.deltaTime) {
				yield return null;
			}
			else {
				loopTime = Time.realtimeSinceStartup;
				radians = degTick * Mathf.Deg2Rad;
				sine = Mathf.Sin (radians) / 2 + 0.5f;
				// x moves from 0 to direction * 825, and y and z come from the cached panelPos
				// rather than a fresh read of the transform.
				panelPos.x = 0 + _direction * panelMoveAmount * sine;
				transform.localPosition = panelPos;
				degTick -= Main.deltaTime * 750.0f;
			}
		} while (degTick >= degEnd);
		
		panelPos.x = _direction * panelMoveAmount;
		transform.localPosition = panelPos;
		gameObject.SetActive(false);
		
		winnerStatus = WinnerStatus.OUT;
	}

	public void ShowScoreButtons (bool _show) {
		// This overload applies one visibility value to all four buttons.
		ShowScoreButtons(_show, _show, _show, _show);
	}

	public void ShowScoreButtons (bool _continue, bool _map, bool _replay, bool _store) {
		btnScoreContinue.SetActive(_continue);
		btnScoreMap.SetActive(_map);
		btnScoreReplay.SetActive(_replay);
		btnScoreStore.SetActive(_store);		
	}
}
