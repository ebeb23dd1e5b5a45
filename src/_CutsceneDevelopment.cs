/*
 * Runs a paged cutscene, either the intro or the outro, on a panel that slides sideways, with a
 * full-screen sprite fading over it and an ambience loop plus a one-shot clip for the pages. Start
 * either runs the sequence or, when the intro has already been played and neither intro nor outro
 * is set, goes to the main menu through the loading scene. Button presses reach ClickHandler,
 * which checks the static pane counter and moveState, then starts a slide or a fade and swaps the
 * audio. Update advances the slide (MoveX/MoveY) and the fade (FadePanel) each frame, and both
 * ease along the same degTick counter, which counts down from degStart to degEnd.
 */
using UnityEngine;

public class _CutsceneDevelopment : MonoBehaviour
{
    /// <summary>
    /// Shared animation angle in degrees. The slide and the fade both reset it to degStart and
    /// count it down toward degEnd, so starting one restarts the curve of the other. While both
    /// run, each one subtracts from it every frame.
    /// </summary>
    public float degTick=0;

    /// <summary>
    /// Scratch values from the last easing step; sine holds the 0-to-1 curve value, not a raw sine.
    /// </summary>
    public float radians = 0;
    public float sine = 0;

    /// <summary>
    /// Horizontal distance of the current slide, set by SetMoveX to +5120 or -5120; moveY is the
    /// vertical distance MoveY uses.
    /// </summary>
    public float moveX = 0;
    public float moveY = 0;


    /// <summary>
    /// Local position captured when a slide starts; the slide is measured from here.
    /// </summary>
    public Vector3 curPos;
    /// <summary>
    /// Working position written to transform.localPosition. Only the axis being animated is
    /// updated, so the other components keep whatever they last held.
    /// </summary>
    public Vector3 menuPos;
    /// <summary>
    /// Target that MoveStop snaps the panel to.
    /// </summary>
    public Vector3 newPos;

    /// <summary>
    /// Three of the six objects EventListeners subscribes. ClickHandler routes presses by
    /// GameObject name, not by which field holds the object.
    /// </summary>
    public GameObject btnSkip2;
    public GameObject btnSkip3;
    public GameObject btnSkip4;

    /// <summary>
    /// Set when the last page's closing fade starts. Once FadePanel reaches STOP, it causes
    /// MainMenu to load.
    /// </summary>
    private bool skipped = false;
    /// <summary>
    /// Set together with fadeTime when the intro's pane-5 button starts its fade-to-opaque. It
    /// drives the hold-and-fade-back in FadePanel's STOP case.
    /// </summary>
    private bool next = false;

    public GameObject btnNext1;
    public GameObject btnNext2;
    public GameObject btnNext3;

    /// <summary>
    /// Full-screen sprite whose alpha FadePanel animates. Its collider is switched on with it and
    /// off when it is hidden.
    /// </summary>
    public UISlicedSprite panelFade;


    /// <summary>
    /// Reused position for panelFade. FadePanel forces x and y to 0 every frame, so only the z read
    /// in IntroOutro survives.
    /// </summary>
    public Vector3 fadePos;

    /// <summary>
    /// Time.time at which the intro's pane-5 fade began; it is compared against fadeTimer.
    /// </summary>
    private float fadeTime = 0;

    public Vector3 panelPos;

    /// <summary>
    /// Easing runs from 270 down to 90 degrees. Over that range sin goes from -1 to 1, so sin/2+0.5
    /// goes from 0 to 1 with slow ends and a fast middle. At 100 degrees per second this takes
    /// 180/100 = 1.8 s, frame rate permitting.
    /// </summary>
    public float degStart = 270;
    public float degEnd = 90;

    /// <summary>
    /// Degrees per second subtracted from degTick during a slide; 100 gives a slide of about 1.8 s.
    /// Fades use a fixed 100 instead.
    /// </summary>
    public float menuSpeed = 100;

    /// <summary>
    /// Selects which axis Update animates. STOP both idles the panel and gates ClickHandler, which
    /// ignores page buttons until the current slide ends.
    /// </summary>
    public enum MoveState
    {
        MOVEX,
        MOVEY,
        STOP
    };

    public enum MoveWindow
    {
        IN,
        OUT,
        STOP
    };

