/*
 * Drives the in-level menu layer: it slides the pause and score panels on and off screen, fades a
 * full-screen overlay, plays the victory tune, tracks device shaking while drifted, and applies
 * the volume sliders to the scene's audio sources. Every slide uses the same eased sweep: the
 * static degTick is reset to 270 and counted down toward 90 by Main.deltaTime times menuSpeed, and
 * the sine of that angle gives a 0-to-1 share of the travel. Update dispatches each frame on
 * moveState, moveWindow and fadeScreen, then reacts to Main.gState for finish and death. Start
 * caches scene objects and calls Reset, which restores sliders, flags and the overlay for a new
 * run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TileSystem;

public class MenuPlay : MonoBehaviour
{
	/// <summary>
	/// Start and end angles of every slide in degrees; the sweep counts down from 270 to 90, where
	/// sin runs from -1 to 1, so sin/2 + 0.5 runs from 0 to 1.
	/// </summary>
	public const float degStart = 270.0f;
	public const float degEnd = 90.0f;
	/// <summary>
	/// Alpha change per FadePanel call, not scaled by frame time, so a full fade takes about 20
	/// calls (1.0 / 0.05).
	/// </summary>
	public const float fadeSpeed = 0.05f;
	/// <summary>
	/// Degrees of sweep per unit of Main.deltaTime; the 180-degree sweep takes 180 / 500 = 0.36
	/// units.
	/// </summary>
	public const float menuSpeed = 500.0f;
	public enum MoveState {MOVEX,MOVEY,STOP};
	public enum MoveWindow {IN,OUT,STOP,DONE,INX,OUTX,INY,OUTY};
	public enum MovePause {IN,OUT,STOPIN,STOPOUT,DONEIN,DONEOUT};
	/// <summary>
	/// Score panel cycle: DONEOUT, IN, STOPIN, DONEIN, OUT, STOPOUT, back to DONEOUT, driven by
	/// ScorePanel and MoveScorePanel.
	/// </summary>
	public enum MoveScore {IN,OUT,STOPIN,STOPOUT,DONEIN,DONEOUT};
	public enum FadeScreen {IN,OUT,DONE};
	public enum Dialog {PAUSE,SCORE,AUDIO};
	
	public MoveState moveState = MoveState.STOP;
	public MoveWindow moveWindow = MoveWindow.DONE;
	public MovePause testPauseMove;
	public static MovePause movePause = MovePause.DONEOUT;
	public static MoveScore moveScore = MoveScore.DONEOUT;
	public static FadeScreen fade_screen = FadeScreen.DONE;
	
	/// <summary>
	/// Overlay alpha mirrored from panelFade.alpha by FadePanel; DoneFadingOut and DoneFadingIn
	/// compare it to exactly 1 and 0, which FadePanel and the fadeScreen setter write directly.
	/// </summary>
	private static float AlphaFadeValue = 0.0f;
	
	public Dialog dialog;
	
	private int currentGame;
	private string model;
	
	public Vector3 menuPos;
	public Vector3 modelHide = new Vector3(-236, -2000, -118);
	public Vector3 modelView = new Vector3(-236, -187, -118);
	
	public Vector3 newPos;
	/// <summary>
	/// Shared sweep angle for every slide in this class; each starter resets it to degStart, and
	/// two slides running together advance the same counter.
	/// </summary>
	public static float degTick = 0;
	
	public float radians;
	public float sine;
	public float moveX;
	public float moveY;
	public Vector3 curPos;
	public float movePauseAmt;
	public float moveAudioAmt;
	public float moveScoreAmt;
	
	public float movePauseX;
	public float movePauseY;
	
	private Vector3 winL;
	private Vector3 winR;
	private Vector3 winC;
	
	private float volSound = 1.0f;
	
	public static bool fadeComplete = false;
	public static bool score = false;
	public static bool achieveOn = false;
	
	private UILabel gState;
	
	/// <summary>
	/// Setting IN snaps the tracked alpha to 1, opaque and ready to fade to clear; any other value
	/// snaps it to 0.
	/// </summary>
	public static FadeScreen fadeScreen{
		get{return fade_screen;}
		set{
			fade_screen = value;
			AlphaFadeValue = fade_screen == FadeScreen.IN ? 1.0f : 0.0f;}
	}
	
	public GameObject panelScreenFade;
	public UISlicedSprite panelFade;
	
	public static bool DoneFadingOut{get{return AlphaFadeValue == 1.0f;}}
	public static bool DoneFadingIn{get{return AlphaFadeValue == 0.0f;}}
	
	public GameObject panelPause;
	private Vector3 panelPos;
	private float currentFade = 0.0f;
	private const float fade = 0.05f;
	private bool deathStarted = false;
	
	public GameObject panelScore;
	private bool scoreStarted = false;
	private Vector3 startWinPos;	
	
	public static GameObject btnScoreContinue;
	public static GameObject btnScoreMap;
	public static GameObject btnScoreReplay;
	public static GameObject btnScoreStore;
	
	GameObject pnlPause;
	
	GameObject dateTime;
	
	public static bool quitClicked = false;
	public static bool quit1Clicked = false;
	public static bool restartClicked = false;
	public static bool continueClicked = false;
	
	public static AudioSource SFX_Music;
	public static AudioSource SFX_Ambience;
	public static AudioSource SFX_Sounds_Pitched1;
	public static AudioSource SFX_Sounds_Pitched2;
	public static AudioSource SFX_Sounds_NoPitch;
	public static AudioSource SFX_Sounds_NoPitch2;
	public static AudioSource SFX_Sounds_NoPitch3;
	public static AudioSource SFX_Sounds_NoPitch4;
	public static AudioSource SFX_Sounds_NoPitch5;
	
	public AudioClip tuneGrave;
	public AudioClip tuneWinner;
	
	private bool winnerStarted = false;
	
	/// <summary>
	/// Extra sources that follow the sound-effects slider; ResetAudioSources replaces this list, so
	/// a source counts only if it registers after the latest Reset.
	/// </summary>
	public static List<AudioSource> positionalAudioSources = new List<AudioSource>();
	
	/// <summary>
	/// Audio sources are looked up here, before Start, which loads ice-world clips into two of
	/// them.
	/// </summary>
	private void Awake() {
		started = false;
		achieveOn = false;
		SetAudioSources();
	}
	
	/// <summary>
	/// Each named object must be in the scene when this runs; GameObject.Find returns null
	/// otherwise and GetComponent then throws.
	/// </summary>
	private void SetAudioSources()
	{
		SFX_Music = GameObject.Find("SFX_Music").GetComponent<AudioSource>();
		SFX_Ambience = GameObject.Find("SFX_Ambience").GetComponent<AudioSource>();
		SFX_Sounds_NoPitch = GameObject.Find("SFX_NoPitch1").GetComponent<AudioSource>();
		SFX_Sounds_NoPitch2 = GameObject.Find("SFX_NoPitch2").GetComponent<AudioSource>();
		SFX_Sounds_NoPitch3 = GameObject.Find("SFX_NoPitch3").GetComponent<AudioSource>();
		SFX_Sounds_NoPitch4 = GameObject.Find("SFX_NoPitch4").GetComponent<AudioSource>();
		SFX_Sounds_NoPitch5 = GameObject.Find("SFX_NoPitch5").GetComponent<AudioSource>();
		SFX_Sounds_Pitched1 = GameObject.Find("SFX_Pitched1").GetComponent<AudioSource>();
		SFX_Sounds_Pitched2 = GameObject.Find("SFX_Pitched2").GetComponent<AudioSource>();
	}
	
	/// <summary>
	/// Update calls this while the state is FINISH or JUNGLEFINISH; winnerStarted keeps it to one
	/// call per run until Reset clears the flag. Stopping the music source ends the level tune
	/// before the winner clip plays as a one-shot.
	/// </summary>
	public void PlayWinner()
	{
		winnerStarted = true;
		
		SFX_Music.audio.Stop();
		SFX_Music.audio.loop = false;
		SFX_Music.PlayOneShot(tuneWinner);
	}
	
	public static void AddAudioSource(AudioSource other)
	{
		positionalAudioSources.Add(other);
	}
	
	/// <summary>
	/// Drops every registered positional source by swapping in a new list, then sets
	/// audioSourcesReset, which OnSliderChange needs before it applies any volume.
	/// </summary>
	private void ResetAudioSources()
	{
		positionalAudioSources.Clear();
		positionalAudioSources.TrimExcess();
		positionalAudioSources = null;
		
		positionalAudioSources = new List<AudioSource> ();
		
		audioSourcesReset = true;
	}
	
	/// <summary>
	/// Toggles the score panel: from DONEOUT it starts sliding in by +moveScoreAmt, from DONEIN out
	/// by -moveScoreAmt; in a moving or STOP state the call only activates the panel. startWinPos
	/// records where the slide began, so it ends at startWinPos.x + moveX.
	/// </summary>
	public void ScorePanel()
	{
		panelScore.SetActive(true);
		
		switch(moveScore)
		{
		case(MoveScore.DONEOUT):
			{
			panelPos = panelScore.transform.localPosition;
			moveX = moveScoreAmt;
			startWinPos = panelPos;
			degTick = degStart;
			moveScore = MoveScore.IN;
			}
		break;
		case(MoveScore.DONEIN):{
			panelPos = panelScore.transform.localPosition;
			moveX = -moveScoreAmt;
			startWinPos = panelPos;
			degTick = degStart;
			moveScore = MoveScore.OUT;
			}
		break;
		}
	}
	
	/// <summary>
	/// One frame of the score slide. Example: at degTick 180, sin is 0, so sine is 0.5 and the
	/// panel sits halfway to startWinPos.x + moveX. Once degTick drops below 90 it snaps to the
	/// exact end, and the STOP state adds one frame before DONE; STOPOUT also hides the panel.
	/// </summary>
	private void MoveScorePanel()
	{
		switch(moveScore)
		{
		case MoveScore.IN:
			if(degTick >= degEnd)
			{
				radians = (degTick)*Mathf.Deg2Rad;
				sine = Mathf.Sin(radians)/2.0f+.5f;
				panelPos.x = startWinPos.x + moveX*sine;
				panelScore.transform.localPosition = panelPos;
			}
			else
			{
				moveScore = MoveScore.STOPIN;
				panelPos.x = startWinPos.x +moveX;
				panelScore.transform.localPosition = panelPos;
			}
			degTick-= Main.deltaTime*menuSpeed;
			break;
		case MoveScore.OUT:
			if(degTick >= degEnd)
			{
				radians = (degTick)*Mathf.Deg2Rad;
				sine = Mathf.Sin(radians)/2.0f+.5f;
				panelPos.x = startWinPos.x + moveX*sine;
				panelScore.transform.localPosition = panelPos;
			}
			else
			{
				moveScore = MoveScore.STOPOUT;
				panelPos.x = startWinPos.x + moveX;
				panelScore.transform.localPosition = panelPos;
			}
			degTick-= Main.deltaTime*menuSpeed;
			break;
		case MoveScore.STOPIN:
			moveScore = MoveScore.DONEIN;
			break;
		case MoveScore.STOPOUT:
			moveScore = MoveScore.DONEOUT;
			panelScore.SetActive(false);
			break;
		}
	}
	
	/// <summary>
	/// Restores state for a new run. If Start has not run, it calls Start, which sets started and
	/// calls Reset again; the started block then runs in that inner call and once more here when
	/// control returns.
	/// </summary>
	private void Reset()
	{
		Globals.DebuggerLog("MenuPlay.Reset:" + started + "#+#+#+#+#+");
		
		ResetAudioSources();
		
		movePause = MovePause.DONEOUT;
		
		if(!started) {
			Globals.DebuggerLog("WTF !STARTED WTF");
			Start();
		}
		
		if(started)
		{
			degTick = degStart;
			pauseOpened = false;
			
			// Sliders load the saved profile volumes after ResetAudioSources, so audioSourcesReset
			// is already true if setting sliderValue raises OnSliderChange.
			soundVolume.sliderValue = Globals.CurrentProfile.SoundEffectsVolume;
			musicVolume.sliderValue = Globals.CurrentProfile.SoundMusicVolume;
			
			// Pause panel goes back to the position Start recorded before the first Reset.
			panelPause.transform.localPosition = Globals.audioPanelInitPos;
			panelFade.collider.enabled = false;
			moveWindow = MoveWindow.DONE;
			Globals.fadeOutLoadScene = true;
			Globals.levelLoaded = true;
			quitClicked = false;
			quit1Clicked = false;
			restartClicked = false;
			continueClicked = false;
			menuPos = transform.position;
			
			frameCount = 0;
			
			// Overlay restarts fully opaque, with fadeComplete cleared until the pause dialog
			// settles open.
			panelFade.enabled = true;
			panelFade.alpha = 1.0f;
			fadeComplete = false;
			
			deathStarted = false;
			scoreStarted = false;
			
			winnerStarted = false;
		}
	}
	
	/// <summary>
	/// Caches the score buttons, window positions and the pause panel's starting position;
	/// audioPanelInitPos must be captured here before Reset moves the panel to it.
	/// </summary>
	private void Start () {
		movePause = MovePause.DONEOUT;
		
		btnScoreContinue = GameObject.Find("btnScoreContinue");
		btnScoreMap = GameObject.Find("btnScoreMap");
		btnScoreReplay = GameObject.Find("btnScoreReplay");
		btnScoreStore = GameObject.Find("btnScoreStore");
		
		Globals.DebuggerLog("############################  " + panelPause + "   ###################################");
		
		// Left, right and centre window positions, movePauseX to each side at a fixed z of -435.
		winL = new Vector3(-movePauseX,0,-435);
		winR = new Vector3(movePauseX,0,-435);
		winC = new Vector3(0,0,-435);
		
		dateTime = GameObject.Find("DateTime");
		Globals.DebuggerLog(GameObject.Find("btnDateTimeMark"));
		
		Globals.audioPanelInitPos = panelPause.transform.localPosition;
		
		listenersExist = true;
		
		// Ice levels swap in their own slide and collapse clips on two no-pitch sources found in
		// Awake.
		if(Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld)
		{
			SFX_Sounds_NoPitch3.clip = Resources.Load("_Sounds/_Ice_CharacterSlide_Loop") as AudioClip;
			SFX_Sounds_NoPitch4.clip = Resources.Load("_Sounds/_Ice_PathCollapse") as AudioClip;
		}
		
		Globals.DebuggerLog("+++++ Started = True +++++");
		started = true;
		panelFade.enabled = true;
		panelFade.collider.enabled = true;
		// Panels and the overlay object start inactive and are activated only when shown.
		panelPause.SetActive(false);
		panelScore.SetActive(false);
		panelScreenFade.SetActive(false);
		
		Reset();
	}
	
	/// <summary>
	/// Applies a slider by its object name: MusicVolume sets the music source and the profile in
	/// one chained assignment; SoundVolume sets the profile, two PlayerPrefs keys, every effects
	/// source and each registered positional source. Other names, or calls before ResetAudioSources
	/// has run, change nothing.
	/// </summary>
	public void OnSliderChange(UISlider slider)
	{
		if(SFX_Music != null && audioSourcesReset)
		{
			if(slider.name == "MusicVolume")
			{
				SFX_Music.volume = Globals.CurrentProfile.SoundMusicVolume = slider.sliderValue;
			}
			else if(slider.name == "SoundVolume")
			{
				Globals.CurrentProfile.SoundEffectsVolume = slider.sliderValue;
				PlayerPrefs.SetFloat ("WhiteNoiseVolume", slider.sliderValue);
				PlayerPrefs.SetFloat ("SoundVolume", slider.sliderValue);
				
				SFX_Ambience.volume = slider.sliderValue;
				
				SFX_Sounds_Pitched1.volume = slider.sliderValue;
				SFX_Sounds_Pitched2.volume = slider.sliderValue;
				
				SFX_Sounds_NoPitch.volume = slider.sliderValue;
				SFX_Sounds_NoPitch2.volume = slider.sliderValue;
				SFX_Sounds_NoPitch3.volume = slider.sliderValue;
				SFX_Sounds_NoPitch4.volume = slider.sliderValue;
				SFX_Sounds_NoPitch5.volume = slider.sliderValue;
				
				for(int i = 0;i < positionalAudioSources.Count;i++)
				{
					Debug.Log("Adjusting volume for "+positionalAudioSources.Count+" positional audio sources.");
					positionalAudioSources[i].volume = slider.sliderValue;
				}
			}
		}
	}
	
	/// <summary>
	/// Advances one frame of the active window slide on go, starting from curPos and travelling
	/// moveX or moveY with the eased sweep. INX, IN and OUT move on x, INY on y; at the end of OUT
	/// the pause or score panel is deactivated for the current dialog. STOP is a one-frame settle
	/// that updates pause state, moves to DONE and, for the score dialog, stops the player.
	/// </summary>
	private void MoveDialog(GameObject go)
	{
		switch(moveWindow)
		{
		case MoveWindow.INX:
			if(degTick >= degEnd)
			{
				radians = (degTick)*Mathf.Deg2Rad;
				sine = Mathf.Sin(radians)/2.0f+.5f;
				Globals.DebuggerLog(radians + " - " + sine);
				panelPos.x = curPos.x + moveX*sine;
				go.transform.localPosition = panelPos;
			}
			else
			{
				moveWindow = MoveWindow.STOP;
				panelPos.x = curPos.x + moveX;
				go.transform.localPosition = panelPos;
			}
			degTick-= Main.deltaTime*menuSpeed;
			break;
		case MoveWindow.INY:
			if(degTick >= degEnd)
			{
				radians = (degTick)*Mathf.Deg2Rad;
				sine = Mathf.Sin(radians)/2.0f+.5f;
				panelPos.y = curPos.y + moveY*sine;
				go.transform.localPosition = panelPos;
			}
			else
			{
				moveWindow = MoveWindow.STOP;
				panelPos.y = curPos.y + moveY;
				go.transform.localPosition = panelPos;
			}
			degTick-= Main.deltaTime*menuSpeed;
			break;
		case MoveWindow.IN:
			if(degTick >= degEnd)
			{
				radians = (degTick)*Mathf.Deg2Rad;
				sine = Mathf.Sin(radians)/2.0f+.5f;
				panelPos.x = curPos.x + moveX*sine;
				go.transform.localPosition = panelPos;
			}
			else
			{
				moveWindow = MoveWindow.STOP;
				panelPos.x = curPos.x + moveX;
				go.transform.localPosition = panelPos;
			}
			degTick-= Main.deltaTime*menuSpeed;
			break;
		case MoveWindow.OUT:
			if(degTick >= degEnd)
			{
				radians = (degTick)*Mathf.Deg2Rad;
				sine = Mathf.Sin(radians)/2.0f+.5f;
				panelPos.x = curPos.x + moveX*sine;
				go.transform.localPosition = panelPos;
			}
			else
			{
				if(dialog == Dialog.PAUSE)
				{
					Globals.DebuggerLog("DEACTIVATE PAUSE PANEL");
					panelPause.SetActiveRecursively(false);
					panelScreenFade.SetActiveRecursively(false);
				}
				
				if(dialog == Dialog.SCORE)
				{
					panelScore.SetActiveRecursively(false);
				}
				
				moveWindow = MoveWindow.STOP;
				panelPos.x = curPos.x + moveX;
				go.transform.localPosition = panelPos;
			}
			degTick-=Main.deltaTime*menuSpeed;
			break;
		// The else pairs with if(pauseOpened), so both branches run only when the state is not
		// FINISH: an open pause enables the panel collider and sets fadeComplete, a closed one
		// returns from PAUSE to Main.lastState.
		case MoveWindow.STOP:
			if(Main.gState != Main.GameState.FINISH) //Don't Toggle off the pause util move transition is done!
				if(pauseOpened)
				{
					pnlPause.collider.enabled = true;
					fadeComplete = true;
					Globals.DebuggerLog("Pause Opened");    
				} 
			else 
			{
				if(!pauseOpened)
				{
					if(Main.gState == Main.GameState.PAUSE)
					{
						pnlPause.collider.enabled = false;
						Main.gState = Main.lastState;
						Globals.DebuggerLog("Pause Closed");
					} 
				}
			}
			
			moveWindow = MoveWindow.DONE;
			
			if(dialog == Dialog.SCORE)
			{
				Globals.CurrentProfile.CurrentLevelPlaying.StopPlayer = true;
			}
			
			break;
		}
	}
	
	/// <summary>
	/// Steps the overlay one fadeSpeed per call. IN lowers alpha until the next step would reach 0,
	/// then hides the overlay, disables its collider and snaps alpha to 0; OUT enables sprite and
	/// collider, then raises alpha until the next step would reach 1 and snaps to 1. Example: from
	/// 1.0, IN takes about 19 steps to 0.05, and the next call snaps to 0.
	/// </summary>
	private void FadePanel()
	{
		switch(fadeScreen)
		{
		case FadeScreen.IN:
				if(MenuPlay.AlphaFadeValue - fadeSpeed > 0.0f)
				{
					panelFade.alpha -= fadeSpeed;
				}	
				else
				{
					panelScreenFade.SetActiveRecursively(false);
					fadeScreen = FadeScreen.DONE;
					panelFade.collider.enabled = false;
					panelFade.alpha = 0.0f;
					panelFade.enabled = false;
					Globals.DebuggerLog("FadeScreen.INTRO");
				}
				// Setting fadeScreen to DONE above zeroes AlphaFadeValue through the setter, so
				// the value is copied back from the sprite here.
				AlphaFadeValue = panelFade.alpha;
			break;
		case FadeScreen.OUT:
				panelFade.enabled = true;
				panelFade.collider.enabled = true;
				
				if(MenuPlay.AlphaFadeValue + fadeSpeed < 1.0f)
				{
					panelFade.alpha += fadeSpeed;
				}
				else
				{
					fadeScreen = FadeScreen.DONE;
					panelFade.alpha = 1.0f;
				}
				// Needed for the same reason: without it the DONE setter would leave the tracked
				// alpha at 0 and DoneFadingOut false.
				AlphaFadeValue = panelFade.alpha;
			break;
		}
	}
	
	/// <summary>
	/// Slides this object on y from curPos.y by moveY with the eased sweep, snapping to the exact
	/// end and setting moveState to STOP once degTick falls below 90.
	/// </summary>
	private void MoveY()
	{
		if(degTick >= degEnd)
		{
			radians = (degTick)*Mathf.Deg2Rad;
			sine = Mathf.Sin(radians)/2.0f+.5f;
			menuPos.y = curPos.y + moveY*sine;
			transform.localPosition = menuPos;
		}
		else
		{
			menuPos.y = curPos.y + moveY;
			transform.localPosition = menuPos;
			Globals.DebuggerLog(curPos.y);
			moveState = MoveState.STOP;
		}
		degTick-=Main.deltaTime*menuSpeed;
	}
	
	/// <summary>
	/// Same sweep as MoveY, applied to x with moveX.
	/// </summary>
	private void MoveX()
	{
		if(degTick >= degEnd)
		{
			radians = (degTick)*Mathf.Deg2Rad;
			sine = Mathf.Sin(radians)/2.0f+.5f;
			menuPos.x = curPos.x + moveX*sine;
			transform.localPosition = menuPos;
		}
		else
		{
			moveState = MoveState.STOP;
			menuPos.x = curPos.x + moveX;
			transform.localPosition = menuPos;
		}
		degTick-=Main.deltaTime*menuSpeed;
	}
	
	/// <summary>
	/// Snaps this object straight to newPos with no easing.
	/// </summary>
	private void MoveStop()
	{
		transform.localPosition = newPos;
	}
	
	public UISlicedSprite shakeIndicator;
	public bool testShake = false;
	
	private float shakeAlpha = 0.0f;
	private float shakeTime = 0.0f;
	private float shakeTimer = 0.25f;
	
	public bool popDrift = false;
	
	private bool audioSourcesReset = false;
	
	/// <summary>
	/// Runs only while DRIFTED. A shake is an acceleration above 1.25 (Unity reports it in g) or
	/// the Space key; within 0.25 s of the last shake shakeAlpha rises by Main.deltaTime per frame,
	/// afterwards it falls at that rate. Example: shaking steadily with frames of 0.02, shakeAlpha
	/// passes 1.0 after 51 frames, resets to 0 and the game returns to PLAY. Setting popDrift ends
	/// the drift the same way on the next call.
	/// </summary>
	private void ShakeInput()
	{
			if(iPhoneInput.acceleration.magnitude > 1.25f || Input.GetKeyDown(KeyCode.Space))
			{
					isShaking = true;
			}
			else 
			{
					isShaking = false;
			}
	
			if(isShaking) 
			{
					shakeTime = Time.time;
			}
	
			if(Time.time - shakeTime >= shakeTimer)
			{
					shakeAlpha -= Main.deltaTime;
			}
	
			if(Time.time - shakeTime < shakeTimer) 
			{
					shakeAlpha += 1.0f*Main.deltaTime;
			}
	
			if(shakeAlpha > 1.0f || popDrift) 
			{
					popDrift = false;
	
					shakeAlpha = 0;
					Main.gState = Main.GameState.PLAY;
			}
	
			if(shakeAlpha < 0)
			{
					shakeAlpha = 0;
			}
	
			// Drift receives a level between 0 and 1, since anything above 1 or below 0 was reset
			// to 0 above.
			Drift.shakeAmount = shakeAlpha;
			
			
	}
	
	public AudioClip sfxPauseIn;
	public AudioClip sfxPauseOut;
	
	private bool isShaking = false;
	
	private UICamera UICam;
	
	private bool pauseOpened = false;
	
	private void FadeOut()
	{
		
	}
	
	private void FadeIn()
	{
		
	}
	
	public UISlider soundVolume;
	public UISlider musicVolume;
	
	private int frameCount = 0;
	private string worldLvlStr;
	
	public bool infiniteLevel;
	
	private bool started = false;
	private bool listenersExist;
	
	/// <summary>
	/// Each frame: forces PAUSE while the pause dialog is open, runs shake detection when drifted,
	/// advances the active menu slide, window slide and fade, then reacts to finish and death.
	/// </summary>
	private void Update () {
		if(pauseOpened)
		{
			Main.gState = Main.GameState.PAUSE;
		}
		
		if(Main.gState == Main.GameState.DRIFTED)
		{
			ShakeInput();
		}
		
		frameCount++;
		
		switch(moveState)
		{
		case MoveState.STOP:
			break;
		case MoveState.MOVEX:
			MoveX();
			break;
		case MoveState.MOVEY:
			MoveY();
			break;
		}
		
		// Every window state but IN and OUT animates the pause panel; IN and OUT pick the score or
		// pause panel by dialog, and DONE does nothing.
		switch(moveWindow)
		{
		case MoveWindow.STOP:
			MoveDialog(panelPause);
			break;
		case MoveWindow.INX:
			MoveDialog(panelPause);
			break;
		case MoveWindow.OUTX:
			MoveDialog(panelPause);
			break;
		case MoveWindow.INY:
			MoveDialog(panelPause);
			break;
		case MoveWindow.OUTY:
			MoveDialog(panelPause);
			break;
		case MoveWindow.IN:
			if(dialog == Dialog.SCORE)
				MoveDialog(panelScore);
			if(dialog == Dialog.PAUSE)
				MoveDialog(panelPause);
				
			break;
		case MoveWindow.OUT:
			if(dialog == Dialog.SCORE)
				MoveDialog(panelScore);
			if(dialog == Dialog.PAUSE)
				MoveDialog(panelPause);
			break;
		}
		
		switch(fadeScreen)
		{
		case FadeScreen.IN:
		case FadeScreen.OUT:
			FadePanel();
			break;
		}
		
		if(Main.gState == Main.GameState.FINISH || Main.gState == Main.GameState.JUNGLEFINISH)
		{
			if(!winnerStarted)
				PlayWinner();
		}
		
		// Death or lava activates the overlay and restarts the sweep once per run; deathStarted
		// latches until Reset. The two blocks differ only in the log line, split on whether the
		// level is an infinite world.
		if(Main.gState == Main.GameState.DEATH || Main.gState == Main.GameState.LAVA)
		{
			if(!deathStarted && !Globals.CurrentProfile.CurrentLevelPlaying.IsInfiniteWorld)
			{
				Globals.DebuggerLog(Globals.CurrentProfile.CurrentLevelPlaying +"Fade Out ()()()()()()()()()()()()()()()()()()()()");
				deathStarted = true;
				degTick = degStart;
				panelScreenFade.SetActiveRecursively(true);
			}
		}
		
		if(Main.gState == Main.GameState.DEATH || Main.gState == Main.GameState.LAVA)
		{
			if(!deathStarted && Globals.CurrentProfile.CurrentLevelPlaying.IsInfiniteWorld)
			{
				deathStarted = true;
				degTick = degStart;
				panelScreenFade.SetActiveRecursively(true);
			}
		}
	}
	
	/// <summary>
	/// Clearing started makes the next Reset go through Start again.
	/// </summary>
	private void ClearListeners()
	{
		Globals.DebuggerLog("Play Menu Listeners Cleared @#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#@#");
		started = false;
		panelPause = null;
	}
}
