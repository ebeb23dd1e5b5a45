/*
 * Drives a paged intro or outro sequence: button presses slide the whole panel one pane at a time,
 * and a full-screen fade sprite covers or reveals it. ClickHandler only sets state (moveState,
 * fadeScreen, curPos, moveX, degTick, pane), and Update advances that state each frame through
 * MoveX and FadePanel. Both animations ease by counting the shared degTick down from degStart to
 * degEnd and turning its sine into a 0 to 1 factor. Finishing the last pane or pressing Skip fades
 * to opaque. Once that fade stops, FadePanel loads the loading scene with MainMenu stored as its
 * target.
 */
using UnityEngine;


/// <summary>
/// The outro flag picks the five-pane button set and the intro flag enables music on the opening
/// fade; neither is assigned anywhere in this class.
/// </summary>
public class MenuOutro : MonoBehaviour
{
  /// <summary>
  /// Slide mode. Update calls MoveX or MoveY for the matching value and does nothing on STOP.
  /// ClickHandler starts a new slide only while this is STOP.
  /// </summary>
  public enum MoveState
  {
    MOVEX,
    MOVEY,
    STOP
  }
	
	public enum MoveWindow
  {
    IN,
    OUT,
    STOP
  }
  
  /// <summary>
  /// IN and OUT ease the fade sprite between clear and 0.3 alpha. INTRO goes from opaque to clear
  /// and OUTRO from clear to opaque, using the amounts Update passes. STOP is where the queued
  /// scene load and the pane-6 jump are handled.
  /// </summary>
  public enum FadeScreen
  {
    IN,
    OUT,
    STOP,
    INTRO,
    OUTRO
  }
	
	public MoveState	moveState = MoveState.STOP;
	public MoveWindow	moveWindow = MoveWindow.STOP;
  public FadeScreen fadeScreen = FadeScreen.STOP;
	/// <summary>
	/// Eased progress in degrees. The slide and the fade both count it down from degStart toward
	/// degEnd, and each resets it to degStart when it starts.
	/// </summary>
	public float	    degTick;
	/// <summary>
	/// Going from 270 down to 90 makes sin(x)/2+0.5 rise from 0 to 1: it is 0 at 270, 0.5 at 180
	/// and 1 at 90.
	/// </summary>
	public float	    degStart = 270;
	public float	    degEnd = 90;
  public float      radians;
  public float      sine;
  public float      moveX;
  public float      moveY;
  /// <summary>
  /// Degrees per second for slides; at 100 the 180-degree sweep takes about 1.8 s. FadePanel uses a
  /// fixed rate of 100.
  /// </summary>
  public float      menuSpeed = 100;
  public float      fade = 0.3f;
  /// <summary>
  /// Seconds after the intro's fifth Next during which the menu is parked at its new x before the
  /// INTRO fade restarts.
  /// </summary>
  private float     fadeTimer = 2.0f;
  
  /// <summary>
  /// curPos is the slide's starting position, captured on the press; menuPos is the value written
  /// to localPosition.
  /// </summary>
  public Vector3    curPos;
  public Vector3    menuPos;
  public Vector3    newPos;
    
  public  GameObject    btnSkip1;
  public  GameObject    btnSkip2;
  public  GameObject    btnSkip3;
  public  GameObject    btnSkip4;
  public  GameObject    btnSkip5;
  public  GameObject    btnSkip6;
  public  GameObject    btnSkip7;
  private bool          skipped = false;
  /// <summary>
  /// Set by the intro's fifth Next to request the jump and fade-in handled in FadePanel's STOP
  /// case.
  /// </summary>
  private bool          next;
  
  public  GameObject    btnNext1;
  public  GameObject    btnNext2;
  public  GameObject    btnNext3;
  public  GameObject    btnNext4;
  public  GameObject    btnNext5;
  public  GameObject    btnNext6;
  public  GameObject    btnNext7;
  public  UISlicedSprite panelFade;
  public  Vector3       fadePos;
  private float         fadeTime;
  
