/*
 * Runs a paged cutscene of sliding panels, either an intro or an outro depending on the intro and
 * outro flags, and loads the MainMenu scene when it ends or is skipped. Start decides whether to
 * play it at all. IntroOutro resets the state and hooks ClickHandler to the buttons. From then on
 * Update drives two state machines each frame: moveState runs MoveX to slide this transform one
 * step, and fadeScreen runs FadePanel to ramp the alpha of a full-screen sprite. Both animations
 * share degTick, which each new step resets to degStart and counts down to degEnd, using sin for
 * an eased 0-to-1 progress. ClickHandler changes pane, starts the slide or fade and swaps the
 * looping ambience and one-shot speech clips.
 */
using UnityEngine;

public class MenuIntro : MonoBehaviour {

    /// <summary>
    /// Angle in degrees that drives every eased animation. MoveX and FadePanel read it and lower it
    /// on each frame they run, so any new slide or fade must first reset it to degStart.
    /// </summary>
    public float degTick;
    /// <summary>
    /// Values from the latest animation step, kept as fields: degTick converted to radians, and its
    /// sine mapped into the range 0 to 1.
    /// </summary>
    public float radians;
    public float sine;

    /// <summary>
    /// Signed slide distance set by SetMoveX: -5120 for the Next buttons and +5120 for the Back
    /// buttons.
    /// </summary>
    public float moveX;
    public float moveY;

    /// <summary>
    /// Local position captured when a slide starts; MoveX adds moveX times the eased progress to
    /// its x.
    /// </summary>
    public Vector3 curPos;
    /// <summary>
    /// Position written to the transform during a slide. MoveX writes only its x and MoveY only its
    /// y, so the other components keep whatever they held before.
    /// </summary>
    public Vector3 menuPos;
    public Vector3 newPos;

    public enum MoveState { MOVEX, MOVEY, STOP }
    /// <summary>
    /// Selects which slide method Update calls each frame. MoveX sets it back to STOP when the
    /// slide finishes, and ClickHandler acts on a button only while it is STOP.
    /// </summary>
    public MoveState moveState = MoveState.STOP;

    public enum MoveWindow { IN, OUT, STOP }
    public MoveWindow moveWindow = MoveWindow.STOP;
    
    public GameObject btnSkip1;
    public GameObject btnSkip2;
    public GameObject btnSkip3;
    public GameObject btnSkip4;
    public GameObject btnSkip5;
    public GameObject btnSkip6;
    public GameObject btnSkip7;
    /// <summary>
    /// Set when the cutscene should end. Once fadeScreen is back in STOP with this set, FadePanel
    /// loads the MainMenu scene.
    /// </summary>
    bool skipped = false;
    /// <summary>
    /// Set by the intro's fifth Next button. While it is true, the STOP case of FadePanel performs
    /// the intermission jump and then starts INTERMISSION_END.
    /// </summary>
    bool next = false;

    public GameObject btnNext1;
    public GameObject btnNext2;
    public GameObject btnNext3;
    public GameObject btnNext4;
    public GameObject btnNext5;
    public GameObject btnNext6;
    public GameObject btnNext7;

    /// <summary>
    /// Full-screen NGUI sprite whose alpha FadePanel ramps. FadePanel switches the sprite and its
    /// collider on for IN, OUTRO and INTRO, and switches them off again when OUT or INTRO ends.
    /// </summary>
    public UISlicedSprite panelFade;
    public Vector3 fadePos;
    /// <summary>
    /// IN, OUTRO and INTERMISSION_START ramp alpha up. OUT, INTRO and INTERMISSION_END ramp it down
    /// to 0, and the intermission pair runs at double speed. STOP performs the pending intermission
    /// jump and scene load.
    /// </summary>
    public enum FadeScreen { IN, OUT, STOP, INTRO, OUTRO, INTERMISSION_START, INTERMISSION_END }
    public FadeScreen fadeScreen = FadeScreen.STOP;
    /// <summary>
    /// Each animation runs degTick from 270 down to 90 degrees. Over that range sin goes from -1 to
    /// 1, so sin/2+0.5 eases from 0 to 1. At 100 degrees per second this 180-degree span takes 1.8
    /// seconds.
    /// </summary>
    public float degStart = 270;
    public float degEnd = 90;
    /// <summary>
    /// Degrees per second that the slide methods subtract from degTick. The default of 100 makes a
    /// slide take about 1.8 seconds.
    /// </summary>
    public float menuSpeed = 100;
    public float fade = 0.3f;

