/*
 * Slides the pause panel on and off screen with a sine ease, through two coroutines that share the
 * cached panel position and pauseStatus. MovePauseIn runs only from OUT and MovePauseOut only from
 * IN, and both hold MOVING until they finish. The sweeps are paced by Time.realtimeSinceStartup,
 * which is unaffected by Time.timeScale. The sign of the direction picks the side: 1 enters from x
 * -894 and leaves to +894, and -1 mirrors that.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class PanelPause : MonoBehaviour {

	public enum PauseStatus { IN, OUT, MOVING }
	public PauseStatus pauseStatus = PauseStatus.OUT;
	
	float startPos = -894.0f;
	float panelMoveAmount = 894.0f;
	/// <summary>
	/// degTick runs from 270 down to 90 degrees, where sin goes from -1 to 1, so sin/2 + 0.5 eases
	/// from 0 to 1 with a slow start and finish.
	/// </summary>
	const float degStart = 270.0f;
	const float degEnd = 90.0f;
	public AudioClip sfxSweepIn;
	public AudioClip sfxSweepOut;
	
	Vector3 panelPos;
	// Use this for initialization
	void Start () {
		panelPos = transform.localPosition;
	}
	
	public IEnumerator MovePauseIn (int _direction) {
		if(pauseStatus != PauseStatus.OUT || pauseStatus == PauseStatus.MOVING || _direction == 0) {
			yield break;
		}
		pauseStatus = PauseStatus.MOVING;
		gameObject.SetActive(true);
		MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(sfxSweepIn);
		panelPos = transform.localPosition;
		panelPos.x = startPos * _direction;
		transform.localPosition = panelPos;
		
		float degTick = 0.0f, sine = 0.0f, radians = 0.0f;

		degTick = degStart;
		
		float loopTime = 0.0f;
		
		do {
			// One step runs only after Main.deltaTime of real time has passed, and each step
			// removes Main.deltaTime * 750 degrees, so the 180-degree sweep covers about 0.24 s of
			// real time.
			if(Time.realtimeSinceStartup - loopTime < Main.deltaTime) {
				yield return null;
			}
			else {
				loopTime = Time.realtimeSinceStartup;				 
				radians = degTick * Mathf.Deg2Rad;
				sine = Mathf.Sin (radians) / 2 + 0.5f;
				// With direction 1, sine 0 gives x = -894 and sine 1 gives -894 + 894 = 0.
				panelPos.x = startPos * _direction + panelMoveAmount * _direction * sine;
				transform.localPosition = panelPos;
				degTick -= Main.deltaTime * 750.0f;
			}
		} while (degTick >= degEnd);
		
		degTick = 0.0f;
		sine = 0.0f;
		radians = 0.0f;
		degTick = degStart;
		
		// The last step stops short of 90 degrees, so the exact centre is set here.
		panelPos.x = 0;
		transform.localPosition = panelPos;
		
		pauseStatus = PauseStatus.IN;
	}

	public IEnumerator MovePauseOut (int _direction) {
		if(pauseStatus == PauseStatus.OUT || pauseStatus == PauseStatus.MOVING || _direction == 0) {
			yield break;
		}
		pauseStatus = PauseStatus.MOVING;
		MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(sfxSweepOut);
		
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
				// The y and z values come from the panelPos cached by Start or the last
				// MovePauseIn.
				panelPos.x = 0 + _direction * panelMoveAmount * sine;
				transform.localPosition = panelPos;
				degTick -= Main.deltaTime * 750.0f;
			}
		} while (degTick >= degEnd);
		
		degTick = 0.0f;
		sine = 0.0f;
		radians = 0.0f;
		degTick = degStart;
		
		panelPos.x = _direction * panelMoveAmount;
		transform.localPosition = panelPos;
		// The panel is deactivated only after it reaches its off-screen x.
		gameObject.SetActive(false);
		
		pauseStatus = PauseStatus.OUT;
	}
	
}
