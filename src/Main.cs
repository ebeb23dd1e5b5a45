/*
 * Runs one play scene as a per-frame state machine. Start finds the UI objects and hooks the
 * collision and UI events. It then loads the level: LoadTheLevel, then CutSceneHandeled, then
 * LoadLevelData (bytes become world objects), then LaunchGameLevel (reset and intro). Update takes
 * an unscaled frame delta and calls MainGameLoop, which moves CurrentPlayState through Intro,
 * character pick, Starting, Playing, pause, reset, death and finish; inside Playing the static
 * gState picks the per-state movement work. Collision and button callbacks change shared data held
 * in Globals.CurrentProfile, and QuitPlayingGame must unhook everything through ClearListeners
 * before the next scene loads.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using System.Xml.Serialization;

/// <summary>
/// Scene component whose data mostly lives in Globals.CurrentProfile; its many static fields
/// (gState, help boxes, textures, object arrays) can be reached through the type without an
/// instance.
/// </summary>
public class Main : MonoBehaviour {
	#region swiping and gameplayhandeling
	/// <summary>
	/// The three panels' status fields (pauseStatus, winnerStatus, panelStatus) decide whether
	/// SwipeHandler acts and when the Pause state of MainGameLoop lets play resume.
	/// </summary>
	public PanelPause pPanel;
	public PanelWinner wPanel;
	public Cutscenes cPanel;
	
	/// <summary>
	/// Read by MainGameLoop every frame. Most code assigns it directly, which skips the timestamp
	/// that only ChangeGamePlayState records.
	/// </summary>
	public GamePlayStates CurrentPlayState = GamePlayStates.Intro;
	/// <summary>
	/// Saved by SwipeHandler just before it switches to Pause, and restored by MainGameLoop once
	/// the pause panel reports OUT.
	/// </summary>
	private GamePlayStates LastGamePlayState;
	#endregion

	/// <summary>
	/// The current world's instantiated prefabs. SetEnvironment compares _environment's name with
	/// the expected clone name so that the same world is not loaded again.
	/// </summary>
	private GameObject _backdrop;
	private GameObject _environment;

public ScreenShatter shatterScreen;

//CONSTANTS
	protected int rowUp = 4;
	protected int rowDn = 4;
	protected int rowUpMax = 4;
	protected int rowDnMax = 4;
	protected int platMin = 3;
	protected int platMax = 40;

	protected GameObject[] floats = new GameObject[14];

	protected float introTimer1 = 0.4f;
	protected float introTimer2 = 5.0f;
	protected float iceTimer = 0.85f;
	protected float vineTimer = 1.0f;
	public Vector3 vineRotV = new Vector3(270.0f, 180.0f, 0.0f);
	/// <summary>
	/// lavaTimer and fireTimer are the seconds, measured against Time.time, that gState stays in
	/// LAVA or FIREHIT before it changes to DEATH.
	/// </summary>
	protected float lavaTimer = 1.5f;
	protected float fireTimer = 1.25f;

	/// <summary>
	/// Invoked by ClearListeners. RegisterListeners always adds OnClear first, so the invocation
	/// has at least one handler once Start has run.
	/// </summary>
	public static event OnClearListeners onClearListeners;
	protected string _levelFileName = string.Empty; 
	/// <summary>
	/// The static help boxes are filled from the public inspector fields in Start. ShowJumpHelpText
	/// and ShowActionHelpText dereference them, so they need Start to have run first.
	/// </summary>
	protected static GameObject HelpJumpBox = null;
	protected static GameObject HelpActionBox;
	public GameObject publicHelpJumpBox;
	public GameObject publicHelpActionBox;
	
	public ArrayList CoinList = new ArrayList();
	public ArrayList CrateList = new ArrayList();
	private bool 
		tutorialCutscene = true;
	/// <summary>
	/// Set from Time.realtimeSinceStartup only by ChangeGamePlayState, so a direct assignment to
	/// CurrentPlayState leaves it unchanged.
	/// </summary>
	public float
		timeOfLastPlayStateChange = 0.0f;
    public static Main.GameState
        lastState;
	protected static Main.GameState _gState;
	/// <summary>
	/// Holds the last flag passed to ShowActionHelpText, even on levels where the box stays hidden.
	/// </summary>
	public static bool ActionHelpTextNeedsToBeHiddenCrutch;
	private Main.GameState _laststate = Main.GameState.PLAY;
	public Main.GameState gameState;
	
	
	/// <summary>
	/// The last play state MainGameLoop has logged. It starts at Pause, so the first frame in Intro
	/// logs a change.
	/// </summary>
	public GamePlayStates lCurrentPlayState = GamePlayStates.Pause;
	public Main.ObjType objType;
	public	Main.InfStep   infStep;
	
	protected int infCol;
	protected int infRow;
	protected int platLength;
	protected int gapLength;

	 public static bool hintJump;
        public static bool hintAction;
        public static bool hintPunch;

	public AudioSource
		fodSoundNear,
		fodSoundFar;
	public byte[] lvl;
	protected World world;
    protected GameObject worldObj;
    public GameObject[] worldObjects;
    public GameObject goCam, goLava;
    private ArrayList MyWorldObjects = new ArrayList();
    protected int 
		poolCount;
		
    protected Collectible 
		collectible;
    protected Destructible 
		destructible;
    protected MechFence    
		mechFence;
    protected Enemy        
		enemy;
    protected MiniBot      
		miniBot;
    /// <summary>
    /// Built in WrapCamera. MainGameLoop, Stopping and the FIREHIT branch switch its assigned flag
    /// on and off.
    /// </summary>
    public Cam            
		cam;
    protected Background   
		background;
    protected Debris       
		debris;
    protected Bullet       
		bullet;
    protected Avalanche    
		avalanche;
    protected Drift        
		drift;
    protected IceChunks    
		iceChunks;
    protected IceBall      
		iceBall;
    protected Cluster      
		cluster;
    protected Icicle       
		icicle;
    protected SwingVine    
		swingVine;
    protected GrabVine     
		grabVine;
    protected CarniPlant   
		carniPlant;
    protected BashFX       
		bashFX;
    protected Lava         
		lava;
    protected Embers       
		embers;
    protected Gator        
		gator;
    protected Ripple       
		ripple;
    protected Laser        
		laser;
    protected Checkpoint   
		checkpoint;
    protected Fireball     
		fireball;
		
    public Texture2D       
		checkStop,
		checkGo;
    public static Texture2D  
		sCheckStop, 
		sCheckGo;
    /// <summary>
    /// Looked up by tag in Start.
    /// </summary>
    protected  GameObject   
		panelPause,
		panelScore,
		panelCutscene,
		btnSelectNick,
		btnSelectJane,
		btnSelectEman;
    public GameObject       
		btnDateTime;
	public UISlicedSprite	
		dateTimeMark;
	public UILabel			
		dateTimeLabel;
    /// <summary>
    /// Looked up by name in Start. RegisterListeners and ClearListeners hook and unhook these same
    /// objects, so the lookups must come first.
    /// </summary>
    protected GameObject    
		btnPauseQuit,
		btnPauseRestart,
		btnPauseStore,
		btnPauseMap,
		btnScoreContinue,
		btnScoreMap,
		btnScoreReplay,
		btnScoreStore,
		btnJump,
		btnAction,
		btnCutsceneNext,
		btnCutsceneContinue;
	/// <summary>
	/// Set by ArmTriggerEnter to the arm number of the last arm trigger entered.
	/// </summary>
	public static int
		curArm;
	protected UILabel
		score,
		lblTotalCoins,
		lblCoinsThisRun;
    public UILabel
		worldLevelLabel;
	public Camera 
		mMainCam,
		mUICam;
	public Transform   
		level,
		levelObject;
		
    // Audio sources
    public AudioClip 
		aDestroy,
		aCoin,
		aGroundBurst,
		aWoodSmash,
		aGunShot,
		aMiniDeath,
		aMegaDeath;
    protected AudioClip   
		aEpartSound,
		aCheckpoint,
		aCheckHit;
    protected AudioSource 
		pSound,
		pCoins,
		pSmash;
	public AudioClip coinSound;
	
	/// <summary>
	/// Loaded from Resources in Start and played by RollForCrate when a crate holds money.
	/// </summary>
	private AudioClip sfxCrate;
	/// <summary>
	/// Cleared when parsing starts and set at the end of LaunchGameLevel. HitContinueButton waits
	/// on it before it slides the cutscene out.
	/// </summary>
	private bool levelReady = false;
	private byte[] level_data;
	public UI_Crates uiCrates;
    public UI_Collectibles uiCollectibles;
	
    // Game time management
    protected float _timeAtCurrentFrame;
    protected float _timeAtLastFrame;
    public static float deltaTime;

    public Vector3 gunOffset;
    

    // General
    protected int count;
    public static int megaHit;
    protected bool dieTimeSet;
	private GameLevelUI.GameState gg;
    public Vector3 grav;
    public Vector3 playerVel;
    protected float vineTime;
    protected float leaveVineTime;
    protected Vector3 vineCollPos;
    protected Transform curVine;
    protected int bashCount;
    protected Vector3 bashPos;
    protected int smashCount;
    protected Vector3 smashOff;
    protected int explodeCount;
    protected bool lavaHit;
    protected float lavaTime;
    protected bool fireHit;
    protected float fireTime;
    /// <summary>
    /// Makes the Resetting case 1 branch run only once per reset. Case 0 clears it.
    /// </summary>
    protected bool Crutch = false;

    protected Vector3 clonePos;
    protected Quaternion cloneRot;
    protected Quaternion blockRot;
    public LayerMask groundMask;
    /// <summary>
    /// Copied from groundMask in Start so that code can reach it without an instance.
    /// </summary>
    public static LayerMask gMask;

    protected bool preIntroStarted;
    protected bool introStarted;
    protected bool animSet;
    protected float introTime;

    public static float swapTime;
    public static Vector3 ripplePos;

    /// <summary>
    /// Created in Start just before WrapCamera adds the Cam to it.
    /// </summary>
    public static List<World>
        goList;
    public static World[]
        goArray;
    public static List<World>
        chunkList;
    public static World[]
        chunkArray;
    public static List<World>
        emberList;
    public static World[]
        emberArray;
    public static List<World>
        icicleList;
    public static World[]
        icicleArray;
    public static List<World>
        ballList;
    public static World[]
        ballArray;
    /// <summary>
    /// Sized in Start: 20 bash, 20 smash and 5 explode slots.
    /// </summary>
    public static World[]
        bashFXArray;
    public static World[]
        smashFXArray;
    public static World[]
        explodeFXArray;

    public float
        platTime,
        platTimer,
        snowTime;

    protected bool
        paused;
    // The effect sounds that the pause stopped, to be played again on resume.
    protected bool
        pausedNoPitch2, pausedNoPitch3;
    protected bool
        iced;
    protected float
        iceTime;

    public float
        engageTime;
    protected float
        longPlatTime;

    protected float
        stopTime1;
    protected bool
        stopTimer;

    protected bool
        hasBalls;
    protected int
        botPlatCount;

    public Main.Feature 
		curFeat;
    

    public static Main.LavaZone
        lZone;

    protected float
        playTime;


	#region Profile methods
	/// <summary>
	/// Read fresh on every access from the current player, so it needs a current player to be set.
	/// </summary>
	public Transform gunTrans{
		get{ return Globals.CurrentProfile.CurrentPlayer.MyGun;}
	}
	/// <summary>
	/// Returns true and stamps the realtime clock only when the state really changes. Asking for
	/// the current state is a no-op that returns false.
	/// </summary>
	public bool ChangeGamePlayState(GamePlayStates _newState){
		if(CurrentPlayState != _newState){
			timeOfLastPlayStateChange = Time.realtimeSinceStartup;
			CurrentPlayState = _newState;
			return true;
		}
		return false;
	}
				
	/// <summary>
	/// Forwards jump press and release only in Playing. LookForKeyStrokes and SwipeHandler call it
	/// with a null go, which it never reads.
	/// </summary>
	protected virtual void PressJumpHandler(GameObject go, bool pressed){
		if(CurrentPlayState == GamePlayStates.Playing){
			//Secondary Rule that must be applied for jumping to be allowed isJumpingThresholdReached can be enforced by world
			Globals.CurrentProfile.CurrentLevelPlaying.ExecuteJumpButton(pressed);
		}
	}
	
	/// <summary>
	/// In Playing, press and release go to the level. In Starting, both a press and a release call
	/// ExecuteWalk.
	/// </summary>
	protected virtual void PressActionHandler(GameObject go, bool _pressed){
		if(CurrentPlayState == GamePlayStates.Playing){
			Globals.CurrentProfile.CurrentLevelPlaying.ExecuteActionButton(_pressed);
		}else if(CurrentPlayState == GamePlayStates.Starting){
			Globals.CurrentProfile.CurrentPlayer.ExecuteWalk();
			
		}
		
	}
	
	protected void UpdateInGameHeader(){
	}

	private void test(){
	}

    #region properties
    public string LevelFileName
    {
        get { return _levelFileName; }
        // Concatenating with string.Empty stores an empty string when null is assigned, so the
        // getter never returns null.
        set {_levelFileName = string.Empty + value; }
    }
		
    public static Main.GameState gState
    {
        get { return _gState; }
        // The switch reads back the value just stored. With a current player, PLAY resets
        // PlayingSpeedFactor to 1, and every other state leaves it alone. Globals.CurrentProfile
        // must exist.
        set {
			_gState = value;
			if(Globals.CurrentProfile.CurrentPlayer != null){

				switch (gState) {
				case Main.GameState.PLAY:
					Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor = 1.0f;
					break;
				case Main.GameState.GRABBED:
				case Main.GameState.PLANTED:
					break;
				default:
					break;
				}
			}
        }
    }
	#endregion
	#endregion
		
	#region Events
	//Movement of Hero for a variety of exceptions
	public static void ShowActionHelpText(bool _well, string _text){
		// The box appears only when the flag is true and the level number is 0; its child named
		// Label receives the text. Any other case hides it.
		ActionHelpTextNeedsToBeHiddenCrutch = _well;
		if(_well && Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber == 0){
			HelpActionBox.SetActive(true);
			HelpActionBox.transform.FindChild("Label").GetComponent<UILabel>().text = _text;
		}else{
			HelpActionBox.SetActive(false);
		}
	}
	
	public static void ShowJumpHelpText(bool _well, string _text){
		// Same visibility rule as ShowActionHelpText, but it records nothing.
		if(_well && Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber == 0){
			HelpJumpBox.SetActive(true);
			HelpJumpBox.transform.FindChild("Label").GetComponent<UILabel>().text = _text;
		}else{
			HelpJumpBox.SetActive(false);
		}        
	}
	#region Life Cycles
	void OnApplicationPause(bool pause){
		Globals.DebuggerLog("Loading");
	}
	
	void OnDestroy(){
		Globals.DebuggerLog("Destroyed");
	}
	
	void OnDisable(){
	}
	
	void OnEnable(){
	}

	void TestEman(){
	}
	#endregion
	#endregion
	#region Level Execution and Game Loop
	
	//This is run after the Profiles Level Chooser(Done in GameLoop from SplashScreen, or in GameLevelSelect for a new level) or the Character Picker
	private void SetBeginPlayState(){
		// Refreshes the coin, crate, collectible and distance UI. It then picks Intro when no
		// checkpoint has been cleared (index 0) and CheckPointStart otherwise, and MainGameLoop
		// takes over from that state.
		UIUpdateCoinCount();
		uiCrates.UpdateCount();
		uiCollectibles.UpdateCount();
	    uiCollectibles.SetIcon();
		UIUpdateDistance();
		
		if(Globals.CurrentProfile.CurrentLevelPlaying.LastCheckPointIndexCleared == 0){
			CurrentPlayState = GamePlayStates.Intro;	
		}else{
			CurrentPlayState = GamePlayStates.CheckPointStart;	
		}
	}
	
	// Called whenever the user selects a game level from the game select and finishes a cutscene after the user is dropped into a custom game level
	private void StartGamePlayIntro(){
		// From the beginning, it clears CurrentPlayer so that the Intro and picker sequence runs
		// again. A checkpoint restart keeps the player CheckPointStart needs.
		SetJumpAndActionButtonsActiveState( false );
		
		if(Globals.CurrentProfile.CurrentLevelPlaying.LastCheckPointIndexCleared == 0){
			Globals.CurrentProfile.CurrentPlayer = null;
			StartPlayFromTheBegining();
		}else{
			StartPlayFromACheckPoint();	
		}
		SetEnvironment();
		// Invoke finds PlaySoundtrack by its name string, so renaming the method stops the music
		// silently. The 0.1 s delay is in scaled time.
		Invoke("PlaySoundtrack", 0.1f);
	}
	
	private void PlaySoundtrack(){
		// Each source is stopped before its clip is swapped, then set to loop and restarted with
		// the level's music and ambient clips.
		MenuPlay.SFX_Music.Stop();
		MenuPlay.SFX_Music.clip = Globals.CurrentProfile.CurrentLevelPlaying.Soundtrack;
		MenuPlay.SFX_Music.loop = true;
		MenuPlay.SFX_Music.Play();
		MenuPlay.SFX_Ambience.Stop();
		MenuPlay.SFX_Ambience.clip = Globals.CurrentProfile.CurrentLevelPlaying.AmbientTrack;
		MenuPlay.SFX_Ambience.loop = true;
		MenuPlay.SFX_Ambience.Play();
	}

	private void StartPlayFromTheBegining(){
		// Nick and Jane always portal in. Without Eman found, Eman's avatar is parked at the
		// origin with every rigidbody axis frozen so it cannot move.
		Globals.CurrentProfile.CurrentLevelPlaying.PlaceCharactersIntoTheLevel();
		
		Globals.CurrentProfile.CurrentPlayer = null;
		Globals.CurrentProfile.Nick.Animations_Portal_StartIn();
		Globals.CurrentProfile.Jane.Animations_Portal_StartIn();
		if(Globals.CurrentProfile.EmanFound){
			Globals.CurrentProfile.Eman.Animations_Portal_StartIn();
		}else{
			Globals.CurrentProfile.Eman.Avatar.transform.position = Vector3.zero;
			Globals.CurrentProfile.Eman.Avatar.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
	}
	
	private void StartPlayFromACheckPoint(){
		// Only places the characters. No portal animation runs; CheckPointStart waits on
		// IsCharacterPhasingIn instead.
		Globals.CurrentProfile.CurrentLevelPlaying.PlaceCharactersIntoTheLevel();
	}

	public void PickCharacterToPlay(int _characterCode){
		// Order matters. The picker buttons are hidden and the choice made first, because
		// ChooseCharacterToPlay sets the CurrentPlayer that WaitingForPlayerToBePicked polls and
		// that the later lines use. Grave and Jungle levels also get punch arrays. The Collisions
		// component added to the avatar is the type whose static events RegisterListeners hooked.
		Globals.CurrentProfile.Nick.SetPickerButtonActive(false, false);
		Globals.CurrentProfile.Jane.SetPickerButtonActive(false, false);
		Globals.CurrentProfile.Eman.SetPickerButtonActive(false, false);
		Globals.CurrentProfile.ChooseCharacterToPlay(_characterCode);
		Globals.DebuggerLog("This is the character you picked: " + _characterCode);
		EnableCharacterPickColliders(false);
		Globals.CurrentProfile.CurrentLevelPlaying.CreateSoundArrays();
		if(Globals.CurrentProfile.CurrentLevelPlaying.PrefabNamePrefix=="Grave" || Globals.CurrentProfile.CurrentLevelPlaying.PrefabNamePrefix=="Jungle"){
			Globals.CurrentProfile.CurrentLevelPlaying.CreatePunchesArray();
		}
		MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.SelectPlayerSound);
		Globals.CurrentProfile.CurrentPlayer.PlayCharacterPickedAnimation();
		Globals.CurrentProfile.CurrentPlayer.CrossedFinishLine = false;
		Globals.CurrentProfile.CurrentPlayer.Avatar.AddComponent<Collisions>();
	}
	
	protected void Start()
	{
		// Needs an active object named _Level in the scene.
		levelObject = GameObject.Find("_Level").transform;
		// With no profile, an ID below 1 or no chosen level, it falls back to profile 1 and its
		// last played level. The rest of Start always has a profile and a level to read.
		if(Globals.CurrentProfile == null || Globals.CurrentProfile.ProfileID < 1 || Globals.CurrentProfile.CurrentLevelPlaying == null){
			Globals.DebuggerLog("Here in start");
			Globals.SwitchCurrentGameProfile(1);
			Globals.CurrentProfile.CurrentPlayer = null;
			Globals.CurrentProfile.ChooseLevel(Globals.CurrentProfile.LastLevelPlayed);
			Globals.CurrentItemCatalog.LoadItems();
		}
		// Date and time visibility comes from the profile. The btnDateTime click toggles it and
		// writes it back.
		dateTimeMark.enabled = dateTimeLabel.enabled = Globals.CurrentProfile.ShowDateTime;
		sfxCrate = Resources.Load("_Sounds/_Shared_Crate_Get") as AudioClip;
		
		Globals.DebuggerLog ( Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber + ":Start Called" + Globals.CurrentProfile.ProfileID );
		Globals.CurrentProfile.ResetAvatarPointers();
		
		// Grab our recieving layer info
		panelPause = GameObject.FindGameObjectWithTag("PAUSE");
		panelScore = GameObject.FindGameObjectWithTag("SCORE");
		panelCutscene = GameObject.FindGameObjectWithTag("CUTSCENE");
		btnCutsceneContinue = GameObject.Find("btnCutsceneContinue");
		btnCutsceneNext = GameObject.Find("btnCutsceneNext");
		// The cutscene panel starts hidden.
		panelCutscene.SetActive( false );
		worldLevelLabel = GameObject.Find("WorldLevel").GetComponent<UILabel>();
		lblTotalCoins = GameObject.Find("TotalCoins").GetComponent<UILabel>();
		
		// Must run before the ShowActionHelpText and ShowJumpHelpText calls below, which use these
		// static copies.
		HelpJumpBox = publicHelpJumpBox;
		HelpActionBox = publicHelpActionBox;
		
		// GameObject.Find returns only active objects, so these buttons must be active when Start
		// runs. RegisterListeners hooks them right after.
		btnJump = GameObject.Find("btnJump");
		btnAction = GameObject.Find("btnAction");
		btnSelectNick = GameObject.Find ( "btnSelectNick" );
		btnSelectJane = GameObject.Find ( "btnSelectJane" );
		btnSelectEman = GameObject.Find ( "btnSelectEman" );
		btnPauseQuit = GameObject.Find ( "btnPauseQuit" );
		btnPauseRestart = GameObject.Find ( "btnPauseRestart" );
		btnPauseStore = GameObject.Find ( "btnPauseStore" );
		btnPauseMap = GameObject.Find ( "btnPauseMap" );
		btnScoreContinue = GameObject.Find ( "btnScoreContinue" );
		btnScoreMap = GameObject.Find ( "btnScoreMap" );
		btnScoreReplay = GameObject.Find ( "btnScoreReplay" );
		btnScoreStore = GameObject.Find ( "btnScoreStore" );
		
		Globals.DebuggerLog("In START for main");
		// Register events
		RegisterListeners();
		aEpartSound = ( AudioClip ) Resources.Load( "ePartNoise" );
		aCheckpoint = ( AudioClip ) Resources.Load( "CheckpointHit" );

		// Setup our cam properties
		GameObject obj = GameObject.FindGameObjectWithTag( "UICam" );
		// Paired with mMainCam in HandelPlayingUpdate to turn the avatar's world position into
		// UI-camera space.
		mUICam = obj.GetComponent< Camera >();

		// Bash Smash Destroy globals
		smashOff = new Vector3( 75.0f, 10.0f, 0.0f );
		// smashOff, set just above, is added to bashPos in BulletTriggerEnter.
		bashFXArray = new World[ 20 ];
		smashFXArray = new World[ 20 ];
		explodeFXArray = new World[ 5 ];

		// Make our world objects index
		goList = new List<World>();

		// Set our ground mask
		gMask = groundMask;

		// goList must exist first, because WrapCamera adds the Cam to it.
		WrapCamera();
		// Time.timeScale carries over between scenes, and quitting from the pause panel leaves it
		// at 0, so play must start at normal speed.
		Time.timeScale = 1.0f;
		// Both boxes start hidden. This relies on the static copies made above.
		ShowActionHelpText(false, string.Empty);
		ShowJumpHelpText(false, string.Empty);
		
		// false keeps the current level instead of moving to NextLevelNumber.
		LoadTheLevel(false);
	}
	
	private void ParseLevelTheLevel(){
		// Drops the previous buffer, unloads unused resources and forces a collection before the
		// next level's bytes and objects are created.
		levelReady = false;
		level_data = null;
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		level_data = Globals.CurrentProfile.CurrentLevelPlaying.ParseLevelData(true);
		
		Parse_Level_Data_To_Create_World_Level_Objects(level_data);//Sends in array of 50,000 bytes
		// A virtual hook with an empty body in this class.
		CreateWorldChunks();
	}
	
	private void Restart_The_Level(){
		// Returns the level to its very start: gravity, weapon counters and the object reset index
		// are reset, the checkpoint index goes to 0 and the save point to the initial position. It
		// then resets the level, speed and the left trigger, sets the environment and, since the
		// index is now 0, enters Intro through SetBeginPlayState.
		Physics.gravity = Globals.CurrentProfile.CurrentLevelPlaying.Gravity;
		//Delete Any Extra Weapons you have created up to that point
		Globals.CurrentProfile.CurrentLevelPlaying.FireballCount = 0;
		Globals.CurrentProfile.CurrentLevelPlaying.IceBallCount = 0;
		EnableCharacterPickColliders(false);
		Globals.CurrentProfile.CurrentLevelPlaying.ObjectResetIndexStart = 0;
		Globals.CurrentProfile.CurrentLevelPlaying.LastCheckPointIndexCleared = 0;
		Globals.CurrentProfile.CurrentLevelPlaying.LastSavePoint = Globals.CurrentProfile.CurrentLevelPlaying.InitialStartingPosition;
		Globals.DebuggerLog("Main.setupLevel");
		Globals.CurrentProfile.CurrentLevelPlaying.ResetLevel();
		Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor = 1.0f;
		Globals.CurrentProfile.CurrentLevelPlaying.StopPlayer = false;
		GameObject.Find("WorldTriggerLeft").GetComponent<WorldTriggerLeft>().SetPosition();
		
		SetEnvironment();
		
		SetBeginPlayState();
		
	}
	
	/// <summary>
	/// Empty here; ParseLevelTheLevel calls it after objects are placed.
	/// </summary>
	protected virtual void CreateWorldChunks(){}
	
	//----------------------------------------------
	// Parse our level file data here
	protected virtual void Parse_Level_Data_To_Create_World_Level_Objects(byte[] lvl ){
		Vector3 
			level_vector = new Vector3(0.0f, -5000.0f, 0.0f),
			spawnPosition;
		Quaternion lRotation;
		GameObject lGameObject = null;
		// Zeroed before placement so the previous level's finish line does not carry over.
		// UIUpdateDistance divides by FinishLineX.
		Globals.CurrentProfile.CurrentLevelPlaying.FinishLineX = Globals.CurrentProfile.CurrentLevelPlaying.FinishLineY = 0.0f;
		int line_data_item = 0;
		// The buffer is a 1000-wide, 50-high grid stored row by row (index = y*1000 + x), walked
		// one column at a time. For x=3, y=2 the byte is lvl[2003], and the highest index read is
		// 49,999.
		for ( int x = 0; x < 1000; x++ ) {
			for ( int y = 0; y < 50; y++ ) {
				// These two values are replaced by x and y on the next lines.
				int line_position_x = line_data_item % 1000;
				int line_position_y = line_data_item/1000;
				line_position_x = x;
				line_position_y = y;

				line_data_item = line_position_y * 1000 + x;
				byte line_value = lvl[ line_data_item ];
				
				string uObjPath;
				// The level maps a byte value to a Resources path. An empty path means the cell
				// holds no object.
				uObjPath = Globals.CurrentProfile.CurrentLevelPlaying.ParseNumberForGameObjectPath(line_value);
				if ( uObjPath != string.Empty ) {
					// Loads and instantiates the prefab, then passes the byte value, flat index
					// and grid position to the level, which places it.
					Globals.CurrentProfile.CurrentLevelPlaying.PlaceGameObject(lvl[ line_data_item ], ( GameObject ) Instantiate( ( GameObject ) Resources.Load( uObjPath ) ), line_data_item, line_position_x, line_position_y );
				}
			}
		}
	}
	#region LastCodeChanges
	protected void AssignCollectiblei(GameObject obj, float x, float y, float xOffset, float yOffset, float zOffset, int ndex) {
		
	}
	#endregion
	/// <summary>
	/// Stops and disables the Animation and deactivates the children, then the root, before
	/// Destroy, so nothing on it runs for the rest of the frame.
	/// </summary>
	private void DisableChar(GameObject character)
	{
		character.GetComponent< Animation >().Stop();
		character.GetComponent< Animation >().enabled = false;
		foreach ( Transform childOfCharacter in character.transform )
		{
			childOfCharacter.gameObject.SetActiveRecursively( false );                
		}
		character.SetActiveRecursively( false );
		Destroy( character );
	}
	
	protected void InfiniteLevel(){
		Globals.DebuggerLog("Infinite Level Time!!!");
	}
	
	protected void VineCollision( Collider collider )
	{
	}
	
	// Gator bites when in its mouth
	protected void GatorMouthCollision( Collider collider )
	{
		
	}

	// Setup for shooting keys
	protected void SetAction()
	{
	}

	// Update our main UI
	public void UIUpdateCoinCount()
	{
		// Concatenation with string.Empty turns the profile's coin total into the label text.
		lblTotalCoins.text = string.Empty + Globals.CurrentProfile.TotalNumberOfCoins;
	}
	
	//Run whenever a checkpoint is cleared or if the character hits a grave or a time to update the UI meter for # distance done
	public void UIUpdateDistance(){
		// Stays 0 when no player is chosen yet.
		int percentDone = 0;
		if(Globals.CurrentProfile.CurrentPlayer != null){
			// For example, an avatar at x=2500 with FinishLineX=10000 gives 25. At x=12000 it
			// gives 120, which Min caps at 100, and the int cast truncates toward zero.
			float temp = (100*Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x)/Globals.CurrentProfile.CurrentLevelPlaying.FinishLineX;
			//divide the current characters X position by finish line X value, then times by 100 to go to a percentage and only display max of 100
			percentDone = System.Math.Min(100, (int) temp);
		}else{

		}
		// Shows, for example, "<world text> -- 25% Complete".
		worldLevelLabel.text = Globals.CurrentProfile.CurrentLevelPlaying.WorldDescriptionText + " -- " + percentDone + "% Complete";

	}
	
	public void SetJumpAndActionButtonsActiveState(bool well_){
	}
	#endregion

	#region Game Loop
	/*
        * Checks initially when the game starts
        * is set to the Play State when the Select Character button is hit
        */
	public void MainGameLoop(){
		// The P key fakes a leftward 200-pixel swipe. It passes SwipeHandler's check only when the
		// threshold is below 200, and then toggles pause.
		if(Input.GetKeyDown(KeyCode.P)){
			SwipeHandler(null, new Vector2(-200.0f, 0));
		}
				
		// The level's UpdateHandler runs every frame in every state, including Pause.
		Globals.CurrentProfile.CurrentLevelPlaying.UpdateHandler();
		// Logs each change of play state once, then remembers it.
		if(lCurrentPlayState != CurrentPlayState){
			Globals.DebuggerLog("PlayState:" + lCurrentPlayState + ":" + CurrentPlayState );
			lCurrentPlayState = CurrentPlayState;
		}
		
		switch(CurrentPlayState){
		case GamePlayStates.Intro:
			// The camera is pinned to the save point while the characters portal in.
			goCam.transform.position = Globals.CurrentProfile.CurrentLevelPlaying.GetCameraPostionFromCharacterPosition(Globals.CurrentProfile.CurrentLevelPlaying.LastSavePoint);
			
			// Waits until Nick and Jane, plus Eman when found, finish portaling. Then it turns the
			// portals off, shows the picker buttons (the second flag only on levels below 1),
			// enables their colliders and waits for a pick.
			if(Globals.CurrentProfile.Nick.isFinishedPortaling){
				if(Globals.CurrentProfile.Eman.isFinishedPortaling || !Globals.CurrentProfile.EmanFound){	
					if(Globals.CurrentProfile.Jane.isFinishedPortaling){	
						Globals.CurrentProfile.Nick.isPortalActive = false;
						Globals.CurrentProfile.Jane.isPortalActive = false;
						Globals.CurrentProfile.Eman.isPortalActive = false;
						Globals.CurrentProfile.Nick.SetPickerButtonActive(true, Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber < 1);
						Globals.CurrentProfile.Jane.SetPickerButtonActive(true, Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber < 1);
						Globals.CurrentProfile.Eman.SetPickerButtonActive(Globals.CurrentProfile.EmanFound, Globals.CurrentProfile.EmanFound && Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber < 1);
						Debug.Log(Globals.CurrentProfile.EmanFound + " - " + Globals.CurrentProfile.StartingCharacterPicked);
						EnableCharacterPickColliders(true);
						CurrentPlayState = GamePlayStates.WaitingForPlayerToBePicked;
						// The counter rises once per intro and stops at 2.
						if(Globals.CurrentProfile.StartingCharacterPicked < 2){
							Globals.CurrentProfile.StartingCharacterPicked++;
						}else{
							
						}
					}
				}
			}
			break;
		case GamePlayStates.WaitingForPlayerToBePicked:
			// PickCharacterToPlay sets CurrentPlayer. Until then the three characters keep idling
			// each frame, and when one is picked the camera follows with a 2-second lerp.
			if(Globals.CurrentProfile.CurrentPlayer != null){
				cam.lerpTimer = 2.0f;
				cam.assigned = true;//As long as there is a player avatar, get it to stick to the cam for lerping while moving forward.
				CurrentPlayState = GamePlayStates.Starting;
			}else{
				Globals.CurrentProfile.Nick.PlayCharacterIdelAnimation();
				Globals.CurrentProfile.Jane.PlayCharacterIdelAnimation();
				Globals.CurrentProfile.Eman.PlayCharacterIdelAnimation();
			}
			break;
			
		case GamePlayStates.CheckPointStart:
			// Needs a current player, which StartGamePlayIntro keeps for checkpoint restarts.
			// Starting begins once the player stops phasing in.
			goCam.transform.position = Globals.CurrentProfile.CurrentLevelPlaying.GetCameraPostionFromCharacterPosition(Globals.CurrentProfile.CurrentLevelPlaying.LastSavePoint);
			if(Globals.CurrentProfile.CurrentPlayer.IsCharacterPhasingIn){
			}else{
				CurrentPlayState = GamePlayStates.Starting;	
				Globals.CurrentProfile.CurrentPlayer.PlayCheckpointStartAnimation();
			}
			break;
			
		case GamePlayStates.Starting:
			// The camera is adjusted each frame until the pick animation ends. Then play begins:
			// portals off, gState PLAY (which also resets the speed factor), normal speed, gravity
			// and buttons on.
			Globals.CurrentProfile.CurrentLevelPlaying.ResetCameraZoom();
			Globals.CurrentProfile.CurrentLevelPlaying.MoveCamera(goCam, true, false, true, 2.0f);
			
			if(Globals.CurrentProfile.CurrentPlayer.IsDonePlayingCharacterPickedAnimaiton){
				Globals.CurrentProfile.Nick.isPortalActive = false;
				Globals.CurrentProfile.Jane.isPortalActive = false;
				Globals.CurrentProfile.Eman.isPortalActive = false;
				CurrentPlayState = GamePlayStates.Playing;
				gState = Main.GameState.PLAY;
				Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed = GameLevel.Playing_SpeedNorm;
				Globals.CurrentProfile.CurrentLevelPlaying.StartGamePlay();
				Globals.CurrentProfile.CurrentPlayer.Avatar.rigidbody.useGravity = true;
				SetJumpAndActionButtonsActiveState( true );
			}
			break;
		case GamePlayStates.Playing:
			HandelPlayingUpdate();
			break;
		case GamePlayStates.Pause:
			// The swipe that resumes only starts the panel moving out. The earlier state and
			// normal time come back here once the panel reports OUT.
			if(pPanel.pauseStatus == PanelPause.PauseStatus.OUT){
				CurrentPlayState = LastGamePlayState;
				Time.timeScale = 1.0f;
			}
			break;
		case GamePlayStates.Resetting:
			// ResetLevel is polled each frame. 1 places the characters and restarts the intro
			// once. 0 finishes the reset, and any other value keeps waiting.
			switch (Globals.CurrentProfile.CurrentLevelPlaying.ResetLevel(goCam)) {
			case 0:
				//Move left and right trigger
				GameObject.Find("WorldTriggerLeft").GetComponent<WorldTriggerLeft>().Resetting = false;
				GameObject.Find("FogOfDeath").GetComponent<WorldTriggerFOD>().Resetting = false;
				
				
				// The gState setter sets PlayingSpeedFactor to 1, so the next two lines end with
				// the factor at 0.
				gState = Main.GameState.PLAY;
				Time.timeScale = 1.0f;
				Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor = 0.0f;
				//Change state to setbegin and back to playing from the Setbeginplay event
				SetBeginPlayState();
				Crutch = false;
				break;
			case 1:
				if(!Crutch){
					Globals.CurrentProfile.CurrentLevelPlaying.PlaceCharactersIntoTheLevel();
					Crutch = true;
					StartGamePlayIntro();
				}
				break;			
			default:
				break;
			}
			break;
		case GamePlayStates.CrossedFinishLine:
			// PlayEndOfLevel is polled each frame. 1 runs the ending animation and saves, 0 plays
			// the celebration, -1 slides the winner panel in, -3 finishes the level, and any other
			// value refreshes the distance bar.
			switch (Globals.CurrentProfile.CurrentLevelPlaying.PlayEndOfLevel(goCam, CurrentPlayState)) {
			case 1:
				if(Globals.CurrentProfile.CurrentLevelPlaying.MarkEntireLevelHasBeenCleared()){
				}
				Globals.CurrentProfile.CurrentPlayer.PlayEndingAnimation();
				UIUpdateDistance();
				Globals.CurrentProfile.BeatCurrentLevel = true;
				UIUpdateCoinCount();
				SetJumpAndActionButtonsActiveState( false );
				Globals.CurrentProfile.SaveToDisk();
				break;
			case 0:
				Globals.CurrentProfile.CurrentPlayer.PlayCelebrationAnimation();
				break;
			case -1:
				UIUpdateCoinCount();
				StartCoroutine(wPanel.MoveWinnerIn(1));
				break;
			case -3:
				// The score buttons' click cases act only in LevelIsFinished, so this switch is
				// what lets them work.
				CurrentPlayState = GamePlayStates.LevelIsFinished;
				//here is where the highlighting happens
				wPanel.ShowScoreButtons(true, true, Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber >= 0, true);
				break;
			default:
				UIUpdateDistance();
				break;
			}
			Time.timeScale = 1.0f;
			break;
			
		// Both states idle. LevelIsFinished is left only through the score buttons.
		case GamePlayStates.DestroyingCurrentLevel:
			break;
		case GamePlayStates.LevelIsFinished:
			break;

		case GamePlayStates.Died:
			// RetryTheLevel switches to Resetting, so this branch runs for a single frame.
			RetryTheLevel(Globals.CurrentProfile.CurrentLevelPlaying.LastCheckPointIndexCleared);
			break;
		default:
			break;
		}		
	}
	
    protected void Update()
    {
		// Escape quits the application at once from any state.
		if ( Input.GetKeyDown( KeyCode.Escape ) ) { Application.Quit(); }
        _timeAtCurrentFrame = Time.realtimeSinceStartup;
        deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
        _timeAtLastFrame = _timeAtCurrentFrame;
		
		// Runs after the clock update so that deltaTime is current for this frame.
		MainGameLoop();
	}
	
	public void LookForKeyStrokes(){
		// Only called from HandelPlayingUpdate, so LeftShift goes straight to the level's action
		// button without PressActionHandler's state check. RightShift goes through the jump
		// handler.
		if(Input.GetKeyDown(KeyCode.LeftShift)){
			Globals.CurrentProfile.CurrentLevelPlaying.ExecuteActionButton(true);
		}else if(Input.GetKeyUp(KeyCode.LeftShift)){
			Globals.CurrentProfile.CurrentLevelPlaying.ExecuteActionButton(false);
		}
		if(Input.GetKeyDown(KeyCode.RightShift)){
			PressJumpHandler(null, true);
		}
		if(Input.GetKeyUp(KeyCode.RightShift)){
			PressJumpHandler(null, false);
		}
	}
	
	/// <summary>
	/// Each Playing frame stores the avatar's position in UI-camera space (world to main-camera
	/// viewport to UI world point) for SpawnText. It then mirrors gState and runs the branch for
	/// the current gState.
	/// </summary>
	protected void HandelPlayingUpdate(){
		//Convert World Coord to Screen Coord = 
		Globals.lScreenCoords = mUICam.ViewportToWorldPoint(mMainCam.WorldToViewportPoint(Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position));
		
        // An instance copy of the static gState, refreshed each Playing frame.
        gameState = gState;
		// Integer maths: x=1855.7 gives (1855-850)/10 = 100, and x=840 gives -10/10 = -1.
		Globals.CurrentProfile.CurrentLevelPlaying.CurrentRunDistance = ((int)Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x - 850)/10;
		LookForKeyStrokes();
        switch ( gState )
        {
        // All these states share the level's MoveCharacter. 0 refreshes the distance bar and -1
        // sends the play state to Died.
        case Main.GameState.PLAY:
        case Main.GameState.SLOW:
        case Main.GameState.STUCK:
        case Main.GameState.SHOOTOUT:
        case Main.GameState.ICEHIT:
        case Main.GameState.VINEFLIP:
        case Main.GameState.GRABBED:
        case Main.GameState.TRIPPED:
        case Main.GameState.GATORBITE:
        case Main.GameState.VINESWING:
        case Main.GameState.AVALANCHED:
        case Main.GameState.PLANTED:
				switch (Globals.CurrentProfile.CurrentLevelPlaying.MoveCharacter(goCam, CurrentPlayState)) {
				case 0:
					UIUpdateDistance();
					break;
				case -1:
					CurrentPlayState = GamePlayStates.Died;
					break;
				default:
					break;
				}
				// After the finish line the speed is forced to 6 on every frame it differs.
				if(Globals.CurrentProfile.CurrentPlayer.CrossedFinishLine && Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed != 6.0f){
					Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed = 6.0f;
				}
				
				Time.timeScale = 1.0f;
				SetAction();
				break;

            // The intro snow state does no per-frame work here.
            case Main.GameState.INTROSNOW:
				break;
            
            // Little tweak for the avalanche
            case Main.GameState.DRIFTED:
				// This state and the ones below skip MoveCharacter. They advance
				// Globals.cameraPosX by speed*Time.deltaTime*38; for example, speed 5 at 0.02 s
				// per frame moves 3.8 per frame.
				Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed = GameLevel.Playing_SpeedDrift;
                Time.timeScale = 1.0f;

                // Move camera right
                Globals.cameraPosX = Globals.cameraPosX + ( Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed * Time.deltaTime * 38.0f );
               
                SetAction();
				break;
            
            // Another little speed tweak for tripped run state
            case Main.GameState.TRIPPEDRUN:
				Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed = GameLevel.Playing_SpeedNorm;
                Time.timeScale = 1.0f;
            
                // Move camera right
                Globals.cameraPosX = Globals.cameraPosX + ( Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed * Time.deltaTime * 38.0f );

                SetAction();
				break;
            
            // Custom Slow speed for vine drop state
            case Main.GameState.VINEDROP:
				// A drop off a vine uses the slow level speed.
				Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed = GameLevel.Playing_SpeedSlow;
                Time.timeScale = 1.0f;

                // Move camera right
                Globals.cameraPosX = Globals.cameraPosX + ( Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed * Time.deltaTime * 38.0f );
                
                SetAction();
            	break;
                
            // Even Faster for vine jump forward
            case Main.GameState.VINEJUMP:
				// The speed factor applies twice, to the speed and again to the camera step. A
				// factor of 0.5 gives a quarter of the step that a factor of 1 gives.
				Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed = GameLevel.Playing_SpeedVineJump * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor;
                Time.timeScale = 1.0f;

                // Move camera right
                Globals.cameraPosX = Globals.cameraPosX + ( Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed * Time.deltaTime * 38.0f * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor);
               
                SetAction();
				break;
                
            // Die the vine way
            case Main.GameState.VINEDEATH:
				// After the death animation, gState becomes DEATH, so the next frame runs the
				// DEATH branch.
				Time.timeScale = 1.0f;
                Globals.CurrentProfile.CurrentPlayer.ExecuteDeath();
                gState = Main.GameState.DEATH;
				break;
                
            // Super Fast for Flip
            case Main.GameState.FLIPPED:
				Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed = GameLevel.Playing_SpeedNorm;
                Time.timeScale = 1.0f;

                // Move camera right
                Globals.cameraPosX = Globals.cameraPosX + ( Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed * Time.deltaTime * 38.0f );
               
                SetAction();
                break;
            
            // Hit our wall knocking us back
            case Main.GameState.HITWALL:
				// Stops the speed but neither moves the camera nor touches timeScale.
				Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed = GameLevel.Playing_SpeedStop;
                SetAction();
                break;

            // Jumping from a vine
            case Main.GameState.VINED:
                break;
                
            // Pausing and not pausing
            case Main.GameState.PAUSE:
				// Stops time entirely. This gState is separate from the Pause play state
				// SwipeHandler uses.
				Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed = GameLevel.Playing_SpeedStop;
                Time.timeScale = 0.0f;
                break;
                
            // MEGABOT SMOKE CLOUD
            case Main.GameState.MEGABOT:
				// The camera step uses the stop speed set on the line above.
				Time.timeScale = 1.0f;
                Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed = GameLevel.Playing_SpeedStop;
                Globals.cameraPosX = Globals.cameraPosX + ( Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed * Time.deltaTime * 38.0f );
                SetAction();
                break;
            
            // MEGABOT ATTACK
            case Main.GameState.MEGATTACK:
				Time.timeScale = 1.0f;
                Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed = GameLevel.Playing_SpeedStop;
                Globals.cameraPosX = Globals.cameraPosX + ( Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed * Time.deltaTime * 38.0f );
                SetAction();
                break;
                
            // Fire Hit is a small delay of the running anim
            case Main.GameState.FIREHIT:
                
                // Set state and time
                if ( !fireHit )
                {
                    // The fireHit latch makes the hit handler and timestamp run only on the first
                    // FIREHIT frame.
                    Globals.CurrentProfile.CurrentPlayer.Handle_PlayerHitByFireBall();
                    fireHit = true;
                    fireTime = Time.time;
                }
                
                // Entered at Time.time 10.0, DEATH follows on the first frame at or after 11.25.
                // The latch is cleared so the next fire hit starts fresh.
                if ( Time.time - fireTime >= fireTimer )
                {
                    fireHit = false;
                    gState = Main.GameState.DEATH;
                }
                
                Globals.cameraPosX = Globals.cameraPosX + ( Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed * Time.deltaTime * 38.0f );
                // The camera stops following the player during the fire delay.
                cam.assigned = false;
                SetAction();
            	break;

            // Lava: a delay of lavaTimer before the death, as for the fire hit
            case Main.GameState.LAVA:
                // Same latch as the fire hit: entered at 20.0, gState becomes DEATH from 21.5.
                if ( !lavaHit )
                {
                    lavaHit = true;
                    lavaTime = Time.time;
                }
                if ( Time.time - lavaTime >= lavaTimer )
                {
                    lavaHit = false;
                    gState = Main.GameState.DEATH;
                }
                break;

            case Main.GameState.DEATH:
			#region Restart The level
				// gState stays DEATH until the reset's case 0 sets PLAY. The Died play state makes
				// the next MainGameLoop frame call RetryTheLevel.
				Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor = 1.0f;
				Globals.CurrentProfile.CurrentPlayer.ExecuteDeath();
				CurrentPlayState = GamePlayStates.Died;
			
				Globals.DebuggerLog("GameState DEATH - RESTART");
				Globals.DebuggerLog("Should be fading out.");
			#endregion
                break;
            
        }
    }

	#endregion
	#region Actions:
    protected void Stopping()
    {
        // stopTime1 is stamped on the first call only. Nothing in this method clears stopTimer.
        if ( !stopTimer )
        {
            stopTime1 = Time.time;
            stopTimer = true;
        }

		// Slows by 3.6 per second; from speed 6 it reaches zero after about 1.67 s. A value below
		// zero is clamped to Playing_SpeedStop.
		Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed -= 3.6f * Time.deltaTime;
        if ( Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed < 0.0f )
        {
            Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed = GameLevel.Playing_SpeedStop;
        }
                
        // The camera is released only at exactly 0.
        if ( Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed == 0.0f )
        {
            cam.assigned = false;
        }
    }

	protected void Shoot()
	{
		// The pitch is reset to 1 because other calls set random pitches on this source. The log
		// reads gunTrans, which needs a current player.
		MenuPlay.SFX_Sounds_Pitched1.pitch = 1.0f;
		MenuPlay.SFX_Sounds_Pitched1.PlayOneShot( aGunShot );
		
		Globals.DebuggerLog("Gun Offset = " + gunOffset);
		Globals.DebuggerLog("Gun Trans = " + gunTrans.position);
	}
	
	#endregion

    // Update and set our background
    private void Background()
    {

    }
	
	#region Object Management
    
    // Get our game objects we'll be dealing with
    protected void WrapCamera()
    {
        // Wraps goCam in a Cam that moves on X and is assigned from the start, then adds it to
        // goList, which must already exist.
        Globals.DebuggerLog("Get Objects");
		cam = new Cam();
        cam.InitObject( goCam );
		cam.MoveXFlag( true );
		cam.assigned = true;
		goList.Add( cam );
    }

    // Enumerator to disengage enemy
    private IEnumerator DisengageEnemy( GameObject other, float timer )
    {
        // WaitForSeconds counts scaled time, so this wait stalls while Time.timeScale is 0.
        yield return new WaitForSeconds( timer );
		Globals.CurrentProfile.CurrentLevelPlaying.ExecuteDisengageEnemy(other);
    }

	#endregion
	
	#region Collisions and Collisions
    // Global trigger collision stuff
    protected void TriggerStay( Collider other, GameObject _go )
    {
        // SwingVine stays are received but do nothing.
        switch ( other.tag )
        {
        	case "SwingVine":
                break;
        }
    }

    // Global trigger collision stuff


	protected void TriggerExit( Collider _collider, GameObject _go )
	{
		// Unlike TriggerEnter, this runs in every play state. The GrabVine decrement pairs with
		// the increment there.
		switch ( _collider.tag )  
		{
			case "GrabVine":
				Globals.CurrentProfile.CurrentPlayer.EngagedGrabVines--;
				break;
				
			case "Tombstone":
			case "Tree":
			case "MiniBot":
			case "Fence":
			case "CarniPlant":
			case "ZombieArms":
				// These obstacle tags always disengage on exit. Wall1 disengages only when it is
				// the enemy currently being fought.
				Globals.CurrentProfile.CurrentLevelPlaying.ExecuteDisengageEnemy(_collider.gameObject);
				break;
			
			case "Wall1":
				if(_collider.gameObject == Globals.CurrentProfile.CurrentPlayer.CurrentEnemyFighting){
					Globals.CurrentProfile.CurrentLevelPlaying.ExecuteDisengageEnemy(_collider.gameObject);
				}
				break;
		}
	}
	
    protected void IceTriggerEnter( Collider collider )
    {
        // The player enters ICEHIT only when not dead and not already iced, so overlapping ice
        // cannot restart the state or revive a dead player.
        if ( collider.tag == "Player" && gState != Main.GameState.DEATH && gState != Main.GameState.ICEHIT )
        {
			Globals.DebuggerLog ("Main.gState = Main.GameState.ICED" );
            gState = Main.GameState.ICEHIT;
        }
    }

    // Bullet collisions
    protected void BulletTriggerEnter(Collider collider)
    {
        // Bullet hits are ignored while gState is PAUSE, DEATH or LOAD.
        if ( gState != Main.GameState.PAUSE && gState != Main.GameState.DEATH && gState != Main.GameState.LOAD)
        {
            switch ( collider.tag )
            {
				case "Cluster":
					break;
				
				case "Fence":
					// The pitch is randomised within 1.25 to 1.3 for each fence smash.
					MenuPlay.SFX_Sounds_Pitched2.audio.pitch = UnityEngine.Random.Range( 1.25f, 1.3f );
					MenuPlay.SFX_Sounds_Pitched2.audio.PlayOneShot( aWoodSmash );
					collider.enabled = false;
					Globals.CurrentProfile.CurrentLevelPlaying.ObjectDistroyed++;
					// A fence at (1000, 50, 0) gives bashPos (1075, 60, 0). The fence is then
					// moved to the origin, with its collider off during the move and back on
					// after.
					bashPos = collider.transform.position;
					bashPos += smashOff;
					collider.transform.position = new Vector3( 0.0f, 0.0f, 0.0f );
					collider.enabled = true;
					// A smashed obstacle frees a player stuck on it.
					if ( gState == Main.GameState.STUCK )
					{
						gState = Main.GameState.PLAY;
					}
					break;
				
                case "MiniBot":
                    // The minibot's collider stays disabled, and bashPos starts from the player
                    // rather than from the bot.
                    collider.animation.Play( "RunnerRangebotDeath" );
                    collider.enabled = false;
                    MenuPlay.SFX_Sounds_Pitched1.pitch = UnityEngine.Random.Range( 1.5f, 1.8f );
                    MenuPlay.SFX_Sounds_Pitched1.PlayOneShot( aMiniDeath );
					Globals.CurrentProfile.CurrentLevelPlaying.ObjectDistroyed++;
                    bashPos = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position;
                    bashPos += smashOff;
                    if ( gState == Main.GameState.STUCK )
                    {
                        gState = Main.GameState.PLAY;
                    }
                    break;
                
                case "Tree":
                    // Trees use a lower 0.7 to 0.75 pitch on the same sound, and bashPos starts
                    // from the player.
                    MenuPlay.SFX_Sounds_Pitched2.audio.pitch = UnityEngine.Random.Range( 0.7f, 0.75f );
                    MenuPlay.SFX_Sounds_Pitched2.audio.PlayOneShot( aWoodSmash );
                    collider.enabled = false;
					Globals.CurrentProfile.CurrentLevelPlaying.ObjectDistroyed++;
                    bashPos = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position;
                    bashPos += smashOff;
                    collider.transform.position = new Vector3( 0.0f, 0.0f, 0.0f );
                    collider.enabled = true;
                    if ( gState == Main.GameState.STUCK )
                    {
                        gState = Main.GameState.PLAY;
                    }
                    break;
                
            }
        }
    }
	
	protected void ArmTriggerEnter(Collider collider, int armNum){
		// Only stores the arm number; TriggerEnter handles the arm tag itself.
		curArm=armNum;
	}
	
	private void CollisionExit(Collision _collision){
		// Gator exits are received but do nothing.
		switch ( _collision.gameObject.tag )
        {
        case "GatorLG":
        case "GatorMED":
        case "GatorSM":
            break;
        }
	}
	
	private void CollisionEnter( Collision _collision )
    {
		// Ground is handled here through real collisions; TriggerEnter ignores it. The player
		// needs to be set.
		switch ( _collision.gameObject.tag )
        {
        case "Ground":
		case "GroundEnd":
			if(Globals.CurrentProfile.CurrentPlayer != null){
				Globals.CurrentProfile.CurrentPlayer.ExecuteGroundHit(_collision);
			}
            break;

        case "Goal":
			// The guard makes the jingle and state change happen once, however many contacts
			// follow.
			if(CurrentPlayState != GamePlayStates.CrossedFinishLine){
				MenuPlay.SFX_Music.Stop();
				MenuPlay.SFX_Music.PlayOneShot(Resources.Load("_Sounds/_Track_Winner") as AudioClip);
				Globals.CurrentProfile.CurrentPlayer.CrossedFinishLine = true;
				CurrentPlayState = GamePlayStates.CrossedFinishLine;
			}
                break;
        case "GatorLG":
        case "GatorMED":
			// Only large and medium gators react through collisions; small ones react through
			// TriggerEnter.
			Globals.CurrentProfile.CurrentPlayer.ExecuteGatorHit(_collision.collider);
            break;
        }
    }	

    // Global trigger collision stuff
    protected void TriggerEnter( Collider _collider, GameObject _go )
    {
		// Every trigger is ignored outside Playing and CrossedFinishLine.
		if(CurrentPlayState == GamePlayStates.Playing || CurrentPlayState == GamePlayStates.CrossedFinishLine){
			int coinValue = 0;
			switch ( _collider.tag )
			{
				
				case "IceBall":
					// Ice balls hurt only while tumbling, unless the player is immune to yeti
					// obstacles.
					if(!Globals.CurrentProfile.CurrentPlayer.IsImmuneToObstacle("yeti")){
						if(_collider.gameObject.GetComponent<Enemy_IceBall>().tumbling){
							Globals.CurrentProfile.CurrentLevelPlaying.ExecuteEngageEnemy(_collider.gameObject);
						}
					}
					break;
					
				case "PreFinish":
					Globals.CurrentProfile.CurrentPlayer.ExecuteWalk();
					break;
					
				case "MechFinish":
					Globals.DebuggerLog("MECH FINISH HELLOOOooooooo.......");
					break;
				
				case "Avalanche":
					// Engages the object SnowDrift returns rather than the avalanche collider
					// itself.
					if(!Globals.CurrentProfile.CurrentPlayer.IsImmuneToObstacle("yeti")){
						Globals.CurrentProfile.CurrentLevelPlaying.ExecuteEngageEnemy(_collider.GetComponent<Enemy_IceAvalanche>().SnowDrift() );
					}
					break;
				
				case "Fireball":
					if(!Globals.CurrentProfile.CurrentPlayer.IsImmuneToObstacle("HAZMAT")){
						// A rolling player is hit only by fireballs at most 50 above the avatar.
						// With the avatar at y 100, a fireball at y 140 hits and one at y 160
						// misses.
						if(!Globals.CurrentProfile.CurrentPlayer.Rolling || _collider.transform.position.y - Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y <= 50.0f){
							Globals.CurrentProfile.CurrentLevelPlaying.ExecuteEngageEnemy(_collider.gameObject);
						}
					}
					break;
					
				case "GrabVine":
					// Counts overlapping grab vines; TriggerExit decrements it.
					Globals.CurrentProfile.CurrentPlayer.EngagedGrabVines++;
					break;
				
				case "Checkpoint":
					//Turn on check point here
					Globals.CurrentProfile.CurrentLevelPlaying.LastCheckPointIndexCleared = _collider.transform.GetComponent<BaseObjectScript>().CollectableIndex;
					Vector3 lLastSavePoint = _collider.transform.position;
					lLastSavePoint.z += 1.7f;
					lLastSavePoint.x += 75.0f;
					Globals.CurrentProfile.CurrentLevelPlaying.LastSavePoint = lLastSavePoint;
					break;
				
				case "JungleGoal":
					// HandelPlayingUpdate has no branch for JUNGLEFINISH, so none of its per-state
					// work runs while it is set.
					gState = Main.GameState.JUNGLEFINISH;
					break;
					
				case "Lava":
					// Starts the lava delay handled in HandelPlayingUpdate.
					gState = Main.GameState.LAVA;
					break;
				
				case "GatorLG":
				case "GatorMED":
				case "GatorSM":
					Globals.CurrentProfile.CurrentPlayer.ExecuteGatorHit(_collider);
					break;
				
				case "InAppTrigger":
					// The power-up is chosen by object name, and its sound is loaded from _Sounds/
					// plus that name, so the clip must share the object's name exactly.
					string lInAppObjectName = _collider.gameObject.name;
					PowerUpFX lPowerUp = _collider.GetComponent<PowerUpFX>();
					switch (lInAppObjectName) {
						case "_PowerUp_Flag":
							// An equipped flag doubles coin values and crate money elsewhere in
							// this class.
							if(Globals.CurrentProfile.CurrentPlayer.CanCharacterEquipFlag){
								Globals.CurrentProfile.CurrentPlayer.FlagIsEquipped = true;
								lPowerUp.GetPowerUp();
								MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Resources.Load( "_Sounds/" + lInAppObjectName ) as AudioClip);
							}
							break;
						case "_PowerUp_Wings":
							if(Globals.CurrentProfile.CurrentPlayer.CanCharacterEquipWings){
								Globals.CurrentProfile.CurrentPlayer.WingsAreEquipped = true;
								lPowerUp.GetPowerUp();
								MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Resources.Load( "_Sounds/" + lInAppObjectName ) as AudioClip);
							}
							break;
						case "_PowerUp_Goggles":
							if(Globals.CurrentProfile.CurrentPlayer.CanCharacterEquipGoggles){
								Globals.CurrentProfile.CurrentPlayer.GogglesAreEquipped = true;
								lPowerUp.GetPowerUp();
								// Equipping goggles also resets the camera zoom.
								Globals.CurrentProfile.CurrentLevelPlaying.ResetCameraZoom();
								MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Resources.Load( "_Sounds/" + lInAppObjectName ) as AudioClip);
							}
							break;
						case "_PowerUp_MoneyBag":
							// The collider is disabled before the coin shower so the trigger
							// cannot fire again.
							_collider.enabled = false;
							lPowerUp.StartCoroutine(lPowerUp.ShowerOfCoins(_collider.gameObject, coinSound, 1, 0, 50));
							// Level 0 marks the bonus item as received.
							if(Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber == 0){
								Globals.CurrentProfile.CurrentLevelPlaying.BonusClearingItemReceived = true;
							}
							MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Resources.Load( "_Sounds/" + lInAppObjectName ) as AudioClip);
							break;
						case "_PowerUp_Safe":
							_collider.enabled = false;
							lPowerUp.StartCoroutine(lPowerUp.ShowerOfCoins(_collider.gameObject, coinSound, 5, -20, 95));
							MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Resources.Load( "_Sounds/" + lInAppObjectName ) as AudioClip);
							break;

						default:
							break;
					}
					break;
				
				case "Lazer":
					break;

				case "Bullet":
					break;
					
				case "EnemyGrave":
					Globals.DebuggerLog("ENEMY GRAVE");
					// With a grave at y 100, a player at y 75 is engaged and one at y 65 is not.
					// Zombie immunity skips it.
					if(Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y >= _collider.transform.position.y - 30  && !Globals.CurrentProfile.CurrentPlayer.IsImmuneToObstacle("zombie")){
						Globals.CurrentProfile.CurrentLevelPlaying.ExecuteEngageEnemy(_collider.gameObject);
						Globals.DebuggerLog("ENEMY GRAVE activated");
					}
					break;
					
				case "IceCluster":
					// Engages only while the player is still left of the cluster.
					if(Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x < _collider.transform.position.x){
						Globals.CurrentProfile.CurrentLevelPlaying.ExecuteEngageEnemy(_collider.gameObject);
					}
					break;
					
				case "Tree":
				case "Tombstone":
				case "MiniBot":
				case "Fence":
				case "ZombieArms":
					if(Globals.CurrentProfile.CurrentLevelPlaying.ExecuteEngageEnemy(_collider.gameObject)){
					}
					break;
					
				case "GatorMouth":
					//Play bite sound::
					if(gState!=Main.GameState.GATORBITE){
						MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Resources.Load( "_Sounds/_Lava_Gator_Bite" ) as AudioClip);
						Globals.CurrentProfile.CurrentLevelPlaying.ExecuteEngageEnemy(_collider.gameObject);
					}
					break;
					
				case "Wall1":
					Globals.CurrentProfile.CurrentLevelPlaying.ExecuteEngageEnemy(_collider.gameObject);
					break;
				case "CarniVine":
					// Players immune to chicken obstacles pass carnivorous vines.
					if(!Globals.CurrentProfile.CurrentPlayer.IsImmuneToObstacle("chicken")){
						Globals.CurrentProfile.CurrentLevelPlaying.ExecuteEngageEnemy(_collider.gameObject);
					}
					break;
				case "CarniPlant":
					if(Globals.CurrentProfile.CurrentLevelPlaying.ExecuteEngageEnemy(_collider.gameObject)){
					}
					break;
					
				case "StarLarge":
				case "StarSmall":
				case "GearLarge":
				case "GearSmall":
				case "RubyLarge":
				case "RubySmall":
				case "CrystalLarge":
				case "CrystalSmall":
				case "FireflySmall":
				case "FireflyLarge":
					// The coin value doubles with the flag. When MarkCoinAsCollected returns
					// false, the method returns with no visual or UI change.
					coinValue = (_collider.transform.GetComponent<BaseObjectScript>().CoinValue) * ((Globals.CurrentProfile.CurrentPlayer.FlagIsEquipped)?2:1);
					if(!Globals.CurrentProfile.CurrentLevelPlaying.MarkCoinAsCollected(_collider.transform.GetComponent<BaseObjectScript>().CollectableIndex, coinValue)){
						return;
					}
					_collider.transform.GetComponent<BaseObjectScript>().hit = true;
					// The solid child is hidden and the outline shown to mark the pickup as taken.
					_collider.gameObject.transform.Find("_Solid").gameObject.SetActive(false);
					_collider.gameObject.transform.Find("_Outline").gameObject.SetActive(true);
					_collider.gameObject.GetComponent<CollectibleBaseScript>().Collect();
					UIUpdateCoinCount();
	                uiCollectibles.UpdateCount();
					Globals.CurrentProfile.CurrentLevelPlaying.DoesPlayerGetTheSafe();
					// The popup number is capped at 25: a value of 20 doubled to 40 still shows
					// the pool prefab named 25.
					SpawnText(System.Math.Min(coinValue, 25));
					break;
					
				case "ChickenSmall":
				case "ChickenLarge":
					// Same rules as the other coins, but the pickup goes through
					// Collectible_Chicken with no solid and outline swap.
					coinValue = (_collider.transform.GetComponent<BaseObjectScript>().CoinValue) * ((Globals.CurrentProfile.CurrentPlayer.FlagIsEquipped)?2:1);
					if(!Globals.CurrentProfile.CurrentLevelPlaying.MarkCoinAsCollected(_collider.transform.GetComponent<BaseObjectScript>().CollectableIndex, coinValue)){
						return;
					}
					_collider.transform.GetComponent<Collectible_Chicken>().Collect();
					UIUpdateCoinCount();
	                uiCollectibles.UpdateCount();
					Globals.CurrentProfile.CurrentLevelPlaying.DoesPlayerGetTheSafe();
					SpawnText(System.Math.Min(coinValue, 25));
					break;
					
				case "Crate":
					// Only a crate newly marked as collected is opened. Its child named after the
					// level's prefab prefix is hidden, so crate prefabs need a child with that
					// name.
					if(Globals.CurrentProfile.CurrentLevelPlaying.MarkCrateAsCollected(_collider.transform.GetComponent<BaseObjectScript>().CollectableIndex)){
						_collider.gameObject.transform.Find(Globals.CurrentProfile.CurrentLevelPlaying.PrefabNamePrefix).gameObject.SetActive(false);
						_collider.gameObject.transform.Find("Outline").gameObject.SetActive(true);
						_collider.enabled = false;
						_collider.transform.GetComponent<BaseObjectScript>().hit = true;
						RollForCrate();
						uiCrates.UpdateCount();
						Globals.CurrentProfile.CurrentLevelPlaying.DoesPlayerGetTheSafe();
					}else{
						//already broken
					}
					break;
					
				case "MegaBot":
					break;
					
				case "SwingVine":
					if(!_collider.gameObject.GetComponent<Enemy_SwingVineHelper>().swingVine.hasBeenGrabbedAlready && Globals.CurrentProfile.CurrentPlayer.IsActionButtonHeld &&  Globals.CurrentProfile.CurrentPlayer.lastVineEngaged != _collider.gameObject.GetComponent<Enemy_SwingVineHelper>().vineParent.name){
						Globals.CurrentProfile.CurrentPlayer.lastVineEngaged = _collider.gameObject.GetComponent<Enemy_SwingVineHelper>().vineParent.name; 
						Globals.CurrentProfile.CurrentLevelPlaying.EngageSwingVine(_collider, _collider.gameObject.GetComponent<Enemy_SwingVineHelper>().vineParent );
					}
					break;
					
				case "TriggerFeet":
					break;
				
				case "Ground"://Will do nothing, the ground is tested for in collision not trigger....
					break;
			
				default:
					break;
			}
		}else{
		}
    }
	
	#region Crate functions
	
	private void RollForCrate(){
		// GetCrateContents fills itemIndex by ref. A null object means money, and otherwise a junk
		// item whose coin value comes from the catalog.
		int itemIndex = 0;
		GameObject obj = Globals.CurrentProfile.CurrentLevelPlaying.GetCrateContents(ref itemIndex);
		if(obj == null){
			//Score is 15 for a gift box of money
			MenuPlay.SFX_Sounds_NoPitch.audio.pitch=1f;
			MenuPlay.SFX_Sounds_NoPitch.audio.PlayOneShot( aCoin );
			MenuPlay.SFX_Sounds_NoPitch5.Stop();
			MenuPlay.SFX_Sounds_NoPitch5.clip = sfxCrate;
			MenuPlay.SFX_Sounds_NoPitch5.Play();
			// With the flag the crate gives 30 coins, and 15 without it.
			int coinAmount = (Globals.CurrentProfile.CurrentPlayer.FlagIsEquipped)?30:15;
			Globals.CurrentProfile.TotalNumberOfCoins += coinAmount;
			Globals.CurrentProfile.CurrentLevelPlaying.CurrentCoinValueCollectedThisRun += coinAmount;
			UIUpdateCoinCount();
			SpawnText(coinAmount);
		}else{
			MenuPlay.SFX_Sounds_NoPitch.audio.pitch=1f;
			MenuPlay.SFX_Sounds_NoPitch.audio.PlayOneShot( aCoin );
			int crateValue = Globals.CurrentItemCatalog.GetJunkMoneyValueFromIndex(itemIndex);
			SpawnText(crateValue);
			Globals.CurrentProfile.TotalNumberOfCoins += crateValue;
			Globals.CurrentProfile.CurrentLevelPlaying.CurrentCoinValueCollectedThisRun += crateValue;
			UIUpdateCoinCount();
			//Add starburst prefab for the effect
			GameObject cPrefab = (GameObject) Instantiate(Resources.Load("_WorldPrefabs/_Shared/Starburst"));
			cPrefab.GetComponent<CrateJunk>().SetCrateJunk((GameObject)Instantiate(obj));
		}
	}
	#endregion
	
    #endregion
    
	/*
	 * SwipeHandler
	 * This handles the swipes that can occur on the game, it can pause or load the menu
	*/
	private void OnClear(){}
	#region Level Swipe and Selection methods
	private void SwipeHandler(GameObject go, Vector2 delta){
		// Swipes shorter than the threshold are ignored, as are swipes after the finish line,
		// while a cutscene is in, or while the winner panel is not fully out.
		float threshold = iScreens.threshold;
		//If you're not swiping past a certain point(The thershold) dont allow it to happen
		if(Mathf.Abs(delta.x) < threshold || CurrentPlayState == GamePlayStates.CrossedFinishLine || cPanel.panelStatus == PanelCutscene.PanelStatus.IN || wPanel.winnerStatus != PanelWinner.WinnerStatus.OUT){
			return;
		}
		int magnitude = 0;
		
		// magnitude carries only the direction to the panel coroutines. With threshold 100,
		// dx=-200 gives -1. A dx exactly equal to ±threshold passes the first check but returns
		// here.
		if(delta.x > threshold){
			magnitude = 1;
		}else if(delta.x < -1 * threshold ){
			magnitude = -1;
		}else{
			return;
		}
		
		// Pausing remembers and pauses the effect sources that were playing, while both fog sounds
		// are paused whatever their state.
		if(pPanel.pauseStatus == PanelPause.PauseStatus.OUT ){
			//Pause it
			pausedNoPitch3 = MenuPlay.SFX_Sounds_NoPitch3.isPlaying;
			if(pausedNoPitch3){
				MenuPlay.SFX_Sounds_NoPitch3.Pause();	
			}
			pausedNoPitch2 = MenuPlay.SFX_Sounds_NoPitch2.isPlaying;
			if(pausedNoPitch2){
				MenuPlay.SFX_Sounds_NoPitch2.Pause();	
			}
			fodSoundFar.Pause();
			fodSoundNear.Pause();

            StartCoroutine(pPanel.MovePauseIn(magnitude));

			if(Globals.CurrentProfile.CurrentPlayer != null){
				Globals.CurrentProfile.CurrentPlayer.IsJumping = false;
				// The jump is released so the player does not stay mid-jump through the pause.
				PressJumpHandler(null, false);
			}
			LastGamePlayState = CurrentPlayState;
			CurrentPlayState = GamePlayStates.Pause;
			// Clears every character's cached button presses so nothing fires on resume.
			Globals.CurrentProfile.Nick.ActionButtonCached = Globals.CurrentProfile.Nick.JumpButtonCached = false;
			Globals.CurrentProfile.Jane.ActionButtonCached = Globals.CurrentProfile.Jane.JumpButtonCached = false;
			Globals.CurrentProfile.Eman.ActionButtonCached = Globals.CurrentProfile.Eman.JumpButtonCached = false;
			Time.timeScale = 0.0f;
			
			
			// Restart shows only when paused from Playing on a level above -1. Map shows only on
			// levels above 0.
			btnPauseRestart.SetActive(LastGamePlayState == GamePlayStates.Playing && Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber > -1);
			btnPauseMap.SetActive(Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber > 0);
			return;
		}
		
		// Resuming replays only the sources the pause stopped and restarts both fog sounds. The
		// play state and timeScale come back later, in MainGameLoop, once the panel is out; any
		// other panel status ignores the swipe.
		if(pPanel.pauseStatus == PanelPause.PauseStatus.IN){
			if(pausedNoPitch3){
				MenuPlay.SFX_Sounds_NoPitch3.Play();	
			}
			if(pausedNoPitch2){
				MenuPlay.SFX_Sounds_NoPitch2.Play();	
			}
			fodSoundFar.Play();
			fodSoundNear.Play();
			//Play it
			StartCoroutine(pPanel.MovePauseOut(magnitude));
			return;
		}
	}
	
	public void EnableCharacterPickColliders(bool _well){
		// Eman's picker collider is enabled only when Eman has been found.
		btnSelectNick.collider.enabled = _well;
		btnSelectJane.collider.enabled = _well;
		btnSelectEman.collider.enabled = _well && Globals.CurrentProfile.EmanFound;
	}
	
	#endregion
	#region Environmental and World Object Events
	public void SetEnvironment(){
		// For prefix Ice, the path is _WorldPrefabs/_Ice/_Ice, and the loaded environment is named
		// _IceEnvironment(Clone), since instantiation appends (Clone).
		string newWorld = Globals.CurrentProfile.CurrentLevelPlaying.PrefabNamePrefix;
		string pathDir = "_WorldPrefabs/_" + newWorld + "/_" + newWorld;
		
		// The level's environment reference is cleared during the swap and set again at the end,
		// even when nothing changes.
		Globals.CurrentProfile.CurrentLevelPlaying.WorldEnvironment = null;
		
		if(_environment!=null){
			string desiredName = "_" + newWorld + "Environment(Clone)";
			// A different world destroys both the old environment and backdrop before loading the
			// new pair.
			if(_environment.name != desiredName){
				//change here because it isnt already in there
				
				Destroy(_backdrop);
				Destroy(_environment);
				_backdrop=null;
				_environment =null;
				
				_environment= Instantiate(Resources.Load(pathDir + "Environment")) as GameObject;
				_backdrop = Instantiate(Resources.Load(pathDir + "Backdrop")) as GameObject;
				// The backdrop rides with the object named Camera_B, and its local position comes
				// from SetBackdropPosition.
				_backdrop.transform.parent = GameObject.Find("Camera_B").transform;
				SetBackdropPosition(_backdrop, newWorld);
			}
		}else{
			_environment= Instantiate(Resources.Load(pathDir + "Environment")) as GameObject;
			_backdrop = Instantiate(Resources.Load(pathDir + "Backdrop")) as GameObject;
			_backdrop.transform.parent = GameObject.Find("Camera_B").transform;
			SetBackdropPosition(_backdrop, newWorld);
		}
		Globals.CurrentProfile.CurrentLevelPlaying.WorldEnvironment = _environment;
	}
	
	private void SetBackdropPosition(GameObject other, string world){
		Vector3 bgPos = Vector3.zero;
		Vector3 triggerPos = Vector3.zero;
		// Each world has its own backdrop and floor-trigger local positions. An unknown world
		// leaves both at zero.
		switch (world) {
			case "Grave":
				//for the graveyardworld
				bgPos = new Vector3(0.0f, 8882.78f, 50740.0f);
				triggerPos = new Vector3(0.0f, -2150.0f, 0.0f);
				break;
			case "Mech":
				//for the Mechworld
				bgPos = new Vector3(0.0f, 10193.94f, 34212.0f);
				triggerPos = new Vector3(0.0f, -2550.0f, 0.0f);
				break;
			case "Ice":
				//for Icy world
				bgPos = new Vector3(0.0f, 11615.94f, 46568.45f);
				triggerPos = new Vector3(0.0f, -3000.0f, 0.0f);
				break;
			case "Jungle":
				//for the jungleworld
				bgPos = new Vector3(0.0f, 27234.94f, 94136.98f);
				triggerPos = new Vector3(0.0f, -2000.0f, 0.0f);
				break;
			case "Lava":
				//for the lavalevel
				bgPos = new Vector3(581.0f, 10171.94f, 30740.0f);
				triggerPos = new Vector3(0.0f, -1375.0f, 0.0f);
				
				break;
			case "Bonus":
				//for bonus world!
				bgPos = new Vector3(0.0f, -20903.0f, 48533.0f);
				triggerPos = new Vector3(0.0f, -5000.0f, 0.0f);
				break;
			default:
				break;
		}
		
		other.transform.localPosition = bgPos;
		GameObject.Find("WorldTriggerFloor").transform.localPosition = triggerPos;
	}
	#endregion

	#region Level Loading
	public void LoadTheLevel(bool nextLevel_){
		// The left trigger and the fog are marked as resetting while the level loads;
		// LaunchGameLevel clears both.
		GameObject.Find("WorldTriggerLeft").GetComponent<WorldTriggerLeft>().Resetting = true;
		GameObject.Find("FogOfDeath").GetComponent<WorldTriggerFOD>().Resetting = true;
		
		if(nextLevel_){
			Globals.CurrentProfile.ChooseLevel(Globals.CurrentProfile.CurrentLevelPlaying.NextLevelNumber);
		}
		
		// The level's game camera is the child Camera_A of goCam.
		Globals.CurrentProfile.CurrentLevelPlaying.GameCamera = goCam.transform.FindChild("Camera_A").gameObject;
		// If the cutscene is still unwatched, loading waits for HitContinueButton to finish it.
		if(CutSceneHandeled(nextLevel_)){
			LoadLevelData();
			LaunchGameLevel();
		}else{
		}
	}
	
	public void LoadLevelData(){
		// The cutscene is marked watched before parsing, so later loads and retries of this level
		// skip it.
		Globals.CurrentProfile.CurrentLevelPlaying.CutsceneWatched = true;
		ParseLevelTheLevel();
		SetEnvironment();
	}
	
	public void LaunchGameLevel(){
		
		// Rebuilds the level state and starts the intro; levelReady is raised last.
		Restart_The_Level();
		uiCrates.UpdateCount();
	    uiCollectibles.SetIcon();
		
		GameObject.Find("WorldTriggerLeft").GetComponent<WorldTriggerLeft>().Resetting = false;
		GameObject.Find("FogOfDeath").GetComponent<WorldTriggerFOD>().Resetting = false;
		StartGamePlayIntro();
		SetBeginPlayState();
		levelReady = true;
	}
	
	public bool CutSceneHandeled(bool slideIn_){
		// Returns true when the cutscene is already watched. Otherwise it shows the cutscene for
		// LevelNumber-1 (level 3 shows 2), starts the ambient loop and returns false.
		if(Globals.CurrentProfile.CurrentLevelPlaying.CutsceneWatched){
			//just continue like normal:
		}else{
			btnCutsceneContinue.collider.enabled = true;
			//The next line sets up the cutscene in terms of pictures, background color, and text:
			cPanel.Cutscene(Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber-1, slideIn_);//Cutscene to the right of the current Level
			MenuPlay.SFX_Ambience.Stop();
			MenuPlay.SFX_Ambience.clip = Globals.CurrentProfile.CurrentLevelPlaying.AmbientTrack;
			MenuPlay.SFX_Ambience.loop = true;
			MenuPlay.SFX_Ambience.Play();
			return false;
		}
		return true;
	}
	private IEnumerator HitContinueButton(){
		// The next button is enabled and continue disabled so that continue cannot start a second
		// load. The 0.1 s wait lets the LOADING label draw before the synchronous load.
		btnCutsceneNext.collider.enabled = true;
		btnCutsceneContinue.collider.enabled = false;
		btnCutsceneContinue.transform.FindChild("Label").GetComponent<UILabel>().text = "LOADING...";
		yield return new WaitForSeconds(.1f);
		LoadLevelData();
		LaunchGameLevel();
		// The loop yields at least one frame, and levelReady is already true once LaunchGameLevel
		// returns.
		do {
			yield return null;
		} while(!levelReady);
		yield return new WaitForSeconds(.5f);
		btnCutsceneContinue.transform.FindChild("Label").GetComponent<UILabel>().text = "CONTINUE";
		StartCoroutine(cPanel.MoveCutsceneOut()); 
	}

	#endregion
	#region Button Clicks
	private void ClickHandler(GameObject go){
		// Buttons are told apart by object name, so renaming a button in the scene breaks its case
		// here.
		switch(go.name){
		case "btnSelectNick":
			// Character picks are ignored while paused.
			if ( CurrentPlayState != GamePlayStates.Pause ){
				PickCharacterToPlay(GamePlayer.CharacterType.Nick);
			}
			break;
			
		case "btnSelectJane":
			if ( CurrentPlayState != GamePlayStates.Pause ){
				PickCharacterToPlay(GamePlayer.CharacterType.Jane);
			}
			break;
			
		case "btnSelectEman":
			if ( CurrentPlayState != GamePlayStates.Pause ){
				PickCharacterToPlay(GamePlayer.CharacterType.Eman);
			}
			break;
			
		case "btnCutsceneNext":
			//Turn off when you click on it
			btnCutsceneNext.collider.enabled = false;
			StartCoroutine(cPanel.MoveCutsceneMore());
			break;
			
		case "btnCutsceneContinue":
			StartCoroutine(HitContinueButton());
			break;
		
		case "btnScoreContinue":
			// Score buttons act only in LevelIsFinished. Level 25 writes the outro into the
			// LoadScene key and leaves.
			if(CurrentPlayState != GamePlayStates.LevelIsFinished)
				return;
			//Last Level
			if(Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber == 25){
				//Outro(Adjusted) has its own back and play button
				PlayerPrefs.SetString("LoadScene", "_Outro");
				QuitPlayingGame();
				break;
			}
			
			// LoadTheLevel(true) moves on to the profile's NextLevelNumber.
			StartCoroutine(wPanel.MoveWinnerOut(1));				
			LoadTheLevel(true);
			break;
			
		case "btnPauseRestart":
			// Restarts from the very start. RetryTheLevel switches to Resetting, so the Pause case
			// that restores the earlier state is skipped.
			StartCoroutine(pPanel.MovePauseOut(1));
			RetryTheLevel(0);
			break;
			
		case "btnScoreReplay":
			if(CurrentPlayState != GamePlayStates.LevelIsFinished)
				return;
			
			RetryTheLevel(0);
			StartCoroutine(wPanel.MoveWinnerOut(1));
			break;
			
		case "btnPauseMap":
			// The map and store buttons write a menu position into PlayerPrefs and clear
			// MenuMain.useDefaultMenuPosition. The quit button sets that flag and writes no
			// position.
			PlayerPrefs.SetInt("MainMenuPosX", 0);
			PlayerPrefs.SetInt("MainMenuPosY", -768);
			MenuMain.useDefaultMenuPosition = false;
			
			PlayerPrefs.SetString("LoadScene", "MainMenu");
			QuitPlayingGame();
			break;
			
		case "btnScoreMap":
			if(CurrentPlayState != GamePlayStates.LevelIsFinished)
				return;
			PlayerPrefs.SetInt("MainMenuPosX", 0);
			PlayerPrefs.SetInt("MainMenuPosY", -768);
			MenuMain.useDefaultMenuPosition = false;
			PlayerPrefs.SetString("LoadScene", "MainMenu");
			QuitPlayingGame();
			break;
			
		case "btnPauseStore":
			PlayerPrefs.SetInt("MainMenuPosX", -1024);
			PlayerPrefs.SetInt("MainMenuPosY", 0);
			MenuMain.useDefaultMenuPosition = false;
			PlayerPrefs.SetString("LoadScene", "MainMenu");
			QuitPlayingGame();
			break;
			
		case "btnScoreStore":
			if(CurrentPlayState != GamePlayStates.LevelIsFinished)
				return;
			PlayerPrefs.SetInt("MainMenuPosX", -1024);
			PlayerPrefs.SetInt("MainMenuPosY", 0);
			MenuMain.useDefaultMenuPosition = false;
			PlayerPrefs.SetString("LoadScene", "MainMenu");
			QuitPlayingGame();
			break;
			
		case "btnPauseQuit":
			MenuMain.useDefaultMenuPosition = true;
			PlayerPrefs.SetString("LoadScene", "MainMenu");
			QuitPlayingGame();
			break;
			
		case "btnDateTime":
			// Toggles both date-time widgets and stores the new choice in the profile.
			bool temp = !Globals.CurrentProfile.ShowDateTime;
			dateTimeMark.enabled = temp;
			dateTimeLabel.enabled = temp;
			Globals.CurrentProfile.ShowDateTime = temp;
			break;
			
		case "btnQuit":
			break;
		
		case "btnQuit1":
			break;
			
		case "btnContinue":
			break;
			
		case "btnReplay":
			break;
		
	    }
	}
	
	/// <summary>
	/// Overload for the onPress event that reacts to the press only; the release is ignored.
	/// </summary>
	private void ClickHandler (GameObject go, bool pressed){
		if(pressed){
			ClickHandler(go);
		}
	}
	protected void RetryTheLevel(int FromCheckPoint_){
		// The checkpoint index 0 also moves the save point back to the initial position. The
		// Resetting state then drives the reset in MainGameLoop. Needs a current player.
		Time.timeScale = 1.0f;
		//call trigger reset here:
		GameObject.Find("WorldTriggerLeft").GetComponent<WorldTriggerLeft>().Resetting = true;
		Globals.CurrentProfile.CurrentLevelPlaying.LastCheckPointIndexCleared = FromCheckPoint_;
		if(FromCheckPoint_ == 0){
			Globals.CurrentProfile.CurrentLevelPlaying.LastSavePoint = Globals.CurrentProfile.CurrentLevelPlaying.InitialStartingPosition;
		}
		GameObject.Find("FogOfDeath").GetComponent<WorldTriggerFOD>().Resetting = true;
		CurrentPlayState = GamePlayStates.Resetting;
		Globals.CurrentProfile.CurrentPlayer.CrossedFinishLine = false;
	}
	#endregion
	
	
	/*
		* QuitPlayingGame
		* Unloads all the level stuff and loads in the menu screen again
	*/
	protected void QuitPlayingGame(){
		
		// Callers write the destination into the PlayerPrefs key LoadScene first. Static events
		// keep references to this object, so ClearListeners must run before the new scene loads.
		GameObject.Find("_Players").SetActive(false);
		Globals.CurrentProfile.CurrentLevelPlaying.UnloadLevel();
		ClearListeners();
		GC.Collect();
		Application.LoadLevel("LoadScene");
	}
	
	#region Event handlers and Listening Stuff
	/**
	 *
	 * Calls for the various Collison detectors
	 *
	*/
    protected void RegisterListeners()
    {
        // Several collision components' static events share the same handlers. Every line here
        // must be mirrored in ClearListeners.
        Collisions.onTriggerEnter        += TriggerEnter;
        Collisions.onTriggerExit         += TriggerExit;
        Collisions.onCollisionEnter      += CollisionEnter;
        Collisions.onCollisionExit		+= CollisionExit;    
        EnemyCollisions.onTriggerEnter   += TriggerEnter;
        EnemyHeadCollisions.onTriggerEnter += TriggerEnter;
        ZombieArmCollisions.onTriggerEnter += ArmTriggerEnter;
        IceBallCollisions.onTriggerEnter += IceTriggerEnter;
        BulletCollisions.onTriggerEnter  += BulletTriggerEnter;
        VineCollisions.onTriggerEnter    += TriggerEnter;
        VineCollisions.onTriggerExit     += TriggerExit;
        VineCollisions.onTriggerStay     += TriggerStay;
        

		// onPress for the picker buttons uses the two-argument ClickHandler overload. Drags on the
		// pause panel and the jump and action buttons go to SwipeHandler.
		UIEventListener.Get( btnSelectNick ).onPress += ClickHandler;
		UIEventListener.Get( btnSelectJane ).onPress += ClickHandler;
		UIEventListener.Get( btnSelectEman ).onPress += ClickHandler;
        UIEventListener.Get( btnAction     ).onPress          += PressActionHandler;
        UIEventListener.Get( btnJump       ).onPress          += PressJumpHandler;
		UIEventListener.Get( pPanel.gameObject ).onDrag += SwipeHandler;
		UIEventListener.Get( btnAction     ).onDrag          += SwipeHandler;
        UIEventListener.Get( btnJump       ).onDrag          += SwipeHandler;
        
        // Plain clicks go to the one-argument ClickHandler, which switches on the object name.
        UIEventListener.Get( btnDateTime     ).onClick        += ClickHandler;
        UIEventListener.Get( btnPauseQuit    ).onClick        += ClickHandler;
        UIEventListener.Get( btnPauseRestart ).onClick        += ClickHandler;
        UIEventListener.Get( btnPauseStore   ).onClick        += ClickHandler;
        UIEventListener.Get( btnPauseMap     ).onClick        += ClickHandler;
        UIEventListener.Get( btnScoreContinue).onClick        += ClickHandler;
        UIEventListener.Get( btnScoreMap     ).onClick        += ClickHandler;
		UIEventListener.Get( btnScoreReplay  ).onClick        += ClickHandler;
		UIEventListener.Get( btnScoreStore   ).onClick        += ClickHandler;
		UIEventListener.Get( btnCutsceneContinue ).onClick        += ClickHandler;
		UIEventListener.Get( btnCutsceneNext ).onClick        += ClickHandler;
        
		// Makes sure onClearListeners has a handler when ClearListeners invokes it.
		onClearListeners += OnClear;
    }

	public enum LavaZone
	{
		NORMAL,
		GATOR,
		ONGATOR
	}

	public enum ObjType
	{
		STATIC,
		DESTRUCTIBLE,
		MECHFENCE,
		DEBRIS,
		COLLECTIBLE,
		ENEMY,
		MEGABOT,
		MINIBOT,
		BACKGROUND,
		BULLET,
		SNOW,
		EMBERS,
		ICEBALL,
		ICECHUNKS,
		CLUSTER,
		ICICLE,
		AVALANCHE,
		DRIFT,
		SWINGVINE,
		GRABVINE,
		CARNIPLANT,
		CHICKEN,
		FEATHERS,
		BASHFX,
		SMASHFX,
		EXPLODEFX,
		GATOR,
		RIPPLE,
		LASER,
		CHECKPOINT,
		EPART,
		FIREBALL,
	}
	
	public enum InfStep
	{
		START,
		WAIT,
		PLATFORM,
		GAP,
	}

	public enum PlayerType { NICK = 3, JANE = 5, EMAN = 7 }

	public enum Feature
	{
		PLAT,
		SWING,
		GRAB,
	}
	
	/// <summary>
	/// Values of the static gState. HandelPlayingUpdate groups them into shared movement states and
	/// states with their own speed, timer or death handling.
	/// </summary>
	public enum GameState{
		INTROSNOW,
		PLAY,
		PAUSE,
		SLOW,
		STUCK,
		SHOOTOUT,
		ICEHIT,
		DRIFTED,
		VINED,
		VINEDROP,
		VINEJUMP,
		VINEDEATH,
		VINEFLIP,
		FLIPPED,
		HITWALL,
		GRABBED,
		TRIPPED,
		TRIPPEDRUN,
		MEGABOT,
		MEGATTACK,
		QUIT,
		LAVA,
		DEATH,
		FINISH,
		JUNGLEFINISH,
		NEXTLEVEL,
		LOAD,
		GATOR,
		GATORBITE,
		FIREHIT,
		VINESWING,
		AVALANCHED,
		PLANTED,
	}
	
	public delegate void OnClearListeners();
	
	protected void ClearListeners()
    {
		// The event is invoked before Main's own handler is removed, so every subscriber is
		// notified.
		onClearListeners();
		onClearListeners -= OnClear;
		
		UIEventListener.Get( btnSelectNick ).onPress -= ClickHandler;
		UIEventListener.Get( btnSelectJane ).onPress -= ClickHandler;
		UIEventListener.Get( btnSelectEman ).onPress -= ClickHandler;
        UIEventListener.Get( btnAction     ).onPress          -= PressActionHandler;
        UIEventListener.Get( btnJump       ).onPress          -= PressJumpHandler;
		UIEventListener.Get( pPanel.gameObject ).onDrag -= SwipeHandler;
		UIEventListener.Get( btnAction     ).onDrag          -= SwipeHandler;
        UIEventListener.Get( btnJump       ).onDrag			-= SwipeHandler;
		
		UIEventListener.Get( btnDateTime     ).onClick        -= ClickHandler;
		
        UIEventListener.Get( btnPauseQuit    ).onClick        -= ClickHandler;
        UIEventListener.Get( btnPauseRestart ).onClick        -= ClickHandler;
        UIEventListener.Get( btnPauseStore   ).onClick        -= ClickHandler;
        UIEventListener.Get( btnPauseMap     ).onClick        -= ClickHandler;
        UIEventListener.Get( btnScoreContinue).onClick        -= ClickHandler;
        UIEventListener.Get( btnScoreMap     ).onClick        -= ClickHandler;
		UIEventListener.Get( btnScoreReplay ).onClick -= ClickHandler;
		UIEventListener.Get( btnScoreStore   ).onClick        -= ClickHandler;
		UIEventListener.Get( btnCutsceneContinue ).onClick        -= ClickHandler;
		UIEventListener.Get( btnCutsceneNext ).onClick        -= ClickHandler;
		
		Collisions.onTriggerEnter        -= TriggerEnter;
        Collisions.onTriggerExit         -= TriggerExit;
        ZombieArmCollisions.onTriggerEnter  -= ArmTriggerEnter;
        EnemyCollisions.onTriggerEnter   -= TriggerEnter;
        EnemyHeadCollisions.onTriggerEnter -= TriggerEnter;
        IceBallCollisions.onTriggerEnter -= IceTriggerEnter;
        BulletCollisions.onTriggerEnter  -= BulletTriggerEnter;
        VineCollisions.onTriggerEnter    -= TriggerEnter;
        VineCollisions.onTriggerExit     -= TriggerExit;
        VineCollisions.onTriggerStay     -= TriggerStay;
        Collisions.onCollisionEnter      -= CollisionEnter;
		Collisions.onCollisionExit		-= CollisionExit;
		// The two sound sources are nulled, so no handler that plays through them may run after
		// this.
		MenuPlay.SFX_Sounds_Pitched1 = null;
		MenuPlay.SFX_Sounds_NoPitch = null;
        
        Globals.DebuggerLog("Main Loop listeners cleared");
		Globals.DebuggerLog(gState);
		Globals.DebuggerLog(lastState);
	}
	#endregion
	
	#region Misc and rewards
	protected void SpawnText(int objNum){
		// A value of 0 spawns nothing.
		if(objNum == 0){
			return;
		}
		// Uses the UI-space player position stored each Playing frame, moved up 140 and set to z
		// -350.
		Vector3 pos = Globals.lScreenCoords;
		pos.z = -350.0f;
		pos.y += 140.0f;
        Quaternion rot=Quaternion.Euler(-90,0,0);
		string objName=objNum.ToString();
	    // The CoinPool prefab is chosen by the number's text, for example "15", so the pool needs
	    // a prefab for every value passed. The popup is despawned after 3 seconds.
	    Transform point=PoolManager.Pools["CoinPool"].Spawn( objName, pos, rot );
        PoolManager.Pools["CoinPool"].Despawn(point, 3.0f);
	}
	#endregion
}