    /// <summary>
    /// Current pane number, starting at 1. It is static, so it keeps its value across scene loads,
    /// and IntroOutro resets it. Each button case acts only when pane matches its own number.
    /// </summary>
    public static int pane = 1;
    public Vector3 panelPos;
    /// <summary>
    /// Copy of the static pane as an instance field; Update refreshes it every frame.
    /// </summary>
    public int testPane;
    /// <summary>
    /// Selects the outro path. When the intro is not due, Start runs the cutscene only if this is
    /// set. ClickHandler and EventListeners then use the outro's button set and clips.
    /// </summary>
    public bool outro = false;

    public Transform audioParent;
    /// <summary>
    /// AudioSource taken from audioParent in Awake. It is started when the INTRO fade begins and
    /// plays whatever clip is assigned to it.
    /// </summary>
    AudioSource introSound;
    AudioClip introMusic;

    /// <summary>
    /// sfxLoop repeats an ambience clip and sfxOneShot plays a speech clip once. Every slide case
    /// in ClickHandler stops both, swaps their clips and starts them again.
    /// </summary>
    public AudioSource sfxLoop;
    public AudioSource sfxOneShot;

    bool musicPlaying = false;

    private void Awake()
    {
        // Volumes come from PlayerPrefs, defaulting to 0.5 for music and 1.0 for sound when the
        // keys are missing. Awake runs before Start, so the levels are set before Update starts
        // any audio.
        introSound = audioParent.GetComponent<AudioSource>();
        introSound.volume = PlayerPrefs.GetFloat("MusicVolume", 0.5f);
        sfxLoop.volume = PlayerPrefs.GetFloat("SoundVolume", 1.0f);
        sfxOneShot.volume = PlayerPrefs.GetFloat("SoundVolume", 1.0f);
    }

    /// <summary>
    /// Marks this scene as the intro. While IntroHasPlayed is still 0 in PlayerPrefs, Start plays
    /// the cutscene instead of going to the main menu.
    /// </summary>
    public bool intro = false;
    /// <summary>
    /// Time.time at the moment the intermission started; the STOP case of FadePanel measures
    /// fadeTimer from here.
    /// </summary>
    float fadeTime;
    /// <summary>
    /// One-shot requests checked in the INTRO fade. The first INTRO frame with a flag set starts
    /// introSound and the pane-one clips, then clears the flag so later frames do not restart them.
    /// </summary>
    public bool playIntroMusic = false;
    public bool playOutroMusic = false;
    /// <summary>
    /// Clips for sfxLoop and sfxOneShot, loaded again from Resources on every pane change.
    /// </summary>
    AudioClip introLoop;
    AudioClip introSpeech;
    /// <summary>
    /// Seconds after fadeTime before the intermission fade-out starts. The fade-in takes about 0.9
    /// seconds at 200 degrees per second, so the panel then stays opaque for roughly 1.1 seconds.
    /// </summary>
    float fadeTimer = 2;
	
	void Start () {
        // Asks Unity to free assets that nothing references any more.
        Resources.UnloadUnusedAssets();
        // There are three outcomes. An intro scene whose intro has not yet played runs the
        // cutscene, playing the movie first if it has never played. Otherwise an outro scene runs
        // the cutscene, and anything else goes straight to MainMenu. The intro check comes first,
        // so it takes priority when both flags are set.
        if (intro && PlayerPrefs.GetInt("IntroHasPlayed", 0) == 0)
        {
            if (intro && PlayerPrefs.GetInt("MovieHasPlayed", 0) == 0)
            {
                
                Handheld.PlayFullScreenMovie("MeldaRoHiRes.mkv", Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);
                // This flag is separate from IntroHasPlayed, so the movie plays at most once per
                // PlayerPrefs store.
                PlayerPrefs.SetInt("MovieHasPlayed", 1);
            }
            IntroOutro();
          
        }
        else
        {
            if (outro)
            {
                IntroOutro();
            }
            else
            {
                Globals.DebuggerLog("INTRO PLAYED");
                Application.LoadLevel("MainMenu");
            }
        }
    }