  public  Vector3       panelPos;
  public  int           testPane;
  public  bool          outro;
  public  Transform     audioParent;
  private AudioSource   introSound;
  private AudioClip     introMusic;
  /// <summary>
  /// Keeps the intro music from starting more than once.
  /// </summary>
  private bool          musicPlaying = false;
  
  /// <summary>
  /// Current pane number, starting at 1. It is static, so it outlives scene loads, and Start must
  /// reset it.
  /// </summary>
  public static int pane = 1;
  public bool intro;
  
  /// <summary>
  /// Resets pane and skip state and starts in INTRO, so the scene opens from an opaque fade sprite.
  /// </summary>
  void Start()
  {
    pane = 1;
    Resources.UnloadUnusedAssets();
    Globals.fadeOutLoadScene = true;
    
    Globals.levelLoaded = true;
    // A value of -1 leaves the frame rate to the platform default.
    Application.targetFrameRate = -1;
      
    // Keeps the sprite's z; FadePanel overwrites x and y every frame.
    fadePos = panelFade.transform.position;
    degTick = degStart;
    fadeScreen = FadeScreen.INTRO;
    skipped = false;
    
    EventListeners();
    
  }
  
  /// <summary>
  /// Runs one frame of the current fade. fadeAmount is the target alpha for IN and OUTRO, the
  /// starting alpha for OUT, and the amount taken off full opacity for INTRO. When degTick falls
  /// below degEnd, each case snaps to its final alpha and switches to STOP.
  /// </summary>
  void FadePanel(float fadeAmount)
  {
    fadePos.x = 0; // needs to be on different coordinates because we ran out of nguiints
    fadePos.y = 0;
    panelFade.transform.position = fadePos;
    switch (fadeScreen)
    {
      case FadeScreen.IN:
        panelFade.collider.enabled = true;
        panelFade.enabled = true;
        if (degTick >= degEnd)
        {                    
          radians = degTick * Mathf.Deg2Rad;
          sine = Mathf.Sin(radians) / 2 + 0.5f;
          // Rises from 0 to fadeAmount; with 0.3 it is 0.15 at degTick 180.
          panelFade.alpha = sine * fadeAmount;               
        }
        else
        {
          fadeScreen = FadeScreen.STOP;
          panelFade.alpha = fadeAmount;
        }
        degTick -= Time.deltaTime * 100;
      break;
      
      case FadeScreen.OUT:
        if (degTick >= degEnd)
        {                    
          radians = degTick * Mathf.Deg2Rad;
          sine = Mathf.Sin(radians) / 2 + 0.5f;
          
          // The mirror of IN: alpha falls from fadeAmount to 0, and at the end the sprite and its
          // collider are turned off.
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
      
      case FadeScreen.INTRO:
        panelFade.collider.enabled = true;
        panelFade.enabled = true;
        // Starts the intro music once, on the first frame the sprite is below 0.9 alpha, using the
        // saved MusicVolume when one exists.
        if (intro && !musicPlaying && panelFade.alpha < 0.9f)
        {
          musicPlaying = true;
          introSound = audioParent.GetComponent<AudioSource>();
          if (PlayerPrefs.HasKey("MusicVolume"))
          {
            introSound.volume = PlayerPrefs.GetFloat("MusicVolume");
          }
          introSound.Play();
        }
        
        if (degTick >= degEnd)
        {                    
          radians = degTick * Mathf.Deg2Rad;
          sine = Mathf.Sin(radians) / 2 + 0.5f;
          // With fadeAmount 1 this goes from 1 at degStart to 0 at degEnd.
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
        // The OUTRO fade uses about 1.8 s of the 2 s window. In the rest of the window, while the
        // sprite is opaque, the menu is moved to x -25600, which is five 5120-unit slides.
        if ((next) && (Time.time - fadeTime <= fadeTimer))
        {
          //start all off
          menuPos.x = -25600;
          transform.localPosition = menuPos;
        }
        
        // After the window ends, the scene fades back in on the new pane and the request is
        // cleared so this runs only once.
        if ((next) && ((Time.time - fadeTime) > fadeTimer))
        {
          degTick = degStart;
          fadeScreen = FadeScreen.INTRO;
          next = false;
          
        }
        // Skip and the last pane set this alongside an OUTRO fade, so the load runs only after
        // that fade has reached STOP. It stores MainMenu under the LoadScene key and then loads
        // the scene named LoadScene.
        if (skipped)
        {
          PlayerPrefs.SetString("LoadScene", "MainMenu");
          Application.LoadLevel("LoadScene");
        }
      break;
    }
  }
  
  /// <summary>
  /// Uses the same easing as MoveX on the y axis and ends exactly at curPos.y + moveY.
  /// </summary>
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
  /// Slides menuPos.x from curPos.x to curPos.x + moveX. For example, with curPos.x at 0, Next
  /// gives moveX -5120, and at degTick 180 x is -2560. Once degTick passes degEnd, x snaps to the
  /// exact end value so the panel is not left a fraction short, and the slide returns to STOP.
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
      Globals.DebuggerLog(pane);
      moveState = MoveState.STOP;
      menuPos.x = curPos.x + moveX; 
      transform.localPosition = menuPos;
    }
    degTick -= Time.deltaTime * menuSpeed;
  }
  
