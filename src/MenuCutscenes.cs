/*
 * Shows a tutorial cutscene panel over the menu, or goes straight to the main menu when the
 * world's tutorial was already watched or the world is infinite. Update steps two independent
 * state machines each frame: a horizontal slide of the panel and a full-screen fade overlay. Both
 * ease along a sine curve by lowering the shared degTick from degStart toward degEnd, so starting
 * either one resets degTick. Button presses start the slide or an outro fade. Once the outro
 * finishes, the main object is activated and the cutscene destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuCutscenes : MonoBehaviour
{
		public enum MoveWindow {
				IN,
				OUT,
				STOP
		}
    
		public enum FadeScreen {
				IN,
				OUT,
				STOP,
				INTRO,
				OUTRO
		}

		public enum MoveState {
				MOVEX,
				MOVEY,
				STOP
		}
		
		public MoveState moveState = MoveState.STOP;
		public MoveWindow moveWindow = MoveWindow.STOP;
		public FadeScreen fadeScreen = FadeScreen.STOP;
		/// <summary>
		/// Angle in degrees shared by the slide and the fade; it counts down from degStart, and
		/// each animation ends once it drops below degEnd.
		/// </summary>
		public float degTick;
		public float degStart = 270f;
		public float degEnd = 90f;
		public float menuSpeed = 300f;
		public float fadeSpeed = 300f;
		public float fade = 0.3f;
		private float fadeTimer = 4;
		public float radians;
		public float sine;
		public float moveX;
		public float moveY;
		public Vector3 curPos;
		public Vector3 menuPos;
		public Vector3 newPos;
		private bool skipped = false;
		private bool next = false;
		public GameObject btnNext1;
		public GameObject btnNext2;
		public UISlicedSprite panelFade;
		public UITexture panelInstructions;
		public Vector3 fadePos;
		private float fadeTime;
		public Vector3 panelPos;
		public GameObject main;
		public GameObject cutsceneObj;
		private static Dictionary<string, int> ds;

		void Start ()
		{
				Resources.UnloadUnusedAssets ();
				Globals.DebuggerLog (string.Format ("Starting cut scenes:{0}, World:{1}",
                cutsceneObj,
                Globals.CurrentProfile.CurrentLevelPlaying.CurrentWorld));
				// Watched or infinite worlds skip the cutscene at once; otherwise the flag is set
				// now, so a later Start for this level treats it as watched.
				if (Globals.CurrentProfile.CurrentLevelPlaying.PlayerHasWatchedTheWorldTutorial || Globals.CurrentProfile.CurrentLevelPlaying.IsInfiniteWorld) {
						main.SetActiveRecursively (true);
						Object.Destroy (cutsceneObj);
				}
				else {
						Globals.CurrentProfile.CurrentLevelPlaying.PlayerHasWatchedTheWorldTutorial = true;
				}
				fadePos = panelFade.transform.position;
				degTick = degStart;
				// INTRO with degTick at degStart fades the overlay from opaque to clear: at 270
				// degrees the alpha is 1, at 90 it is 0.
				fadeScreen = FadeScreen.INTRO;
				skipped = false;
				EventListeners ();
		}

		/// <summary>
		/// Sets the overlay's alpha from sine = sin(degTick)/2 + 0.5, which rises from 0 at 270
		/// degrees to 1 at 90 degrees; at 180 degrees sine is 0.5. IN and OUTRO fade toward
		/// fadeAmount, while OUT and INTRO fade toward clear and disable the overlay when done.
		/// </summary>
		void FadePanel (float fadeAmount)
		{
				fadePos.x = 0f;
				fadePos.y = 0f;
				panelFade.transform.position = fadePos;
				switch (fadeScreen) {
				case FadeScreen.IN:
						panelFade.collider.enabled = true;
						panelFade.enabled = true;
						if (degTick >= degEnd) {
								radians = degTick * Mathf.Deg2Rad;
								sine = (Mathf.Sin (radians) / 2 + 0.5f);
								panelFade.alpha = sine * fadeAmount;
						} else {
								fadeScreen = FadeScreen.STOP;
								panelFade.alpha = fadeAmount;
						}
						// The check runs before the decrement, so once degTick drops below degEnd
						// the next call sets the exact final alpha and switches to STOP.
						degTick -= Time.deltaTime * fadeSpeed;
						break;

				case FadeScreen.OUT:
						if (degTick >= degEnd) {
								radians = degTick * Mathf.Deg2Rad;
								sine = (Mathf.Sin (radians) / 2 + 0.5f);
								panelFade.alpha = fadeAmount - sine * fadeAmount;
						} else {
								fadeScreen = FadeScreen.STOP;
								panelFade.collider.enabled = false;
								panelFade.enabled = false;
								panelFade.alpha = 0;
						}
						degTick -= Time.deltaTime * fadeSpeed;
						break;

				// Same curve as IN, started by the skip and second next buttons; when it
				// completes, STOP sees skipped and swaps in the main menu.
				case FadeScreen.OUTRO:
						panelFade.collider.enabled = true;
						panelFade.enabled = true;
						if (degTick >= degEnd) {
								radians = degTick * Mathf.Deg2Rad;
								sine = (Mathf.Sin (radians) / 2 + 0.5f);
								panelFade.alpha = sine * fadeAmount;
						} else {
								fadeScreen = FadeScreen.STOP;
								panelFade.alpha = fadeAmount;
						}
						degTick -= Time.deltaTime * fadeSpeed;
						break;

				case FadeScreen.INTRO:
						panelFade.collider.enabled = true;
						panelFade.enabled = true;
						if (degTick >= degEnd) {
								radians = degTick * Mathf.Deg2Rad;
								sine = (Mathf.Sin (radians) / 2 + 0.5f);
								panelFade.alpha = 1 - sine * fadeAmount;
						} else {
								fadeScreen = FadeScreen.STOP;
								panelFade.collider.enabled = false;
								panelFade.enabled = false;
								panelFade.alpha = 0;
						}
						degTick -= Time.deltaTime * fadeSpeed;
						break;

				case FadeScreen.STOP:
						if (next && (Time.time - fadeTime) <= fadeTimer)
						{
							menuPos.x = -25600;
							transform.localPosition = menuPos;
						}
						if (next && (Time.time - fadeTime) > fadeTimer)
						{
							degTick = degStart;
							fadeScreen = FadeScreen.INTRO;
							next = false;
						}
						if (skipped)
						{
							main.SetActiveRecursively(true);
							Object.Destroy(cutsceneObj);
						}
						break;
        }
	  }

	/// <summary>
	/// Eases menuPos.y from curPos.y to curPos.y + moveY along the same sine curve, then snaps to
	/// the end and stops.
	/// </summary>
	void MoveY ()
    {
        if (degTick >= degEnd) {
            radians = degTick * (Mathf.PI/180);
            sine = (Mathf.Sin (radians) / 2 + 0.5f);
            menuPos.y = curPos.y + moveY * sine;
            transform.localPosition = menuPos;
        } else {
            menuPos.y = curPos.y + moveY;
            transform.localPosition = menuPos;
            moveState = MoveState.STOP;
        }
        degTick -= Time.deltaTime * menuSpeed;
    }

    /// <summary>
    /// With the defaults, moveX -5120 and menuSpeed 300 take degTick from 270 to 90 in about 0.6
    /// seconds, easing the panel 5120 units left before snapping exactly onto the end position.
    /// </summary>
    void MoveX ()
    {
        if (degTick >= degEnd) {
            radians = degTick * (Mathf.PI/180);
            sine = (Mathf.Sin (radians) / 2 + 0.5f);
            menuPos.x = curPos.x + moveX * sine;
            transform.localPosition = menuPos;
        } else {
            moveState = MoveState.STOP;
            menuPos.x = curPos.x + moveX;
            transform.localPosition = menuPos;
        }
        degTick -= Time.deltaTime * menuSpeed;
    }
	
	void MoveStop ()
    {
        transform.localPosition = newPos;
    }

    /// <summary>
    /// direction is a sign: -1 gives a move of 5120 units left.
    /// </summary>
    void SetMoveX (int direction)
    {
        moveX = ((direction) * 5120);
    }

    /// <summary>
    /// Acts on press rather than release, and matches buttons by GameObject name.
    /// </summary>
    private void ClickHandler (GameObject go, bool pressed)
    {
        if (pressed) {
            switch (go.name) {
					case "btnSkip":
						// Presses are ignored while a slide is running.
						if (moveState == MoveState.STOP)
						{
							// Restarting degTick and entering OUTRO fades the overlay to opaque;
							// skipped then makes STOP swap to the main menu.
							degTick = degStart;
							fadeScreen = FadeScreen.OUTRO;
							skipped = true;
						}
						break;
					case "btnNext1":
		            	if (moveState == MoveState.STOP) {
			                	moveState = MoveState.MOVEX;
			                	// curPos is captured first so MoveX eases relative to where the
			                	// panel stood.
			                	curPos = transform.localPosition;
			                	SetMoveX (-1);
			                	degTick = degStart;
		            	}
		            	break;
					case "btnNext2":
						if (moveState == MoveState.STOP)
						{
							degTick = degStart;
							fadeScreen = FadeScreen.OUTRO;
							skipped = true;
						}
						break;
            }
        }
    }

    /// <summary>
    /// The slide runs before the fade, and both lower degTick, so when both are active in one frame
    /// it falls by both speeds.
    /// </summary>
    void Update ()
    {
        switch (moveState) {
        case MoveState.STOP:
				break;

        case MoveState.MOVEX:
            MoveX ();
            break;

        case MoveState.MOVEY:
            MoveY ();
            break;
        }
		// IN and OUT use a 0.3 partial overlay, while INTRO and OUTRO use full opacity.
		switch(fadeScreen)
		{
			case (FadeScreen.STOP):
				FadePanel(0);
				break;
			case (FadeScreen.IN):
				FadePanel(0.3f);
				break;
			case (FadeScreen.OUT):
				FadePanel(0.3f);
				break;
			case (FadeScreen.INTRO):
				FadePanel(1);
				break;
			case (FadeScreen.OUTRO):
				FadePanel(1);
				break;
		}
    }
	
	/// <summary>
	/// Wires ClickHandler to both next buttons; ClearListeners removes the same pair.
	/// </summary>
	void EventListeners ()
    {
						UIEventListener.Get (btnNext1).onPress += ClickHandler;
						UIEventListener.Get (btnNext2).onPress += ClickHandler;
				}

		void ClearListeners ()
        {
						UIEventListener.Get (btnNext1).onPress -= ClickHandler;
						UIEventListener.Get (btnNext2).onPress -= ClickHandler;
				}

}