    void IntroOutro()
    {
        // pane is static and may still hold the previous run's value, so it is set back to 1 here.
        pane = 1;
        // This is written in outro mode as well, so running the outro also marks the intro as
        // played.
        PlayerPrefs.SetInt("IntroHasPlayed", 1);
        Globals.fadeOutLoadScene = true;
        Globals.levelLoaded = true;
        // A value of -1 makes the platform use its default frame rate.
        Application.targetFrameRate = -1;
        // Keeps the panel's current z. FadePanel zeroes x and y each frame and writes this vector
        // back.
        fadePos = panelFade.transform.position;
        degTick = degStart;
        // Starting INTRO at degStart ramps the panel from opaque to clear over about 1.8 seconds,
        // and any requested music starts on its first frame.
        fadeScreen = FadeScreen.INTRO;
        skipped = false;
        EventListeners();
    }

    /// <summary>
    /// Advances the current fade by one frame. fadeAmount is the alpha limit passed by Update: 1
    /// for INTRO, OUTRO and the intermission, 0.3 for IN and OUT, and 0 for STOP, whose case does
    /// not use it.
    /// </summary>
    void FadePanel(float fadeAmount)
    {
        // Setting the world position every frame keeps the panel at x 0, y 0 even if a parent
        // transform moves.
        fadePos.x = 0;
        fadePos.y = 0;
        panelFade.transform.position = fadePos;

        switch (fadeScreen)
        {
            case FadeScreen.IN:
                panelFade.collider.enabled = true;
                panelFade.enabled = true;
                // Ramp up. With fadeAmount 0.3, alpha is 0 at degTick 270, 0.15 at 180 and 0.3 at
                // 90. Once degTick drops below degEnd, the state ends at exactly fadeAmount, so
                // the final value never overshoots.
                if (degTick >= degEnd)
                {
                    radians = degTick * Mathf.Deg2Rad;
                    sine = Mathf.Sin(radians) / 2 + 0.5f;
                    panelFade.alpha = sine * fadeAmount;
                }
                else
                {
                    fadeScreen = FadeScreen.STOP;
                    panelFade.alpha = fadeAmount;
                }
                // degTick is lowered after the check, so the frame after it passes below degEnd is
                // the one that snaps to the end value.
                degTick -= Time.deltaTime * 100;
                break;
            case FadeScreen.OUT:
                // Mirror of IN: alpha falls from fadeAmount to 0. When the ramp is done, the
                // sprite and its collider are switched off.
                if (degTick >= degEnd)
                {
                    radians = degTick * Mathf.Deg2Rad;
                    sine = Mathf.Sin(radians) / 2 + 0.5f;
                    panelFade.alpha = fadeAmount - (sine * fadeAmount);
                }
                else
                {
                    fadeScreen = FadeScreen.STOP;
                    panelFade.collider.enabled = false;
                    panelFade.enabled = false;
                    panelFade.alpha = 0;
                }
                degTick -= Time.deltaTime * 100;
                break;
            case FadeScreen.OUTRO:
                panelFade.collider.enabled = true;
                panelFade.enabled = true;
                // Same ramp as IN. With fadeAmount 1 it ends fully opaque with the collider on,
                // and the STOP case then loads MainMenu if skipped is set.
                if (degTick >= degEnd)
                {
                    radians = degTick * Mathf.Deg2Rad;
                    sine = Mathf.Sin(radians) / 2 + 0.5f;
                    panelFade.alpha = sine * fadeAmount;
                }
                else
                {
                    fadeScreen = FadeScreen.STOP;
                    panelFade.alpha = fadeAmount;
                }
                degTick -= Time.deltaTime * 100;
                break;
            case FadeScreen.INTERMISSION_START:
                panelFade.enabled = true;
                // Ramps alpha from 0 to 1 at 200 degrees per second, taking about 0.9 seconds. The
                // collider keeps whatever state the previous fade left.
                if (degTick >= degEnd)
                {
                    radians = degTick * Mathf.Deg2Rad;
                    sine = Mathf.Sin(radians) / 2 + 0.5f;
                    
                    panelFade.alpha = sine * fadeAmount;
                }
                else
                {
                    fadeScreen = FadeScreen.STOP;
                    panelFade.alpha = fadeAmount;
                }
                degTick -= Time.deltaTime * 200;
                break;
            case FadeScreen.INTERMISSION_END:
                panelFade.enabled = true;
                // Runs after the hold. Alpha goes from 1 to 0 in about 0.9 seconds, and the sprite
                // stays enabled at alpha 0 when the ramp ends.
                if (degTick >= degEnd)
                {
                    radians = degTick * Mathf.Deg2Rad;
                    sine = Mathf.Sin(radians) / 2 + 0.5f;
                    
                    panelFade.alpha = 1-(sine * fadeAmount);
                }
                else
                {
                    fadeScreen = FadeScreen.STOP;

                    panelFade.alpha = 0;
                }
                degTick -= Time.deltaTime * 200;
                break;
            case FadeScreen.INTRO:
                panelFade.collider.enabled = true;
                panelFade.enabled = true;
                // introSound restarts whatever clip it holds. The pane-one ambience is set to
                // loop, while the speech plays once.
                if (playIntroMusic)
                {
                    playIntroMusic = false;
                    introSound.Play();
                    // Resources.Load returns null when no asset matches the path, and the as cast
                    // also gives null for an asset that is not an AudioClip.
                    introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_A") as AudioClip;
                    introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_A") as AudioClip;
                    sfxLoop.loop = true;
                    sfxLoop.clip = introLoop;
                    sfxLoop.Play();
                    sfxOneShot.clip = introSpeech;
                    sfxOneShot.Play();
                    
                }
                // Same steps with the outro's pane-one clips. If both flags were set, these clips
                // replace the intro ones on the same frame.
                if (playOutroMusic)
                {
                    playOutroMusic = false;
                    introSound.Play();
                    introLoop = Resources.Load("_Sounds/_OutroCutScene_AmbienceLoop_A") as AudioClip;
                    introSpeech = Resources.Load("_Sounds/_OutroCutScene_OneShot_A") as AudioClip;
                    sfxLoop.loop = true;
                    sfxLoop.clip = introLoop;
                    sfxLoop.Play();
                    sfxOneShot.clip = introSpeech;
                    sfxOneShot.Play();

                }
                if (degTick >= degEnd)
                {
                    radians = degTick * Mathf.Deg2Rad;
                    sine = Mathf.Sin(radians) / 2 + 0.5f;
                    // With fadeAmount 1, alpha is 1 at degTick 270, 0.5 at 180 and 0 at 90, taking
                    // about 1.8 seconds.
                    panelFade.alpha = 1 - (sine * fadeAmount);
                }
                else
                {
                    fadeScreen = FadeScreen.STOP;
                    panelFade.collider.enabled = false;
                    panelFade.enabled = false;
                    panelFade.alpha = 0;
                }
                degTick -= Time.deltaTime * 100;
                break;
            case FadeScreen.STOP:
                // For the first fadeTimer seconds after fadeTime, the transform is held at x
                // -25600, which is five times the 5120 step of SetMoveX. INTERMISSION_START must
                // finish before fadeScreen reaches STOP, so the jump happens behind a fully opaque
                // panel.
                if (next && Time.time - fadeTime <= fadeTimer)
                {
                    menuPos.x = -25600;
                    transform.localPosition = menuPos;
                   
                }
                // Once fadeTimer has passed (with fadeTime 10.0, the first frame after 12.0),
                // degTick is reset and the fade-out begins. Clearing next makes this happen only
                // once.
                if (next && Time.time - fadeTime > fadeTimer)
                {
                    degTick = degStart;
                    fadeScreen = FadeScreen.INTERMISSION_END;
                    next = false;
                }
                // skipped is only ever set together with the OUTRO fade, so this runs after the
                // panel has become opaque. The load is requested on every STOP frame while the
                // flag stays set.
                if (skipped)
                {
                    Application.LoadLevel("MainMenu");
            
                }
                break;
        }
    }