  /// <summary>
  /// Places the panel directly at newPos with no easing.
  /// </summary>
  void MoveStop()
  {
    transform.localPosition = newPos;
  }
  
  void SetMoveX(int direction)
  {
    // One pane is 4 * 1280 = 5120 units; -1 moves left for Next and 1 moves right for Back.
    moveX = direction * (4 * 1280);
  }
  	
  /// <summary>
  /// NGUI's onPress fires with pressed true on press and false on release, and only the press acts.
  /// Buttons are told apart by GameObject name. Each slide case needs moveState STOP and pane equal
  /// to the button's number, so a press during a slide or on a pane that is not current is ignored.
  /// It then snapshots curPos, sets the direction, rewinds degTick and updates pane, and MoveX runs
  /// from the next Update.
  /// </summary>
  void ClickHandler(GameObject go, bool pressed)
  {
    if (pressed)
    {
      // Outro: five panes, and the fifth Next ends the sequence.
      if (outro)
      {   
        switch (go.name)
        { 
          case "btnBack2":
            if (moveState == MoveState.STOP)
            {
              if (pane == 2)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(1);                   
                degTick = degStart;
                pane--;            
              }
            }
          break;
        
          case "btnBack3":
            if (moveState == MoveState.STOP)
            {
              if (pane == 3)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(1);                   
                degTick = degStart;
                pane--;            
              }
            }
          break;
          
          case "btnBack4":
            if (moveState == MoveState.STOP)
            {
              if (pane == 4)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(1);                   
                degTick = degStart;
                pane--;            
              }
            }
          break;
          
          case "btnBack5":
            if (moveState == MoveState.STOP)
            {
              if (pane == 5)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(1);                   
                degTick = degStart;
                pane--;            
              }
            }
          break;
          
