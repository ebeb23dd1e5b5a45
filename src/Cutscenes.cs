using System.Collections;
using UnityEngine;

/// <summary>
/// The story panel shown before a world's first level: two pages side by side, Next slides to the
/// second and Continue slides the panel away once the level is loaded.
/// </summary>
public class Cutscenes : PanelCutscene {

	const float degStart = 270.0f;
	const float degEnd = 90.0f;
	float pageWidth = 1024.0f;

	/// <summary>
	/// One child per cutscene, named after the number Cutscene is given.
	/// </summary>
	public Transform pages;
	Vector3 panelPos;

	/// <summary>
	/// Shows the pages of cutscene _cutscene; _slideIn brings the panel in from the right,
	/// otherwise it is in place at once.
	/// </summary>
	public void Cutscene (int _cutscene, bool _slideIn) {
		gameObject.SetActive(true);
		foreach (Transform page in pages) {
			page.gameObject.SetActive(page.name == _cutscene.ToString());
		}
		MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.CutsceneOneShot);
		panelPos = transform.localPosition;
		panelPos.x = _slideIn ? pageWidth : 0.0f;
		transform.localPosition = panelPos;
		panelStatus = PanelStatus.IN;
		if(_slideIn) {
			StartCoroutine(Slide(-pageWidth));
		}
	}

	public IEnumerator MoveCutsceneMore () {
		return Slide(-pageWidth);
	}

	public IEnumerator MoveCutsceneOut () {
		panelStatus = PanelStatus.MOVING;
		IEnumerator slide = Slide(-pageWidth);
		while(slide.MoveNext()) {
			yield return slide.Current;
		}
		gameObject.SetActive(false);
		panelStatus = PanelStatus.OUT;
	}

	/// <summary>
	/// Moves the panel by _amount along x with the eased 270-to-90 sweep of the other panels.
	/// </summary>
	IEnumerator Slide (float _amount) {
		panelPos = transform.localPosition;
		float startX = panelPos.x, degTick = degStart, sine = 0.0f;
		do {
			yield return null;
			sine = Mathf.Sin (degTick * Mathf.Deg2Rad) / 2 + 0.5f;
			panelPos.x = startX + _amount * sine;
			transform.localPosition = panelPos;
			degTick -= Main.deltaTime * 750.0f;
		} while (degTick >= degEnd);
		
		panelPos.x = startX + _amount;
		transform.localPosition = panelPos;
	}
}