    void MoveY()
    {
        if (degTick >= degEnd)
        {
            radians = degTick * Mathf.Deg2Rad;
            sine = Mathf.Sin(radians) / 2 + 0.5f;
            menuPos.y = curPos.y + (moveY * sine);
            transform.localPosition = menuPos;
        }
        else
        {
            menuPos.y = curPos.y + moveY;
            transform.localPosition = menuPos;
            moveState = MoveState.STOP;
        }
        degTick -= Time.deltaTime * menuSpeed;
    }

    /// <summary>
    /// Slides this transform along x by moveX on an eased curve. For example, with curPos.x 0 and
    /// moveX -5120, degTick 270 gives x 0 and 180 gives -2560. Once degTick is below 90, x snaps to
    /// -5120 and moveState returns to STOP, which lets the buttons act again.
    /// </summary>
    void MoveX()
    {
        if (degTick >= degEnd)
        {
            radians = degTick * Mathf.Deg2Rad;
            sine = Mathf.Sin(radians) / 2 + 0.5f;
            menuPos.x = curPos.x + (moveX * sine);
            transform.localPosition = menuPos;
        }
        else
        {
            moveState = MoveState.STOP;
            menuPos.x = curPos.x + moveX;
            transform.localPosition = menuPos;
        }
        degTick -= Time.deltaTime * menuSpeed;
    }