    /// <summary>
    /// IN and OUTRO fade the sprite up to fadeAmount and leave it shown. OUT and INTRO fade it down
    /// and hide it. STOP handles the timed jump and the scene exit.
    /// </summary>
    public enum FadeScreen
    {
        IN,
        OUT,
        STOP,
        INTRO,
        OUTRO
    };

    public MoveState moveState = MoveState.STOP;
    public MoveWindow moveWindow = MoveWindow.STOP;
    public FadeScreen fadeScreen = FadeScreen.STOP;

    public float fade = 0.3f;

    /// <summary>
    /// Copy of the static pane, written every frame so it is visible in the Inspector.
    /// </summary>
    public int testPane;

    /// <summary>
    /// Chooses which button set ClickHandler uses, and makes Start run the sequence even after the
    /// intro has played.
    /// </summary>
    public bool outro = false;

    /// <summary>
    /// Must carry the AudioSource used as introSound; Start reads it with GetComponent.
    /// </summary>
    public Transform audioParent; 
    private AudioSource introSound;
    private AudioClip introMusic;
    public AudioSource sfxLoop;
    public AudioSource sfxOneShot;

    [HideInInspector]
    public static int pane = 1;

    private bool musicPlaying = false;

    /// <summary>
    /// Forces the sequence to run even when IntroHasPlayed is stored.
    /// </summary>
    public bool intro = false;
    /// <summary>
    /// Requests consumed by the INTRO fade. Each is cleared the first frame it is seen, so its
    /// audio starts once. If both are set, the outro block runs second and its loop clip replaces
    /// the intro one.
    /// </summary>
    public bool playIntroMusic = false;
    public bool playOutroMusic = false;

    /// <summary>
    /// Last loaded ambience and one-shot clips. The as-cast yields null if Resources.Load finds
    /// nothing at the path or finds a non-AudioClip asset.
    /// </summary>
    private AudioClip introLoop = null;
    private AudioClip introSpeech = null;

    /// <summary>
    /// Seconds after fadeTime during which the STOP case holds the panel at the jump position;
    /// after that the INTRO fade restarts.
    /// </summary>
    private float fadeTimer = 2;
   
    /// <summary>
    /// Applies the stored volume preferences, which default to 1, then decides whether to play the
    /// sequence.
    /// </summary>
    void Start ()
    {
        //UnloadAssets
        Resources.UnloadUnusedAssets();
        // introSound comes from audioParent and takes MusicVolume; both sfx sources take
        // SoundVolume.
        introSound = audioParent.GetComponent<AudioSource>();
        introSound.volume = PlayerPrefs.GetFloat("MusicVolume", 1);

        sfxLoop.volume = PlayerPrefs.GetFloat("SoundVolume", 1);
        sfxOneShot.volume = PlayerPrefs.GetFloat("SoundVolume", 1);

        // When intro is set, or the intro has never been marked as played, the sequence starts.
        if (intro || !PlayerPrefs.HasKey("IntroHasPlayed")) { 
            IntroOutro();
        }

        else
        {
            // Once the intro has played, only an outro runs the sequence; otherwise this scene is
            // passed over.
            if(outro)
            {
                IntroOutro();
            }

            else
            {
                //If the intro has been played before, then skip and load the main menu
                Globals.DebuggerLog("INTRO PLAYED");
                PlayerPrefs.SetString("LoadScene", "MainMenu");
                Application.LoadLevel("LoadScene");
            }
        }

	}

    /// <summary>
    /// Prepares the first page. It resets the page counter and the Globals flags, sets
    /// targetFrameRate to -1, starts the INTRO fade from degStart, and subscribes the buttons.
    /// Start calls it at most once; a second call would subscribe ClickHandler twice.
    /// </summary>
    private void IntroOutro()
    {
        
        // Needed because pane is static and may still hold a value from an earlier run.
        pane = 1;
        Globals.fadeOutLoadScene = true;
        Globals.levelLoaded = true;

        Application.targetFrameRate = -1;
        // Keeps panelFade's z, since FadePanel zeroes x and y.
        fadePos = panelFade.transform.position;
        degTick = degStart;

        // Starts with the screen covered: INTRO fades from alpha 1 to 0, and plays audio only if
        // playIntroMusic or playOutroMusic is set.
        fadeScreen = FadeScreen.INTRO;
        skipped = false;

        EventListeners();
    }

