/*
 * Shows the outcome of a pending transaction. MovePanelIn fills either the error view or the
 * success view with the stored profile name, then slides the panel in from the right while a
 * dimming sprite fades up. MovePanelOut slides it back out and turns off everything MovePanelIn
 * turned on. panelStatus gates both: MovePanelIn runs only when OUT, and MovePanelOut only when
 * not OUT. The three test flags let Update trigger each outcome, and both sweeps wait on scaled
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Panel_InAppDialog : MonoBehaviour {

	public Transform mTrans;
	public UIPanel thisPanel;
	
	public enum PanelStatus { IN, OUT }
	public PanelStatus panelStatus = PanelStatus.OUT;
	/// <summary>
	/// Because this field is public it can differ from panelMoveAmount, and then the slide-in ends
	/// at startPos - 405 before the final snap to 0.
	/// </summary>
	public float startPos = 405.0f;
	const float panelMoveAmount = 405.0f;
	const float degStart = 270.0f;
	const float degEnd = 90.0f;
	public AudioClip sfxSweepIn;
	public AudioClip sfxSweepOut;
	AudioSource menuSound;
	
	Vector3 panelPos;

	public bool testSuccess, testFailure, testCancel;
	
	public GameObject goError;
	public GameObject goSuccess;
	public UILabel successProfileName;
	public UILabel errorTitle;
	public UILabel errorProfileName;
	public UILabel errorDescription;
	public UILabel errorVerbose;
	public UISlicedSprite fadeSprite;
	public Collider fadeCollider;
	public GameObject btnOK;

	// Use this for initialization
	void Start () {
		panelPos = mTrans.localPosition;
		menuSound = GameObject.Find("Main Camera").GetComponent<AudioSource>();
	}
	
	/// <summary>
	/// Each set flag starts a MovePanelIn, but the flags are cleared only after that coroutine
	/// passes its OUT check. While the panel is not OUT, a set flag starts a new coroutine every
	/// frame that ends at once.
	/// </summary>
	void Update () {
		if(testSuccess) {
			StartCoroutine(MovePanelIn(1, "You are a winner!"));
		}
		if(testFailure) {
			StartCoroutine(MovePanelIn(-1, "You are a loser."));
		}
		if(testCancel) {	
			StartCoroutine(MovePanelIn(0, "You cancelled."));
		}
	}
	
	public IEnumerator MovePanelIn (int _case, string _error) {
		if(panelStatus != PanelStatus.OUT) {
			yield break;
		}
		// Reads the profile ID saved under TransactionPending, or -1 if none is saved, then that
		// profile's name. For ID 3 the key is 3ProfileName, with the fallback name Profile 3.
		int _transactionProfileID = PlayerPrefs.GetInt("TransactionPending", -1);
		string _transactionProfileName = PlayerPrefs.GetString(_transactionProfileID + "ProfileName", "Profile " + _transactionProfileID);

		fadeCollider.enabled = true;
		fadeSprite.enabled = true;

		
		// An empty message becomes a single space before it can reach errorVerbose.
		if(_error == string.Empty) {
			_error = " ";
		}
		
		thisPanel.enabled = true;
		btnOK.SetActive(true);
		
		testSuccess = false;
		testFailure = false;
		testCancel = false;
		
		// Case -1 shows the failure text, 0 the cancelled text and 1 the success view. Any other
		// value leaves both views as they were.
		switch (_case) {
		case -1:
			goError.SetActive(true);
			errorTitle.text = "ERROR:";
			errorProfileName.text = _transactionProfileName;
			errorDescription.text = "TRANSACTION FAILED";
			errorVerbose.text = _error;
			break;
		case 0:
			goError.SetActive(true);
			errorTitle.text = "ERROR:";
			errorProfileName.text = _transactionProfileName;
			errorDescription.text = "TRANSACTION CANCELLED";
			errorVerbose.text = _error;
			break;
		case 1:
			goSuccess.SetActive(true);
			successProfileName.text = _transactionProfileName;
			break;
		}
		
		menuSound.PlayOneShot(sfxSweepIn);
		panelPos = mTrans.localPosition;
		panelPos.x = startPos;
		mTrans.localPosition = panelPos;
		
		float degTick = 0.0f, sine = 0.0f, radians = 0.0f;

		degTick = degStart;
		
		do {
			// Each step waits Time.deltaTime of scaled time and subtracts Time.deltaTime * 750
			// degrees, so the 270-to-90 sweep lasts about 0.24 s of game time.
			yield return new WaitForSeconds(Time.deltaTime);
				radians = degTick * Mathf.Deg2Rad;
				sine = Mathf.Sin (radians) / 2 + 0.5f;
				// With startPos at 405, x goes from 405 at sine 0 to 0 at sine 1, while the
				// dimming alpha rises from 0 to 0.3.
				panelPos.x = startPos - panelMoveAmount * sine;
				fadeSprite.alpha = 0.3f * sine;
				mTrans.localPosition = panelPos;
				degTick -= Time.deltaTime * 750.0f;
		} while (degTick >= degEnd);
		
		degTick = 0.0f;
		sine = 0.0f;
		radians = 0.0f;
		degTick = degStart;
		
		// The last step leaves sine just under 1, so the end position is fixed here.
		panelPos.x = 0; 
		mTrans.localPosition = panelPos;
		
		panelStatus = PanelStatus.IN;
	}

	public IEnumerator MovePanelOut () {
		if(panelStatus == PanelStatus.OUT) {
			yield break;
		}
		
		menuSound.PlayOneShot(sfxSweepOut);
		
		float degTick = 0.0f, sine = 0.0f, radians = 0.0f;

		degTick = degStart;
		
		do {
			yield return new WaitForSeconds(Time.deltaTime);
				radians = degTick * Mathf.Deg2Rad;
				sine = Mathf.Sin (radians) / 2 + 0.5f;
				// x goes from 0 out to 405 as sine rises from 0 to 1.
				panelPos.x = panelMoveAmount * sine;
				// The dimming falls from 0.3 alpha to 0 as the panel slides out.
				fadeSprite.alpha = 0.3f - 0.3f * sine;
				mTrans.localPosition = panelPos;
				degTick -= Time.deltaTime * 750.0f;
		} while (degTick >= degEnd);
		
		degTick = 0.0f;
		sine = 0.0f;
		radians = 0.0f;
		degTick = degStart;
		
		panelPos.x = panelMoveAmount; 
		mTrans.localPosition = panelPos;
		
		// Both views are hidden after the sweep, so the next MovePanelIn shows only the one its
		// case selects.
		goError.SetActive(false);
		goSuccess.SetActive(false);
		
		fadeCollider.enabled = false;
		fadeSprite.enabled = false;
		
		btnOK.SetActive(false);
		
		panelStatus = PanelStatus.OUT;
		thisPanel.enabled = false;
	}	

}