    void MoveStop()
    {
        transform.localPosition = newPos;
    }

    /// <summary>
    /// direction -1 moves toward higher panes by lowering x, and +1 moves back; 5120 is the
    /// distance one slide covers.
    /// </summary>
    void SetMoveX(int direction)
    {
        moveX = direction * 5120;
    }

    /// <summary>
    /// NGUI press handler. Acting only when pressed is true responds to the press-down and ignores
    /// the release. The case is chosen by the pressed GameObject's name, not by which field holds
    /// it.
    /// </summary>
    void ClickHandler(GameObject go, bool pressed)
    {
        Globals.DebuggerLog(go);
        if (pressed)
        {
            // In the outro, Next1 to Next4 slide forward, Next5 on pane 5 ends the cutscene, and
            // Back2 to Back6 slide back. The clip letter follows the pane reached: A for pane 1
            // through E for pane 5.
            if (outro)
            {
                switch (go.name)
                {
                    case "btnSkip":
                        // Skip is accepted only while no slide is running. It fades out, and the
                        // main menu then loads through the skipped check in the STOP case.
                        if (moveState == MoveState.STOP)
                        {
                            degTick = degStart;
                            fadeScreen = FadeScreen.OUTRO;
                            skipped = true;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                        }
                        break;
                    case "btnBack2":
                        
                        // In each slide case, the pane check makes a button act only on its own
                        // pane, and the STOP check ignores presses while a slide runs. curPos is
                        // taken before SetMoveX so MoveX measures from here, and resetting degTick
                        // restarts the curve. Both sources stop before their clips are swapped and
                        // played.
                        if (moveState == MoveState.STOP && pane == 2)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;
                            pane--;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_OutroCutScene_AmbienceLoop_A") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_OutroCutScene_OneShot_A") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnBack3":
                        
                        if (moveState == MoveState.STOP && pane == 3)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;
                            pane--;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_OutroCutScene_AmbienceLoop_B") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_OutroCutScene_OneShot_B") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnBack4":
                        if (moveState == MoveState.STOP && pane == 4)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;
                            pane--;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_OutroCutScene_AmbienceLoop_C") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_OutroCutScene_OneShot_C") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnBack5":
                        if (moveState == MoveState.STOP && pane == 5)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;
                            pane--;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_OutroCutScene_AmbienceLoop_D") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_OutroCutScene_OneShot_D") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnBack6":
                        if (moveState == MoveState.STOP && pane == 6)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;
                            pane--;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_OutroCutScene_AmbienceLoop_E") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_OutroCutScene_OneShot_E") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnNext1":
                        if (moveState == MoveState.STOP && pane == 1)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(-1);
                            degTick = degStart;
                            pane++;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_OutroCutScene_AmbienceLoop_B") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_OutroCutScene_OneShot_B") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnNext2":
                        if (moveState == MoveState.STOP && pane == 2)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(-1);
                            degTick = degStart;
                            pane++;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_OutroCutScene_AmbienceLoop_C") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_OutroCutScene_OneShot_C") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnNext3":
                        if (moveState == MoveState.STOP && pane == 3)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(-1);
                            degTick = degStart;
                            pane++;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_OutroCutScene_AmbienceLoop_D") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_OutroCutScene_OneShot_D") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnNext4":
                        if (moveState == MoveState.STOP && pane == 4)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(-1);
                            degTick = degStart;
                            pane++;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_OutroCutScene_AmbienceLoop_E") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_OutroCutScene_OneShot_E") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnNext5":
                        if (moveState == MoveState.STOP && pane == 5)
                        {
                            // This case has no slide: the outro ends through the OUTRO fade, and
                            // its STOP state then loads MainMenu because skipped is set. The
                            // pane-five audio keeps playing during the fade.
                            degTick = degStart;
                            fadeScreen = FadeScreen.OUTRO;
                            skipped = true;
                            pane++;
                            
                            
                        }
                        break;
                }
            }



            // The intro uses panes 1 to 7. The clip letter again follows the pane reached: A for
            // pane 1 through G for pane 7.
            if (!outro)
            {
                switch (go.name)
                {
                    case "btnSkip":
                        if (moveState == MoveState.STOP)
                        {
                            degTick = degStart;
                            fadeScreen = FadeScreen.OUTRO;
                            skipped = true;
                        }
                        sfxLoop.Stop();
                        sfxOneShot.Stop();
                        Globals.DebuggerLog("OPEN ON AVATAR");
                        break;
                    case "btnBack2":
                        
                        if (moveState == MoveState.STOP && pane == 2)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;
                            pane--;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_A") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_A") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnBack3":
                        if (moveState == MoveState.STOP && pane == 3)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;
                            pane--;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_B") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_B") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnBack4":
                        if (moveState == MoveState.STOP && pane == 4)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;
                            pane--;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_C") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_C") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnBack5":
                        if (moveState == MoveState.STOP && pane == 5)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;
                            pane--;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_D") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_D") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnBack6":
                        if (moveState == MoveState.STOP && pane == 6)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;
                            pane--;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_E") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_E") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnBack7":
                        if (moveState == MoveState.STOP && pane == 7)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;
                            pane--;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_F") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_F") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnNext1":
                        if (moveState == MoveState.STOP && pane == 1)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(-1);
                            degTick = degStart;
                            pane++;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_B") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_B") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnNext2":
                        if (moveState == MoveState.STOP && pane == 2)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(-1);
                            degTick = degStart;
                            pane++;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_C") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_C") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnNext3":
                        if (moveState == MoveState.STOP && pane == 3)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(-1);
                            degTick = degStart;
                            pane++;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_D") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_D") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnNext4":
                        if (moveState == MoveState.STOP && pane == 4)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(-1);
                            degTick = degStart;
                            pane++;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_E") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_E") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnNext5":
                        if (moveState == MoveState.STOP && pane == 5)
                        {
                            // Going from pane 5 to 6 does not slide. It starts the intermission
                            // fade and records fadeTime, and the STOP case of FadePanel moves the
                            // transform while the panel is opaque. pane becomes 6 at once, so only
                            // pane-6 buttons act from here.
                            degTick = degStart;
                            fadeScreen = FadeScreen.INTERMISSION_START;
                            next = true;
                            fadeTime = Time.time;
                            pane++;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_F") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_F") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnNext6":
                        if (moveState == MoveState.STOP && pane == 6)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(-1);
                            degTick = degStart;
                            pane++;
                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                            introLoop = Resources.Load("_Sounds/_IntroCutScene_AmbienceLoop_G") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_IntroCutScene_OneShot_G") as AudioClip;
                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.clip = introSpeech;
                            sfxOneShot.Play();
                        }
                        break;
                    case "btnNext7":
                        if (moveState == MoveState.STOP && pane == 7)
                        {
                            // Last intro pane. It ends the same way as the outro's Next5: it fades
                            // to opaque and then loads MainMenu.
                            degTick = degStart;
                            fadeScreen = FadeScreen.OUTRO;
                            skipped = true;
                            pane++;
                            
                        }
                        break;
                }
            }
        }
    }

	// Update is called once per frame
	void Update () {
        // Escape, which is also the Android back key, quits the application.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        // The slide runs first and then the fade, each advancing at most one step per frame. Each
        // one that is active lowers the shared degTick.
        switch (moveState)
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

        // The argument is the alpha limit for that fade. STOP passes 0, which its case does not
        // use.
        switch (fadeScreen)
        {
            case FadeScreen.STOP:
                FadePanel(0);
                break;
            case FadeScreen.IN:
                FadePanel(0.3f);
                break;
            case FadeScreen.OUT:
                FadePanel(0.3f);
                break;
            case FadeScreen.INTRO:
                FadePanel(1);
                break;
            case FadeScreen.OUTRO:
                FadePanel(1);
                break;
            case FadeScreen.INTERMISSION_START:
            case FadeScreen.INTERMISSION_END:
                FadePanel(1);
                break;
        }

        testPane = pane;
	}

    /// <summary>
    /// Attaches ClickHandler to press events. Skip and Next buttons 1 to 5 are always hooked, while
    /// 6 and 7 are hooked only in intro mode, so the outro does not touch those four fields.
    /// </summary>
    void EventListeners()
    {
        
        UIEventListener.Get(btnSkip1).onPress += ClickHandler;
        UIEventListener.Get(btnSkip2).onPress += ClickHandler;
        UIEventListener.Get(btnSkip3).onPress += ClickHandler;
        UIEventListener.Get(btnSkip4).onPress += ClickHandler;
        UIEventListener.Get(btnSkip5).onPress += ClickHandler;
        if (!outro)
        {
            UIEventListener.Get(btnSkip6).onPress += ClickHandler;
        }
        if (!outro)
        {
            UIEventListener.Get(btnSkip7).onPress += ClickHandler;
        }

        UIEventListener.Get(btnNext1).onPress += ClickHandler;
        UIEventListener.Get(btnNext2).onPress += ClickHandler;
        UIEventListener.Get(btnNext3).onPress += ClickHandler;
        UIEventListener.Get(btnNext4).onPress += ClickHandler;
        UIEventListener.Get(btnNext5).onPress += ClickHandler;
        if (!outro)
        {
            UIEventListener.Get(btnNext6).onPress += ClickHandler;
        }
        if (!outro)
        {
            UIEventListener.Get(btnNext7).onPress += ClickHandler;
        }
    }

    void ClearListeners()
    {

        UIEventListener.Get(btnSkip1).onPress -= ClickHandler;
        UIEventListener.Get(btnSkip2).onPress -= ClickHandler;
        UIEventListener.Get(btnSkip3).onPress -= ClickHandler;
        UIEventListener.Get(btnSkip4).onPress -= ClickHandler;
        UIEventListener.Get(btnSkip5).onPress -= ClickHandler;
        if (!outro)
        {
            UIEventListener.Get(btnSkip6).onPress -= ClickHandler;
        }
        if (!outro)
        {
            UIEventListener.Get(btnSkip7).onPress -= ClickHandler;
        }

        UIEventListener.Get(btnNext1).onPress -= ClickHandler;
        UIEventListener.Get(btnNext2).onPress -= ClickHandler;
        UIEventListener.Get(btnNext3).onPress -= ClickHandler;
        UIEventListener.Get(btnNext4).onPress -= ClickHandler;
        UIEventListener.Get(btnNext5).onPress -= ClickHandler;
        if (!outro)
        {
            UIEventListener.Get(btnNext6).onPress -= ClickHandler;
        }
        if (!outro)
        {
            UIEventListener.Get(btnNext7).onPress -= ClickHandler;
        }
    }
}