    /// <summary>
    /// Advances one frame of the fade selected by fadeScreen, with fadeAmount as the peak alpha
    /// that Update passes for the state. Each fading case eases with sine while degTick &gt;=
    /// degEnd, then snaps to its final alpha and sets STOP. The STOP case instead handles the timed
    /// jump and the exit to MainMenu.
    /// </summary>
    void FadePanel(float fadeAmount)
    {
        fadePos.x = 0;
        fadePos.y = 0;

        // Pins the fade sprite at x=0, y=0 every frame, wherever the panel has slid.
        panelFade.transform.position = fadePos;
        switch (fadeScreen)
        {
            case FadeScreen.IN:
                // Shown with its collider on for the whole fade-in.
                panelFade.collider.enabled = true;
                panelFade.enabled = true;
                if (degTick >= degEnd)
                {
                    // Calculate the sine of that angle
                    radians = degTick * (Mathf.PI / 180);                   
                    sine = Mathf.Sin(radians)/2+0.5f;
                    // Example with fadeAmount 0.3: at degTick 180, sine is 0.5 and alpha is 0.15;
                    // alpha reaches 0.3 at 90.
                    panelFade.alpha = sine * fadeAmount;
                }

                else
                {
                    fadeScreen = FadeScreen.STOP;
                    panelFade.alpha = fadeAmount;
                }

                // Fixed at 100 degrees per second, independent of menuSpeed. This also runs on the
                // frame that switches to STOP.
                degTick -= Time.deltaTime * 100;
                break;

            case FadeScreen.OUT:

                
                if (degTick >= degEnd)
                {
                    // Calculate the sine of that angle
                    radians = degTick * (Mathf.PI / 180);
                    sine = Mathf.Sin(radians) / 2 + 0.5f;
                    // Mirror of IN: alpha goes from fadeAmount down to 0.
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

            // Same curve as IN. With fadeAmount 1 it covers the screen fully and leaves the sprite
            // enabled when it stops, so the STOP case jumps or loads behind a covered screen.
            case FadeScreen.OUTRO:
                panelFade.collider.enabled = true;
                panelFade.enabled = true;
                if (degTick >= degEnd)
                {
                    // Calculate the sine of that angle
                    radians = degTick * (Mathf.PI / 180);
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

            case FadeScreen.INTRO:
                panelFade.collider.enabled = true;
                panelFade.enabled = true;

                // The music and clips start on the first INTRO frame only.
                if (playIntroMusic)
                {
                    playIntroMusic = false;
                    introSound.Play();

                    // Resources.Load finds these paths only under a Resources folder.
                    introLoop = Resources.Load("_Sounds/_Mech_Cutscene_AmbienceLoop") as AudioClip;
                    introSpeech = Resources.Load("_Sounds/_Mech_Cutscene_OneShot") as AudioClip;

                    sfxLoop.loop = true;
                    sfxLoop.clip = introLoop;
                    sfxLoop.Play();
                    sfxOneShot.PlayOneShot(introSpeech);
                    
                }

                if (playOutroMusic)
                {
                    playOutroMusic = false;
                    introSound.Play();

                    introLoop = Resources.Load("_Sounds/_OutroCutScene_AmbienceLoop_A") as AudioClip;
                    introSpeech = Resources.Load("_Sounds/_OutroCutScene_OneShot_A") as AudioClip;

                    sfxLoop.loop = true;
                    sfxLoop.clip = introLoop;
                    sfxLoop.Play();
                    sfxOneShot.PlayOneShot(introSpeech);
                }
                
                if(degTick >= degEnd)
                {
                    // Calculate the sine of that angle
                    radians = degTick * (Mathf.PI / 180);
                    sine = Mathf.Sin(radians) / 2 + 0.5f;                 
                    // With fadeAmount 1, degTick 270 gives alpha 1, 180 gives 0.5 and 90 gives 0,
                    // uncovering the scene.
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

            // Runs on every idle frame; Update passes 0, which this case does not use.
            case FadeScreen.STOP:
                // Example with fadeTime 10 and fadeTimer 2: until Time.time 12 the panel is held
                // at x -25600, and the first frame after 12 starts the INTRO fade back to clear.
                // The OUTRO fade itself takes about 1.8 s, so the hold begins near 11.8.
                if (next && (Time.time - fadeTime <= fadeTimer))
                {
                    // -25600 equals five slides of -5120 as produced by SetMoveX(-1). Only x
                    // changes; y and z keep menuPos's current values.
                    menuPos.x = -25600;
                    transform.localPosition = menuPos;
                }

                if (next && (Time.time - fadeTime > fadeTimer))
                {
                    // Restarting degTick resets the shared curve. INTRO then plays audio only if a
                    // play flag has been set again.
                    degTick = degStart;
                    fadeScreen = FadeScreen.INTRO;
                    next = false;
                }

                // skipped stays true, so LoadLevel is requested on every STOP frame until the
                // scene changes.
                if (skipped)
                {
                    Application.LoadLevel("MainMenu");
                }
                break;

        }
    }

    /// <summary>
    /// Eases the panel's y from curPos.y to curPos.y + moveY, then snaps to the end value and
    /// returns moveState to STOP. ClickHandler never selects MOVEY.
    /// </summary>
    void MoveY()
    {
        if(degTick >= degEnd)
        {
            // Calculate the sine of that angle
            radians = degTick * (Mathf.PI / 180);

            sine = Mathf.Sin(radians)/2+0.5f;
            // Example: with moveY 100 and degTick 180, sine is 0.5 and y is curPos.y + 50.
            menuPos.y = curPos.y + (moveY * sine) ;

            transform.localPosition = menuPos;
        }

        else
        {
            // Snaps to the exact target, since the last eased frame stops short of sine 1.
            menuPos.y = curPos.y + moveY;
            transform.localPosition = menuPos;

            moveState = MoveState.STOP;
           
        }

        // Uses menuSpeed, so slide duration changes with it; 100 gives about 1.8 s.
        degTick -= Time.deltaTime * menuSpeed;
    }

    /// <summary>
    /// Horizontal counterpart of MoveY, used by every page slide.
    /// </summary>
    void MoveX()
    {
        if (degTick >= degEnd)
        {
            // Calculate the sine of that angle
            radians = degTick * (Mathf.PI / 180);
            sine = Mathf.Sin(radians)/2+0.5f;
            // Example: moving back (moveX +5120) from x 0, degTick 225 gives sin -0.707 and sine
            // 0.146, so x is about 750; at 90, x reaches 5120.
            menuPos.x = curPos.x + moveX * sine;
            transform.localPosition = menuPos;
        }

        else
        {
            // Clears the gate ClickHandler checks, so the next page button works from the
            // following press.
            moveState = MoveState.STOP;
            menuPos.x = curPos.x + moveX;
            transform.localPosition = menuPos;
            
        }

        degTick -= Time.deltaTime * menuSpeed;
    }



    /// <summary>
    /// Places the panel at newPos directly, with no easing.
    /// </summary>
    void MoveStop()
    {
        transform.localPosition = newPos;
    }

    /// <summary>
    /// Direction -1 gives -5120, used by Next buttons to slide this transform left; +1 gives +5120
    /// for Back and Skip.
    /// </summary>
    void SetMoveX(int direction)
    {
        moveX = direction * 5120;
    }

    /// <summary>
    /// Handles NGUI press events and routes them on go.name, acting only on press-down. Back and
    /// Next buttons act only when no slide is running and pane equals the number in the button
    /// name. This drops presses made during a slide and presses from any other page. Most accepted
    /// presses start a 5120-unit slide, move pane by one, and restart the ambience loop and
    /// one-shot with the clips named in that case.
    /// </summary>
    void ClickHandler(GameObject go, bool pressed)
    {
        Globals.DebuggerLog(go);

        if (pressed)
        {
            // The outro and intro blocks are exclusive because outro does not change inside the
            // handler.
            if (outro)
            {
                switch (go.name)
                {
                    // btnSkip checks only moveState, not pane, and stops the audio without
                    // starting new clips.
                    case "btnSkip":
                        if ((moveState == MoveState.STOP))
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;

                            pane--;


                            sfxLoop.Stop();
                            sfxOneShot.Stop();
                        }
                        break;

                    case "btnBack2":
                        if ((moveState == MoveState.STOP) && pane == 2)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;

                            pane--;



                            // Stopping both sources first ends the old loop and the clip started
                            // by PlayOneShot, so the audio of two pages does not overlap.
                            sfxLoop.Stop();
                            sfxOneShot.Stop();

                            // Clips are loaded from Resources again on each press; the loop is set
                            // to repeat and the one-shot plays over it.
                            introLoop = Resources.Load("_Sounds/_OutroCutScene_AmbienceLoop_A") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_OutroCutScene_OneShot_A") as AudioClip;

                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnBack3":
                        if ((moveState == MoveState.STOP) && pane == 3)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnBack4":
                        if ((moveState == MoveState.STOP) && pane == 4)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnBack5":
                        if ((moveState == MoveState.STOP) && pane == 5)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnBack6":
                        if ((moveState == MoveState.STOP) && pane == 6)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;
                    
                        

                    // Next buttons mirror Back: they slide by -5120 and raise pane.
                    case "btnNext1":
                        if ((moveState == MoveState.STOP) && pane == 1)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnNext2":
                        if ((moveState == MoveState.STOP) && pane == 2)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnNext3":
                        if ((moveState == MoveState.STOP) && pane == 3)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnNext4":
                        if ((moveState == MoveState.STOP) && pane == 4)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnNext5":
                        // The last outro page does not slide. It starts the OUTRO fade to opaque
                        // and sets skipped, so MainMenu loads once the fade reaches STOP; pane
                        // becomes 6.
                        if ((moveState == MoveState.STOP) && pane == 5)
                        {
                            degTick = degStart;
                            fadeScreen = FadeScreen.OUTRO;
                            skipped = true;

                            pane++;

                        }
                        break;
                }
            }

            // Intro button set.
            if (!outro)
            {

                switch (go.name)
                {
                    case "btnBack2":
                        if ((moveState == MoveState.STOP) && pane == 2)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;

                            pane--;


                            sfxLoop.Stop();
                            sfxOneShot.Stop();

                            introLoop = Resources.Load("_Sounds/_Mech_Cutscene_AmbienceLoop") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_Mech_Cutscene_OneShot") as AudioClip;

                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnBack3":
                        // IntroHasPlayed is stored before the guard, so even a rejected press
                        // marks the intro as seen; btnBack2 and btnBack4 do not set it.
                        PlayerPrefs.SetInt("IntroHasPlayed", 1);
                        if ((moveState == MoveState.STOP) && pane == 3)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;

                            pane--;


                            sfxLoop.Stop();
                            sfxOneShot.Stop();

                            introLoop = Resources.Load("_Sounds/_Ice_Cutscene_AmbienceLoop") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_Ice_Cutscene_OneShot") as AudioClip;

                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnBack4":
                        if ((moveState == MoveState.STOP) && pane == 4)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(1);
                            degTick = degStart;

                            pane--;


                            sfxLoop.Stop();
                            sfxOneShot.Stop();

                            introLoop = Resources.Load("_Sounds/_Jungle_Cutscene_AmbienceLoop") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_Jungle_Cutscene_OneShot") as AudioClip;

                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnBack5":
                        PlayerPrefs.SetInt("IntroHasPlayed", 1);
                        if ((moveState == MoveState.STOP) && pane == 5)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnBack6":
                        PlayerPrefs.SetInt("IntroHasPlayed", 1);
                        if ((moveState == MoveState.STOP) && pane == 6)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnBack7":
                        PlayerPrefs.SetInt("IntroHasPlayed", 1);
                        if ((moveState == MoveState.STOP) && pane == 7)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    // Any Next press marks the intro as played, so later launches go to the main
                    // menu unless intro is set.
                    case "btnNext1":

                        PlayerPrefs.SetInt("IntroHasPlayed", 1);

                        if ((moveState == MoveState.STOP) && pane == 1)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(-1);
                            degTick = degStart;


                            pane++;



                            sfxLoop.Stop();
                            sfxOneShot.Stop();

                            introLoop = Resources.Load("_Sounds/_Ice_Cutscene_AmbienceLoop") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_Ice_Cutscene_OneShot") as AudioClip;

                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnNext2":

                        PlayerPrefs.SetInt("IntroHasPlayed", 1);
                        if ((moveState == MoveState.STOP) && pane == 2)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(-1);
                            degTick = degStart;


                            pane++;
                            


                            sfxLoop.Stop();
                            sfxOneShot.Stop();

                            introLoop = Resources.Load("_Sounds/_Jungle_Cutscene_AmbienceLoop") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_Jungle_Cutscene_OneShot") as AudioClip;

                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.PlayOneShot(introSpeech);

                        }
                        break;

                    case "btnNext3":

                        PlayerPrefs.SetInt("IntroHasPlayed", 1);

                        if ((moveState == MoveState.STOP) && pane == 3)
                        {
                            moveState = MoveState.MOVEX;
                            curPos = transform.localPosition;
                            SetMoveX(-1);
                            degTick = degStart;


                            pane++;
                            


                            sfxLoop.Stop();
                            sfxOneShot.Stop();

                            introLoop = Resources.Load("_Sounds/_Lava_Cutscene_AmbienceLoop") as AudioClip;
                            introSpeech = Resources.Load("_Sounds/_Lava_Cutscene_OneShot") as AudioClip;

                            sfxLoop.loop = true;
                            sfxLoop.clip = introLoop;
                            sfxLoop.Play();
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnNext4":

                        PlayerPrefs.SetInt("IntroHasPlayed", 1);

                        if ((moveState == MoveState.STOP) && pane == 4)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnNext5":
                        PlayerPrefs.SetInt("IntroHasPlayed", 1);

                        // In the intro, pane 5 ends with a fade rather than a slide. OUTRO covers
                        // the screen, then the STOP case holds the panel at x -25600 and fades
                        // back in through INTRO, while the audio below switches at once.
                        if ((moveState == MoveState.STOP) && pane == 5)
                        {
                            degTick = degStart;
                            fadeScreen = FadeScreen.OUTRO;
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;
                        
                    case "btnNext6":
                        PlayerPrefs.SetInt("IntroHasPlayed", 1);

                        if ((moveState == MoveState.STOP) && pane == 6)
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
                            sfxOneShot.PlayOneShot(introSpeech);
                        }
                        break;

                    case "btnNext7":
                        PlayerPrefs.SetInt("IntroHasPlayed", 1);

                        // Final intro page: fades to opaque and sets skipped, so the STOP case
                        // loads MainMenu when the fade ends.
                        if ((moveState == MoveState.STOP) && pane == 7)
                        {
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

    /// <summary>
    /// Per-frame driver that advances the slide first, then the fade. On a frame where both run,
    /// degTick is lowered twice.
    /// </summary>
    void Update()
    {
        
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

        // Peak alpha per state: 0.3 for IN and OUT, 1 for INTRO and OUTRO; STOP passes 0.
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
        }

        testPane = pane;
    }

    /// <summary>
    /// Adds ClickHandler to the onPress of the six button fields. Because ClickHandler dispatches
    /// on GameObject name, what a press does depends on each object's name in the scene. Each call
    /// adds another handler, so calling it twice makes one press run ClickHandler twice.
    /// </summary>
    void EventListeners()
    {
        UIEventListener.Get(btnSkip2).onPress += this.ClickHandler;
        UIEventListener.Get(btnSkip3).onPress += this.ClickHandler;
        UIEventListener.Get(btnSkip4).onPress += this.ClickHandler;

        UIEventListener.Get(btnNext1).onPress += this.ClickHandler;
        UIEventListener.Get(btnNext2).onPress += this.ClickHandler;
        UIEventListener.Get(btnNext3).onPress += this.ClickHandler;

        
    }

    /// <summary>
    /// Removes the same six subscriptions, undoing EventListeners.
    /// </summary>
    void ClearListeners()
    {
        UIEventListener.Get(btnSkip2).onPress -= this.ClickHandler;
        UIEventListener.Get(btnSkip3).onPress -= this.ClickHandler;
        UIEventListener.Get(btnSkip4).onPress -= this.ClickHandler;

        UIEventListener.Get(btnNext1).onPress -= this.ClickHandler;
        UIEventListener.Get(btnNext2).onPress -= this.ClickHandler;
        UIEventListener.Get(btnNext3).onPress -= this.ClickHandler;
    }


}