          case "btnBack6":
            if (moveState == MoveState.STOP)
            {
              if (pane == 6)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(1);                   
                degTick = degStart;
                pane--;            
              }
            }
          break;
                                                  
          case "btnNext1":
            if (moveState == MoveState.STOP)
            {
              if (pane == 1)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(-1);                   
                degTick = degStart;
                pane++;            
              }
            }
          break;
          
          case "btnNext2":
            if (moveState == MoveState.STOP)
            {
              if (pane == 2)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(-1);                   
                degTick = degStart;
                pane++;            
              }
            }
          break;
          
          case "btnNext3":
            if (moveState == MoveState.STOP)
            {
              if (pane == 3)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(-1);                   
                degTick = degStart;
                pane++;            
              }
            }
          break;
          
          case "btnNext4":
            if (moveState == MoveState.STOP)
            {
              if (pane == 4)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(-1);                   
                degTick = degStart;
                pane++;            
              }
            }
          break;
          
          case "btnNext5":
            if (moveState == MoveState.STOP)
            {
              if (pane == 5)
              {
                // Marks the outro as watched on the current profile, then fades out and loads the
                // menu the same way Skip does.
                Globals.CurrentProfile.PlayerHasWatchedTheOutro = true;
                degTick = degStart;
                fadeScreen = FadeScreen.OUTRO;
                skipped = true;
                pane++;            
              }
            }
          break;
        }
      }
      
      
      
      // Intro: seven panes, with Skip available.
      if (!outro)
      {   
        switch (go.name)
        {
          case "btnSkip":
            // Skip is ignored during a slide; the log line below runs either way.
            if (moveState == MoveState.STOP)
            {
              degTick = degStart;
              fadeScreen = FadeScreen.OUTRO; 
	          	skipped = true;
            }
	          	Globals.DebuggerLog("OPEN ON AVATAR");

          break;
          
          case "btnBack2":
            if (moveState == MoveState.STOP)
            {
              if (pane == 2)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(1);                   
                degTick = degStart;
                pane--;            
              }
            }
          break;
          
          case "btnBack3":
            if (moveState == MoveState.STOP)
            {
              if (pane == 3)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(1);                   
                degTick = degStart;
                pane--;            
              }
            }
          break;
          
          case "btnBack4":
            if (moveState == MoveState.STOP)
            {
              if (pane == 4)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(1);                   
                degTick = degStart;
                pane--;            
              }
            }
          break;
          
          case "btnBack5":
            if (moveState == MoveState.STOP)
            {
              if (pane == 5)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(1);                   
                degTick = degStart;
                pane--;            
              }
            }
          break;
          
          case "btnBack6":
            if (moveState == MoveState.STOP)
            {
              if (pane == 6)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(1);                   
                degTick = degStart;
                pane--;            
              }
            }
          break;
          
          case "btnBack7":
            if (moveState == MoveState.STOP)
            {
              if (pane == 7)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(1);                   
                degTick = degStart;
                pane--;            
              }
            }
          break;
                                                
          case "btnNext1":
            if (moveState == MoveState.STOP)
            {
              if (pane == 1)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(-1);                   
                degTick = degStart;
                pane++;            
              }
            }
          break;
          
          case "btnNext2":
            if (moveState == MoveState.STOP)
            {
              if (pane == 2)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(-1);                   
                degTick = degStart;
                pane++;            
              }
            }
          break;
          
          case "btnNext3":
            if (moveState == MoveState.STOP)
            {
              if (pane == 3)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(-1);                   
                degTick = degStart;
                pane++;            
              }
            }
          break;
          
          case "btnNext4":
            if (moveState == MoveState.STOP)
            {
              if (pane == 4)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(-1);                   
                degTick = degStart;
                pane++;            
              }
            }
          break;
          
          case "btnNext5":
            if (moveState == MoveState.STOP)
            {
              if (pane == 5)
              {
                // Instead of sliding, this fades to opaque and sets next with a timestamp, so
                // FadePanel's STOP case moves the panel and fades in on pane 6.
                degTick = degStart;
                fadeScreen = FadeScreen.OUTRO;
                next = true;
                fadeTime = Time.time;
                pane++;
              }
            }
          break;
          
          case "btnNext6":
            if (moveState == MoveState.STOP)
            {
              if (pane == 6)
              {
                moveState = MoveState.MOVEX;
                curPos = transform.localPosition;
                SetMoveX(-1);                   
                degTick = degStart;
                pane++;            
              }
            }
          break;
          
          // The last intro pane. It stores IntroHasPlayed = 1 and then leaves through the same
          // fade-and-load path as Skip.
          case "btnNext7":
            if (moveState == MoveState.STOP)
            {
              if (pane == 7)
              {
                degTick = degStart;
                fadeScreen = FadeScreen.OUTRO;
                skipped = true;
                pane++;
                PlayerPrefs.SetInt("IntroHasPlayed", 1);
                Globals.DebuggerLog("INTRO PLAYED");
              }
            }
          break;
        }
      }
    }
    
  }
 
  
  void Update()
  {
    // Escape quits the application from any pane.
    if (Input.GetKeyDown(KeyCode.Escape))
    {
      Application.Quit();
    }
    
    // The slide runs before the fade. When both are active they each subtract from degTick in the
    // same frame.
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
    // Picks the fade strength: 0.3 for the IN/OUT dim, 1 for the full INTRO/OUTRO fades, and 0 for
    // STOP, where only the queued actions run.
    switch (fadeScreen)
    {
      
      case FadeScreen.STOP:
        FadePanel(0.0f);
      break;
      
      case FadeScreen.IN:
        FadePanel(0.3f);
      break;
      
      case FadeScreen.OUT:
        FadePanel(0.3f);
      break;
      
      case FadeScreen.INTRO:
        FadePanel(1.0f);
      break;
      
      case FadeScreen.OUTRO:
        FadePanel(1.0f);
      break;
    }
    // Copies the static pane into an instance field every frame.
    testPane = pane;
  }
  
  
  /// <summary>
  /// Hooks ClickHandler to the press event of each assigned button, with the sixth and seventh
  /// pairs hooked only in intro mode.
  /// </summary>
  void EventListeners()
  {       
    UIEventListener.Get(btnSkip1).onPress += ClickHandler;
  	UIEventListener.Get(btnSkip2).onPress += ClickHandler;
  	UIEventListener.Get(btnSkip3).onPress += ClickHandler;
  	UIEventListener.Get(btnSkip4).onPress += ClickHandler;
  	UIEventListener.Get(btnSkip5).onPress += ClickHandler;
    
    UIEventListener.Get(btnNext1).onPress += ClickHandler;
    UIEventListener.Get(btnNext2).onPress += ClickHandler;
    UIEventListener.Get(btnNext3).onPress += ClickHandler;
    UIEventListener.Get(btnNext4).onPress += ClickHandler;
    UIEventListener.Get(btnNext5).onPress += ClickHandler;
    // The intro has two more panes than the outro.
    if (!outro)
    {
      UIEventListener.Get(btnSkip6).onPress += ClickHandler;
      UIEventListener.Get(btnSkip7).onPress += ClickHandler;
      UIEventListener.Get(btnNext6).onPress += ClickHandler;
      UIEventListener.Get(btnNext7).onPress += ClickHandler;
    }
            
  }
  
  /// <summary>
  /// Removes the same handlers EventListeners added; outro must hold the same value as at
  /// registration for the two sets to match.
  /// </summary>
  void ClearListeners()
  {   
    UIEventListener.Get(btnSkip1).onPress -= ClickHandler;
  	UIEventListener.Get(btnSkip2).onPress -= ClickHandler;
  	UIEventListener.Get(btnSkip3).onPress -= ClickHandler;
  	UIEventListener.Get(btnSkip4).onPress -= ClickHandler;
  	UIEventListener.Get(btnSkip5).onPress -= ClickHandler;
    
    UIEventListener.Get(btnNext1).onPress -= ClickHandler;
    UIEventListener.Get(btnNext2).onPress -= ClickHandler;
    UIEventListener.Get(btnNext3).onPress -= ClickHandler;
    UIEventListener.Get(btnNext4).onPress -= ClickHandler;
    UIEventListener.Get(btnNext5).onPress -= ClickHandler;
    if (!outro)
    {
      UIEventListener.Get(btnSkip6).onPress -= ClickHandler;
      UIEventListener.Get(btnSkip7).onPress -= ClickHandler;
      UIEventListener.Get(btnNext6).onPress -= ClickHandler;
      UIEventListener.Get(btnNext7).onPress -= ClickHandler;
    }
  }
  
}
