/*
 * Runs the shared level logic for a side-scrolling runner: it pre-builds pools of game objects,
 * places them on a column and row grid, and procedurally extends endless grave and ice stages.
 * GoExWorld instantiates every pooled prefab once, far below the level, and AddToGoEx wraps each
 * clone in a World-derived object stored in a static list or FX array. The generator methods then
 * pull unassigned pool entries through the Assign* helpers, which turn a grid cell into a world
 * position and activate the object. A shared column cursor (infCol) and row cursor (infRow) carry
 * the layout forward, so every Create* call builds on where the previous one stopped.
 * PlayInfiniteGrave drives the process each frame and slowly raises a speed factor that stretches
 * the gaps.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameLevelUI : MonoBehaviour {
	/// <summary>
	/// Set of player and level states held in gameState, with the previous one kept in the static
	/// lastState.
	/// </summary>
	public enum GameState {
		INTROSNOW,
		PLAY,
		PAUSE,
		SLOW,
		STUCK,
		ICED,
		DRIFTED,
		VINED,
		VINEDROP,
		VINEJUMP,
		VINEDEATH,
		VINEGRAB,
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
		GATORED,
		FIREHIT
	}
	public static GameState lastState = GameState.INTROSNOW;
	
	/// <summary>
	/// Selects which World subclass AddToGoEx builds around a fresh clone, so the objType field
	/// must be set before each AddToGoEx call.
	/// </summary>
	public enum ObjType {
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
		FIREBALL
	}

	/// <summary>
	/// The current play states.
	/// </summary>
	public GamePlayStates CurrentPlayState = GamePlayStates.Intro;
	
	/// <summary>
	/// Switches to the requested state and stamps timeOfLastPlayStateChange only when it differs
	/// from CurrentPlayState, so repeated requests for the same state keep the original timestamp.
	/// Returns whether the state changed.
	/// </summary>
	public bool ChangeGamePlayState(GamePlayStates _newState) {
		if (CurrentPlayState != _newState) {
			//Change the game play current time, so that we can retrive it if the state changed of need to display some animation that takes time
			timeOfLastPlayStateChange = Time.realtimeSinceStartup;
			CurrentPlayState = _newState;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Uses Time.realtimeSinceStartup, so the stamp keeps advancing even when Time.timeScale is
	/// zero, for example while paused.
	/// </summary>
	public float timeOfLastPlayStateChange = 0;

	public GameState gameState = GameState.INTROSNOW;
	public ObjType objType;
  	public enum Feature {
		PLAT,
		SWING,
		GRAB
	}
  
	public enum InfStep {
		START,
		WAIT,
		PLATFORM,
		GAP	
	}
	
	public enum LavaZone {
		NORMAL,
		GATOR,
		ONGATOR
	}
	
	/// <summary>
	/// State of the endless generator read by PlayInfiniteGrave; the GAP value has no case there
	/// and does nothing.
	/// </summary>
	public InfStep infStep;
	
	//Level generation
	protected int infCol;
	protected int infRow;
	
	/// <summary>
	/// Default step limits that CreateGravePlatform restores once the row cursor is back in its
	/// middle band.
	/// </summary>
	protected int rowUp = 4;
	protected int rowDn = 4;
	
	/// <summary>
	/// Current limits on how far the row cursor may step up (negative) or down (positive) per
	/// platform; they are narrowed near the row limits.
	/// </summary>
	protected int rowUpMax = 4;
	protected int rowDnMax = 4;
	
	/// <summary>
	/// Bounds for the grave platform length; Random.Range on ints excludes the upper bound, so
	/// lengths run from 3 to 39.
	/// </summary>
	protected int platMin = 3;
	protected int platMax = 40;
	
	protected int platLength;
	protected int gapLength;

	public static bool hintJump = false;
	public static bool hintAction = false;
	public static bool hintPunch = false;

	public byte[] lvl;
	protected World world;

	protected GameObject worldObj;

	public GameObject[] worldObjects;
	public GameObject goCam;
	public GameObject goLava;

	/// <summary>
	/// Highest index of the pooling loop in GoExWorld, which runs from 0 through this value
	/// inclusive.
	/// </summary>
	protected int poolCount = 0;
	
	protected Collectible collectible;
	protected Destructible destructible;
	protected MechFence mechFence;
	protected Enemy enemy;
	protected MiniBot miniBot;
	public Cam cam;
	protected Background background;
	protected Debris debris;
	protected Bullet bullet;
	protected Avalanche avalanche;
	protected Drift drift;
	protected IceChunks iceChunks;
	protected IceBall iceBall;
	protected Cluster cluster;
	protected Icicle icicle;
	protected SwingVine swingVine;
	protected GrabVine grabVine;
	protected CarniPlant carniPlant;
	protected BashFX bashFX;
	protected Lava lava;
	protected Embers embers;
	protected Gator gator;
	protected Ripple ripple;
	protected Laser laser;
	protected Checkpoint checkpoint;
	protected Fireball fireball;
	
	public Texture2D checkStop;
	public Texture2D checkGo;
	public static Texture2D sCheckStop;
	public static Texture2D sCheckGo;
	
	protected GameObject panelPause;
	protected GameObject panelScore;
	
	public Transform level;

	protected float _timeAtCurrentFrame = 0.0f;
	protected float _timeAtLastFrame = 0.0f;
	public static float deltaTime = 0.0f;

	protected Quaternion blockRot;
	public LayerMask groundMask;
	public static LayerMask gMask;

	protected Vector3 clonePos;
	protected Quaternion cloneRot;

	protected bool preIntroStarted = false;
	protected bool introStarted = false;

	protected bool animSet = false;

	protected float introTime = 0f;
	protected float introTimer1 = 0.4f;
	protected float introTimer2 = 5f;

	public static float swapTime = 0f;

	/// <summary>
	/// Collects pooled wrappers while GoExWorld runs, then is copied into goArray and released; the
	/// Assign* methods search the arrays, not the lists.
	/// </summary>
	public static List<World> goList;
	public static World[] goArray;

	public static List<World> chunkList;
	public static World[] chunkArray;

	public static List<World> emberList;
	public static World[] emberArray;

	public static List<World> icicleList;
	public static World[] icicleArray;

	public static List<World> ballList;
	public static World[] ballArray;
	
	/// <summary>
	/// Fixed-size FX pools filled in creation order by AddToGoEx and reused round-robin by the
	/// Spawn*FX methods through bashCount, smashCount and explodeCount.
	/// </summary>
	public static World[] bashFXArray;
	public static World[] smashFXArray;
	public static World[] explodeFXArray;
	
	//Carrot specific, but shared with rabbit
	public float platTime = 0;
	public float platTimer;
	
	public float snowTime = 0f;

	protected bool iced = false;
	protected float iceTime = 0f;
	protected float iceTimer = 0.85f;

	protected float stopTime1 = 0f;
	protected bool stopTimer = false;

	protected float vineTime = 0f;
	protected float vineTimer = 1f;
	public Vector3 vineRotV = new Vector3(270f, 180f, 0f);
	protected float leaveVineTime = 0f;
	protected Vector3 vineCollPos;
	protected Transform curVine;

	/// <summary>
	/// Serves both as the fill index for BASHFX clones during pooling and as the round-robin index
	/// in SpawnBashFX; smashCount and explodeCount work the same way.
	/// </summary>
	protected int bashCount = 0;
	protected Vector3 bashPos;
	
	protected int smashCount = 0;
	protected Vector3 smashOff;
	
	protected int explodeCount = 0;

	protected bool lavaHit = false;
	protected float lavaTime = 0f;
	protected float lavaTimer = 1.5f;

	protected bool fireHit = false;
	protected float fireTime = 0f;
	protected float fireTimer = 1.25f;

	protected static GameObject HelpJumpBox;
	protected static GameObject HelpActionBox;
	
	protected GameObject btnSelectNick;
	protected GameObject btnSelectJane;
	protected GameObject btnSelectEman;
	
	protected GameObject btnPauseDateTime;
	protected GameObject btnPauseQuit;
	protected GameObject btnPauseRestart;
	protected GameObject btnPauseStore;
	protected GameObject btnPauseMap;
	
	protected GameObject btnScoreContinue;
	protected GameObject btnScoreMap;
	protected GameObject btnScoreReplay;
	protected GameObject btnScoreStore;

	protected GameObject btnJump;
	protected GameObject btnAction;

	protected UILabel score;
	
	public bool levelSet = false;

	public Camera mMainCam;
	
	protected Camera mUICam;
	
	public AudioClip aDestroy;
	public AudioClip aCoin;
	public AudioClip aGroundBurst;
	public AudioClip aWoodSmash;
	public AudioClip aGunShot;
	public AudioClip aMiniDeath;
	public AudioClip aMegaDeath;
	protected AudioClip aEpartSound;
	protected AudioClip aCheckpoint;
	protected AudioClip aCheckHit;

	protected AudioSource pSound;
	protected AudioSource pCoins;
	protected AudioSource pSmash;
	
	public Vector3 gunOffset;
	
	protected int count = 0;
	public static int megaHit = 0;

	protected bool dieTimeSet = false;
	public static int curArm = 0; //For table setting

	public Vector3 grav;
	public Vector3 playerVel;

    /// <summary>
    /// Number of action-button presses; RegisterListeners resets it and the matching jump counter
    /// to zero.
    /// </summary>
    [HideInInspector]
	private int _actionButtonPressed = 0;
    [HideInInspector]
	private int _jumpbuttonPressed = 0;
	
	public float engageTime;

	protected float longPlatTime;
	protected bool hasBalls;
	protected int botPlatCount = 0;
	
	/// <summary>
	/// Both camera positions start at the same point; InitCamPos keeps the starting value while
	/// CurrentCameraPosition can change during play.
	/// </summary>
	protected Vector3 _initCamPos = new Vector3(950f, 30.5f, -740f);
	protected Vector3 _currentCameraPosition = new Vector3(950f, 30.5f, -740f);
	
	public Feature curFeat;

	public static LavaZone lZone;
	
	protected string _levelFileName = string.Empty;
	
	protected float playTime = 0f;
	
	public ArrayList CoinList = new ArrayList();
	public ArrayList CrateList = new ArrayList();

	protected bool paused = false;

	public UnityEngine.Transform levelObject;

	public static Vector3 ripplePos;

	protected GameObject[] floats = new GameObject[14];

    /// <summary>
    /// Looked up through the current profile on every read, so it follows whichever player is
    /// current at the time.
    /// </summary>
    public Transform gunTrans
    {
        get
        {
			return Globals.CurrentProfile.CurrentPlayer.MyGun;
		}
    }

	protected void UpdateInGameHeader() {
	}
	
	public Vector3 InitCamPos {
        get
        {
            return _initCamPos;
        }
        set 
        { 
            _initCamPos = value; 
        }
	}
	
	public Vector3 CurrentCameraPosition {
        get
        {
            return _currentCameraPosition;
        }
        set 
        { 
            _currentCameraPosition = value; 
        }
	}

	public int ActionButtunPressed {
        get
        {
            return this._actionButtonPressed;
        }
        set
        {
            this._actionButtonPressed = value;
        }
    }
	
	public int JumpButtunPressed {
        get
        {
            return this._jumpbuttonPressed;
        }
        set
        {
			this._jumpbuttonPressed = value;
        }
    }
	
	public void SaveLevelData() {

	}
	
	public void LoadLevelData() {
	}
	
	public string LevelFileName {
        get
        {
            return this._levelFileName;
        }
        set
        {
            // Concatenating with string.Empty turns a null assignment into an empty string, so the
            // getter never returns null.
            this._levelFileName = string.Empty + value;
        }
	}
	
	public virtual void CreateLevel() {}
	
	/// <summary>
	/// Clears both button counters; overriding classes should call this base so a new level does
	/// not start with presses left over.
	/// </summary>
	public virtual void RegisterListeners() {
		this.ActionButtunPressed = 0;
		this.JumpButtunPressed = 0;
	}
	
	public virtual void ClearListeners() {}
	
	public void InitializeTheGUIPointers() {	
	}


// Use this for initialization
	protected virtual void Start() {	
	}

	/// <summary>
	/// Deactivates the clone first, so pooled objects stay hidden until an Assign* method activates
	/// them. Which container receives the wrapper depends on objType: most types go to goList, FX
	/// types fill the fixed FX arrays at the running counters, and embers, ice chunks, ice balls
	/// and icicles go to their own lists. An objType with no case below leaves the clone
	/// deactivated and unrecorded.
	/// </summary>
	protected void AddToGoEx(GameObject worldObj, int objNum, bool rotY, bool moveY, Vector3 blockPos) {
		worldObj.SetActiveRecursively(false);
		switch(objType) {
			case ObjType.STATIC:
				world = new World();
				world.InitObject(worldObj);
				// Static pieces with objNum 15 skip collision checks, and in jungle worlds objNum
				// 5 does too; all others keep them.
				if(objNum == 15) {
					world.colCheck = false;
				}
				if(objNum != 15) {
					world.colCheck = true;
				}
				if(Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAJungleWorld && objNum == 5) {
					world.colCheck = false;
				}
				world.objNum = objNum;
				world.mTrans.parent = level;
				world.mTrans.position = blockPos;
				goList.Add(world);
			break;
			
			case ObjType.COLLECTIBLE:
			collectible = new Collectible();
			collectible.InitObject(worldObj);
			collectible.MoveYFlag(moveY);
			collectible.RotateYFlag(rotY);
			collectible.objNum = objNum;
			collectible.mTrans.parent = level;
			collectible.mTrans.position = blockPos;
			goList.Add(collectible);
			break;
			
			case ObjType.BASHFX:
			bashFX = new BashFX();
			bashFX.InitObject(worldObj);
			bashFX.exploding = false;
			bashFX.objNum = objNum;
			bashFX.mTrans.parent = level;
			bashFX.mTrans.position = blockPos;
			// The counter is not bounded here, so the FX array must hold at least as many entries
			// as there are BASHFX clones created.
			bashFXArray[bashCount] = bashFX;
			bashCount++;
			break;
			
			case ObjType.SMASHFX:
			bashFX = new BashFX();
			bashFX.InitObject(worldObj);
			bashFX.exploding = false;
			bashFX.objNum = objNum;
			bashFX.mTrans.parent = level;
			bashFX.mTrans.position = blockPos;
			smashFXArray[smashCount] = bashFX;
			smashCount++;
			break;
			
			case ObjType.EXPLODEFX:
			bashFX = new BashFX();
			bashFX.InitObject(worldObj);
			bashFX.exploding = false;
			bashFX.objNum = objNum;
			bashFX.mTrans.parent = level;
			bashFX.mTrans.position = blockPos;
			explodeFXArray[explodeCount] = bashFX;
			explodeCount++;
			break;
			
			case ObjType.DESTRUCTIBLE:
			destructible = new Destructible();
			destructible.InitObject(worldObj);
			destructible.objNum = objNum;
			destructible.mTrans.parent = level;
			destructible.mTrans.position = blockPos;
			goList.Add(destructible);
			break;

			case ObjType.MECHFENCE:
			mechFence = new MechFence();
			mechFence.initMechFence = true;
			mechFence.InitObject(worldObj);
			mechFence.hasSpawned = false;
			mechFence.objNum = objNum;
			mechFence.mTrans.parent = level;
			mechFence.mTrans.position = blockPos;
			goList.Add(mechFence);
			break;
			
			case ObjType.ENEMY:
			enemy = new Enemy();
			enemy.initArms = true;
			enemy.InitObject(worldObj);
			enemy.killCounted = false;
			enemy.objNum = objNum;
			enemy.mTrans.parent = level;
			enemy.mTrans.position = blockPos;
			goList.Add(enemy);
			break;
						
			case ObjType.MINIBOT:
			count++;
			miniBot = new MiniBot();
			miniBot.InitObject(worldObj);
			miniBot.objNum = objNum;
			miniBot.mTrans.parent = level;
			miniBot.mTrans.position = blockPos;
			goList.Add(miniBot);
			break;
		
			case ObjType.BACKGROUND:
			background = new Background();
			background.InitObject(worldObj);
			background.objNum = objNum;
			background.mTrans.parent = level;
			background.mTrans.position = blockPos;
			goList.Add(background);
			break;
			
			case ObjType.DEBRIS:
			debris = new Debris();
			debris.initDebris = true;
			debris.InitObject(worldObj);
			debris.exploding = false;
			debris.objNum = objNum;
			debris.mTrans.parent = level;
			debris.mTrans.position = blockPos;
			goList.Add(debris);
			break;
			
			case ObjType.BULLET:
			bullet = new Bullet();
			bullet.InitObject(worldObj);
			bullet.objNum = objNum;
			bullet.mTrans.parent = level;
			bullet.mTrans.position = blockPos;
			goList.Add(bullet);
			break;
			
			case ObjType.EMBERS:
			embers = new Embers();
			embers.InitObject(worldObj);
			embers.objNum = objNum;
			embers.mTrans.parent = level;
			embers.mTrans.position = blockPos;
			emberList.Add(embers);
			break;
			
			case ObjType.ICECHUNKS:
			iceChunks = new IceChunks();
			iceChunks.shake = true;
			iceChunks.initChunks = true;
			iceChunks.InitObject(worldObj);
			iceChunks.objNum = objNum;
			iceChunks.mTrans.parent = level;
			iceChunks.mTrans.position = blockPos;
			chunkList.Add(iceChunks);
			break;
			
			case ObjType.ICEBALL:
			iceBall = new IceBall();
			iceBall.InitObject(worldObj);
			iceBall.initBall = false;
			iceBall.objNum = objNum;
			iceBall.mTrans.parent = level;
			iceBall.mTrans.position = blockPos;
			ballList.Add(iceBall);
			break;

			
			case ObjType.AVALANCHE:
			avalanche = new Avalanche();
			avalanche.InitObject(worldObj);
			avalanche.objNum = objNum;
			avalanche.mTrans.parent = level;
			avalanche.mTrans.position = blockPos;
			goList.Add(avalanche);
			break;
			
			case ObjType.DRIFT: 
			drift = new Drift();
			drift.initDrift = true;
			drift.InitObject(worldObj);
			drift.objNum = objNum;
			drift.mTrans.parent = level;
			drift.mTrans.position = blockPos;
			goList.Add(drift);
			break;
			
			case ObjType.CLUSTER:
			cluster = new Cluster();
			cluster.initCluster = true;
			cluster.InitObject(worldObj);
			cluster.objNum = objNum;
			cluster.mTrans.parent = level;
			cluster.mTrans.position = blockPos;
			goList.Add(cluster);
			break;
			
			case ObjType.ICICLE:
			icicle = new Icicle();
			icicle.InitObject(worldObj);
			icicle.objNum = objNum;
			icicle.mTrans.parent = level;
			icicle.mTrans.position = blockPos;
			// Icicles get a fixed starting rotation here, in addition to whatever InitObject sets
			// up.
			icicle.initRot = Quaternion.Euler(300f, 270f, 180f);
			icicleList.Add(icicle);
			break;
			
			case ObjType.SWINGVINE:
			// Unlike the other cases, the swing vine is not reparented under level, so it keeps
			// the parent it was instantiated with.
			swingVine = new SwingVine();
			swingVine.initVine = true;
			swingVine.InitObject(worldObj);
			swingVine.objNum = objNum;
			swingVine.mTrans.position = blockPos;
			goList.Add(swingVine);
			break;
			
			case ObjType.GRABVINE:
			grabVine = new GrabVine();
			grabVine.InitObject(worldObj);
			grabVine.objNum = objNum;
			grabVine.mTrans.parent = level;
			grabVine.mTrans.position = blockPos;
			goList.Add(grabVine);
			break;
			
			case ObjType.CARNIPLANT:
			carniPlant = new CarniPlant();
			carniPlant.initPlant = true;
			carniPlant.InitObject(worldObj);
			carniPlant.objNum = objNum;
			carniPlant.mTrans.parent = level;
			carniPlant.mTrans.position = blockPos;
			// Carnivorous plants start in the TIME enemy state instead of their default.
			carniPlant.eState = Enemy.EnemyState.TIME;
			goList.Add(carniPlant);
			break;

			case ObjType.GATOR:
			gator = new Gator();
			gator.initGator = true;
			gator.InitObject(worldObj);
			gator.objNum = objNum;
			gator.mTrans.parent = level;
			gator.mTrans.position = blockPos;
			goList.Add(gator);
			break;
			
			case ObjType.RIPPLE:
			ripple = new Ripple();
			ripple.initRipple = true;
			ripple.InitObject(worldObj);
			ripple.objNum = objNum;
			ripple.mTrans.parent = level;
			ripple.mTrans.position = blockPos;
			goList.Add(ripple);
			break;
			
			case ObjType.LASER:
			laser = new Laser();
			laser.initLaser = true;
			laser.InitObject(worldObj);
			laser.objNum = objNum;
			laser.mTrans.parent = level;
			laser.mTrans.position = blockPos;
			goList.Add(laser);
			break;
			
			case ObjType.CHECKPOINT:
			checkpoint = new Checkpoint();
			checkpoint.initCheckpoint = true;
			checkpoint.InitObject(worldObj);
			checkpoint.objNum = objNum;
			checkpoint.mTrans.parent = level;
			checkpoint.mTrans.position = blockPos;
			goList.Add(checkpoint);
			break;
			
			case ObjType.FIREBALL:
			fireball = new Fireball();
			fireball.InitObject(worldObj);
			fireball.objNum = objNum;
			fireball.mTrans.parent = level;
			fireball.mTrans.position = blockPos;
			goList.Add(fireball);
			break;
		}
	}

	/// <summary>
	/// Takes the first pool entry with a matching objNum that is not yet assigned, so when every
	/// entry of that kind is in use the call quietly places nothing. The grid cell converts as
	/// x*38+xOffset+600 and y*-50+yOffset+1200 at z -357.7+zOffset; for example column 26, row 25
	/// with yOffset -8 gives (1588, -58). The assign time and position are recorded so the object's
	/// own update code can use them later.
	/// </summary>
	protected void AssignObject(int objNum, float x, float y, float xOffset, float yOffset, float zOffset, int ndex) {
		for(int i = 0; i < goArray.Length; i++) {
			if(goArray[i].objNum == objNum && !goArray[i].assigned) {
				goArray[i].assigned = true;
				goArray[i].assignTime = Time.time;
				Vector3 pos = new Vector3(x * 38f + xOffset + 600f, y * -50f + yOffset + 1200f, -357.7f + zOffset);
				goArray[i].assignPos = pos;
				goArray[i].mTrans.position = pos;
				goArray[i].ndex = ndex; //Index in _LevelData
				goArray[i].MoveXFlag(false);
				goArray[i].mTrans.gameObject.SetActiveRecursively(true);
				break;
			}
		}
	}
	
	/// <summary>
	/// Same lookup and placement as AssignObject, and it also stores ndex as the collectable index
	/// on the object's BaseObjectScript. chickFly decides whether the object shakes. Outside
	/// infinite worlds it asks the current level whether coin ndex was already collected; if so,
	/// the solid mesh is hidden, the outline is shown (except on crates), and the collider and
	/// active flag are turned off so it cannot be taken again.
	/// </summary>
	protected void AssignCollectible(int objNum, float x, float y, float xOffset, float yOffset, float zOffset, int ndex, bool chickFly) {		
		for(int i = 0; i < goArray.Length; i++)	{
			if(goArray[i].objNum == objNum && !goArray[i].assigned)	{
				goArray[i].assigned = true;
				goArray[i].assignTime = Time.time;
				Vector3 pos = new Vector3(x * 38f + xOffset + 600f, y * -50f + yOffset + 1200f, -357.7f + zOffset);
				goArray[i].assignPos = pos;
				goArray[i].mTrans.position = pos;
				goArray[i].ndex = ndex; //Set index into LevelData CoinList
				goArray[i].mTrans.GetComponent<BaseObjectScript>().CollectableIndex = ndex;
				goArray[i].MoveXFlag(false);
				goArray[i].mTrans.gameObject.SetActiveRecursively(true);
				if(chickFly)
					goArray[i].shake = true;
				if(!chickFly)
					goArray[i].shake = false;
				
				//Set hit flag
				if(!Globals.CurrentProfile.CurrentLevelPlaying.IsInfiniteWorld)  // At this time, if infinite world, then check always false
				{
    					bool bResult = Globals.CurrentProfile.CurrentLevelPlaying.IsCoinAlreadyCollected(ndex);
					
					if(goArray[i].mColl.tag != "Crate")
						goArray[i].mTrans.Find("_Solid").gameObject.SetActiveRecursively(!bResult);
					if(goArray[i].mColl.tag != "Crate")
						goArray[i].mTrans.Find("_Outline").gameObject.SetActiveRecursively(bResult);
					goArray[i].collectable = bResult;
					goArray[i].mTrans.GetComponent<BaseObjectScript>().hit = bResult;
					goArray[i].mTrans.GetComponent<BaseObjectScript>().active = !bResult;
					goArray[i].mColl.enabled = !bResult;
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Places one chunk from chunkArray using the same grid formula, with no z offset and no level
	/// index.
	/// </summary>
	protected void AssignChunk(int objNum, float x, float y, float xOffset, float yOffset) {
		for(int i = 0; i < chunkArray.Length; i++) {
			if(chunkArray[i].objNum == objNum && !chunkArray[i].assigned) {
				chunkArray[i].assigned = true;
				chunkArray[i].assignTime = Time.time;
				Vector3 pos = new Vector3(x * 38f + xOffset + 600f, y * -50f + yOffset + 1200f, -357.7f);
				chunkArray[i].assignPos = pos;
				chunkArray[i].mTrans.position = pos;
				chunkArray[i].MoveXFlag(false);
				chunkArray[i].go.SetActiveRecursively(true);
				break;
			}
		}
	}

	/// <summary>
	/// Marks the ice ball as assigned even outside an ice world, but only activates its GameObject
	/// when an ice world is playing.
	/// </summary>
	protected void AssignIceBall(int objNum, float x, float y, float xOffset, float yOffset) {
		for(int i = 0; i < ballArray.Length; i++) {
			if(ballArray[i].objNum == objNum && !ballArray[i].assigned) {
				ballArray[i].assigned = true;
				ballArray[i].assignTime = Time.time;
				Vector3 pos = new Vector3(x * 38f + xOffset + 600f, y * -50f + yOffset + 1200f, -357.7f);
				ballArray[i].assignPos = pos;
				ballArray[i].mTrans.position = pos;
				ballArray[i].MoveXFlag(false);
				if(Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld)
					ballArray[i].go.active = true;
				break;
			}
		}
	}
	
	/// <summary>
	/// Places a bash effect at a random offset in front of the player avatar. Slots n and n+10
	/// always fire together; with the pool filled in GoExWorld order these are one effect from each
	/// of the two bash prefabs. The counter wraps at 5, so slots 0 to 4 and 10 to 14 are reused in
	/// turn.
	/// </summary>
	protected void SpawnBashFX() {
		bashPos = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position;
		bashPos.x += UnityEngine.Random.Range(40f, 100f);
		bashPos.y += UnityEngine.Random.Range(20f, 80f);
		bashPos.z -= 100f;
		bashFXArray[bashCount].mTrans.position = bashPos;
		bashFXArray[bashCount + 10].mTrans.position = bashPos;
		bashFXArray[bashCount].assigned = true;
		bashFXArray[bashCount + 10].assigned = true;
		bashFXArray[bashCount].mPart.renderer.enabled = true;
		bashFXArray[bashCount + 10].mPart.renderer.enabled = true;
		bashFXArray[bashCount].mTrans.gameObject.SetActiveRecursively(true);
		bashFXArray[bashCount + 10].mTrans.gameObject.SetActiveRecursively(true);
		bashCount++;
		if(bashCount == 5) {
			bashCount = 0;	
		}
	}

	/// <summary>
	/// Works like SpawnBashFX but at a given position, with a higher random lift in jungle worlds
	/// (50 to 100 instead of 20 to 60). Slots n and n+10 fire together, and the counter wraps at
	/// 10, so all twenty smash slots are used.
	/// </summary>
	protected void SpawnSmashFX(Vector3 pos) {
		bashPos = pos;
		if(Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAJungleWorld) {
			bashPos.y += UnityEngine.Random.Range(50f, 100f);
		}
		else {
			bashPos.y += UnityEngine.Random.Range(20f, 60f);
		}
		bashPos.z -= 100f;
		smashFXArray[smashCount].mTrans.position = bashPos;
		smashFXArray[smashCount + 10].mTrans.position = bashPos;
		smashFXArray[smashCount].assigned = true;
		smashFXArray[smashCount + 10].assigned = true;
		smashFXArray[smashCount].mPart.renderer.enabled = true;
		smashFXArray[smashCount + 10].mPart.renderer.enabled = true;
		smashFXArray[smashCount].mTrans.gameObject.SetActiveRecursively(true);
		smashFXArray[smashCount + 10].mTrans.gameObject.SetActiveRecursively(true);
		smashCount++;
		if(smashCount == 10) {
			smashCount = 0;	
		}
	}
	
	/// <summary>
	/// Uses a single slot per call, cycling through slots 0 to 4, and moves it 100 units toward the
	/// camera on z.
	/// </summary>
	protected void SpawnExplodeFX(Vector3 pos) {
		
		bashPos = pos;
		bashPos.z -= 100f;
		explodeFXArray[explodeCount].mTrans.position = bashPos;
		explodeFXArray[explodeCount].assigned = true;
		explodeFXArray[explodeCount].mPart.renderer.enabled = true;
		explodeFXArray[explodeCount].mTrans.gameObject.SetActiveRecursively(true);
		explodeCount++;
		if(explodeCount == 5) {
			explodeCount = 0;	
		}
	}

	/// <summary>
	/// Fills every pool once, before any generation. Index ranges choose the prefab, objNum and
	/// pool size: for example 0 to 49 give fifty objNum 2 start caps, 100 to 279 give 180 objNum 3
	/// middle tiles, 450 to 599 give 150 objNum 11 coins, and 395 to 409 each create a destructible
	/// plus an objNum 110 debris piece. goList must already hold a list when this runs; at the end
	/// the list becomes the fixed goArray.
	/// </summary>
	protected virtual void GoExWorld() {
		//Carrot grave stuff
		Globals.DebuggerLog("^^^^^^^^^^^^^^^^^^^^^^^^^Create Grave");
		// Clones are parked at y -5000, far below any grid position, until they are assigned.
		Vector3 clonePos = new Vector3(0f, -5000f, 0f);
		
		poolCount = 710;
		for(int i = 0; i <= poolCount; i++)	{
		if(i < 50) {
			objType = ObjType.STATIC;
			blockRot = Quaternion.Euler(0f, 180f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[0], clonePos, blockRot);
			AddToGoEx(worldObj, 2, false, false, clonePos);
		}
		else if(i < 100) {
			objType = ObjType.STATIC;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[0], clonePos, blockRot);
			AddToGoEx(worldObj, 4, false, false, clonePos);
		}
		else if(i < 280) {
			objType = ObjType.STATIC;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[1], clonePos, blockRot);
			AddToGoEx(worldObj, 3, false, false, clonePos);
		}
		else if(i < 370) {
			objType = ObjType.STATIC;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[2], clonePos, blockRot);
			AddToGoEx(worldObj, 5, false, false, clonePos);
		}
		else if(i < 385) {
			objType = ObjType.DESTRUCTIBLE;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[3], clonePos, blockRot);
			AddToGoEx(worldObj, 6, false, false, clonePos);
		}
		else if(i < 395) {
			objType = ObjType.DESTRUCTIBLE;
			worldObj = (GameObject)Instantiate(worldObjects[4], clonePos, blockRot);
			AddToGoEx(worldObj, 7, false, false, clonePos);
			blockRot = Quaternion.Euler(0f, 0f, 0f);
		}
		else if(i < 410) {
			objType = ObjType.DESTRUCTIBLE;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[5], clonePos, blockRot);
			AddToGoEx(worldObj, 8, false, false, clonePos);
			
			objType = ObjType.DEBRIS;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[12], clonePos, blockRot);
			AddToGoEx(worldObj, 110, false, false, clonePos);
		}
		else if(i < 430) {
			objType = ObjType.COLLECTIBLE;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[6], clonePos, blockRot);
			// objNum 9 collectibles are flagged to rotate around Y, while objNum 10 and 11 are
			// flagged to move on Y instead.
			AddToGoEx(worldObj, 9, true, false, clonePos);
		}
		else if(i < 450) {
			objType = ObjType.COLLECTIBLE;
			blockRot = Quaternion.Euler(0f, 270f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[7], clonePos, blockRot);
			AddToGoEx(worldObj, 10, false, true, clonePos);
		}
		else if(i < 600) {
			objType = ObjType.COLLECTIBLE;
			blockRot = Quaternion.Euler(0f, 270f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[8], clonePos, blockRot);
			AddToGoEx(worldObj, 11, false, true, clonePos);
		}
		else if(i < 625) {
			objType = ObjType.BACKGROUND;
			blockRot = Quaternion.Euler(0f, 90f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[16], clonePos, blockRot);
			AddToGoEx(worldObj, 100, false, false, clonePos);	
		}
		else if(i < 635) {
			objType = ObjType.DEBRIS;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[13], clonePos, blockRot);
			AddToGoEx(worldObj, 120, false, false, clonePos);	
		}
		else if(i < 655) {
			objType = ObjType.DEBRIS;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[11], clonePos, blockRot);
			AddToGoEx(worldObj, 130, false, false, clonePos);	
		}
		else if(i < 660) {
			objType = ObjType.DEBRIS;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[15], clonePos, blockRot);
			AddToGoEx(worldObj, 140, false, false, clonePos);	
		}
		else if(i < 670) {
			objType = ObjType.BASHFX;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[9], clonePos, blockRot);
			// The objNum values of 10000 and above mark FX and laser pools, so the grid
			// generators' lookups for small objNums never match them.
			AddToGoEx(worldObj, 10000, false, false, clonePos);	
		}
		else if(i < 680) {
			objType = ObjType.BASHFX;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[10], clonePos, blockRot);
			AddToGoEx(worldObj, 10001, false, false, clonePos);	
		}
		else if(i < 690) {
			objType = ObjType.SMASHFX;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[17], clonePos, blockRot);
			AddToGoEx(worldObj, 10002, false, false, clonePos);		
		}
		else if(i < 700) {
			objType = ObjType.SMASHFX;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[18], clonePos, blockRot);
			AddToGoEx(worldObj, 10003, false, false, clonePos);		
		}
		else if(i < 705) {
			objType = ObjType.LASER;
			blockRot = Quaternion.Euler(0f, 0f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[19], clonePos, blockRot);
			AddToGoEx(worldObj, 20000, false, false, clonePos);
		}
		else if(i < 710) {
			objType = ObjType.CHECKPOINT;
			blockRot = Quaternion.Euler(0f, 180f, 0f);
			worldObj = (GameObject)Instantiate(worldObjects[20], clonePos, blockRot);
			AddToGoEx(worldObj, 32, false, false, clonePos);
		}
	}

	// The pool is frozen into an array here; AssignObject and AssignCollectible search only this
	// array.
	goArray = new World[goList.Count];
	goList.CopyTo(goArray);
	goList = null;
	}
	
	/// <summary>
	/// Per-frame driver for the endless grave level. START resets the speed factor to 1 and builds
	/// the opening platform and gap, then switches to WAIT; new platforms are only built when
	/// infStep is set to PLATFORM from outside this method, and each build returns to WAIT.
	/// </summary>
	protected void PlayInfiniteGrave() {
		switch(infStep) {
		case InfStep.START:
			Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor = 1f;
			CreateGraveStart();
			CreateGap(5, 13);
			infStep = InfStep.WAIT;
		break;
		
		case InfStep.WAIT:
			//Nothing
		break;
		
		case InfStep.PLATFORM:
			CreateGravePlatform();
			CreateGap(5, 13);
			infStep = InfStep.WAIT;
		break;
		}
		// Raises the speed factor by 0.0025 per second of play, so after 200 seconds it is about
		// 1.5; CreateGap multiplies gap widths by it.
		Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor += Time.deltaTime * 0.0025f;
		
		GoEx.ProcessAllInUpdate();
	}
	
	/// <summary>
	/// Steps the row cursor by a random amount, then lays a start cap, a run of middle tiles and an
	/// end cap. A long previous gap (over 10) limits the upward step to 1, since Random.Range(-2,
	/// 4) yields -2 to 3. Inside rows 16 to 34 the default limits return; past 50 or below 0 the
	/// row is clamped and the step toward that edge is narrowed; rows in the bands between keep
	/// their last limits.
	/// </summary>
	protected void CreateGravePlatform() {
		int objCount = 0;
		if(gapLength > 10){
			rowUpMax = 2;
		}
		infRow += UnityEngine.Random.Range(-rowUpMax, rowDnMax);
		if(infRow > 15 && infRow < 35) {
			rowUpMax = rowUp;
			rowDnMax = rowDn;
		}
		else if(infRow > 50) {
			infRow = 50;
			rowDnMax = 2;
			rowUpMax = rowUp;
			Globals.DebuggerLog("Trend - upwards");
		}
		else if(infRow < 0) {
			infRow = 0;
			rowUpMax = 2;
			rowDnMax = rowDn;			
			Globals.DebuggerLog("Trend - downwards");
		}
		
		//Create platform Start
		AssignObject(2, infCol, infRow, 38f, -8f, 0f, 0);
		infCol++;
		//Platform in between
		platLength = UnityEngine.Random.Range(platMin, platMax);
		// rand chooses what decorates the platform: 1 to 25 place objNum 7 on every ninth tile, 26
		// to 50 objNum 8 on every fourth, 51 to 75 objNum 6 on every fourth, and 76 to 100 a coin
		// pattern; 0 and 101 to 125 leave the platform bare, as do platforms of four tiles or
		// fewer.
		int rand = UnityEngine.Random.Range(0, 126);
		
		bool isObject = false;
		if(platLength > 4 && rand <= 100) {
			isObject = true;
		}
		
		for(int i = infCol; i < infCol + platLength; i++) {
			objCount++;
			AssignObject(3, i, infRow, 0f, -8f, 0f, 0);
			
			if(isObject) {
				//1st
				if(rand > 0 && rand <= 25 && objCount % 9 == 0) {
					AssignObject(7, i, infRow - 1, 0f, 0f, 0f, 0);
				}
				//2nd
				if(rand > 25 && rand <= 50 && objCount % 4 == 0) {
					AssignObject(8, i, infRow - 1, 0f, 2f, 0f, 0);
				}
				//3rd
				if(rand > 50 && rand <= 75 && objCount % 4 == 0) {
					AssignObject(6, i, infRow - 1, 0f, 7f, 0f, 0);
				}
				//4th
				if(rand > 75 && rand <= 100 && objCount % 5 != 0) {	
					if(objCount % 2 == 0 || objCount % 3 == 0 || objCount % 4 == 0) {
						AssignCollectible(11, i, infRow - 2, 0f, 0f, 0f, 0, false);
					}
				}
				//4th - Reward
				if(rand > 75 && rand <= 100 && objCount % 5 == 0) {	
					AssignCollectible(10, i, infRow - 2, 0f, 0f, 0f, 0, false);
				}
			}
		}
		
		// After this the cursor sits on the end cap's column, so the next CreateGap measures from
		// the platform's last tile.
		infCol += platLength;
		
		//Create platform end
		AssignObject(4, infCol, infRow, 0f, -8f, 0f, 0);
	}
	
	/// <summary>
	/// Builds a flat opening platform on row 25 across columns 0 to 25 and leaves the cursor at
	/// column 26 for the first gap.
	/// </summary>
	protected void CreateGraveStart() {
		//Create platform Start
		AssignObject(2, 0, 25f, 38f, -8f, 0f, 0);
		
		//Platform in between
		for(int i = 1; i < 25; i++) {
			AssignObject(3, i, 25f, 0f, -8f, 0f, 0);
		}
		
		//Create platform end
		AssignObject(4, 25f, 25f, 0f, -8f, 0f, 0);
		
		infCol = 26;
		infRow = 25;
	}
	
	protected void SpawnObject(int objNum, Vector3 pos) {

	}
	
	/// <summary>
	/// Loads a prefab named after objNum from the shared coin resources and instantiates a new copy
	/// each call, 140 units above the stored screen coordinates at z 142; it is not pooled.
	/// </summary>
	protected void SpawnText(int objNum) {
		Vector3 pos = Globals.lScreenCoords;
		pos.z = 142f;
		pos.y += 140f;
		Quaternion rot = Quaternion.Euler(0f, 180f, 0f);
		UnityEngine.Object.Instantiate((GameObject)Resources.Load("_WorldPrefabs/_Shared/_Coins/"+objNum.ToString()), 
		pos, rot);
	}
	
	/// <summary>
	/// Builds a crumbling section 16 columns wide: objNum 6 at col, fourteen objNum 7 chunks from
	/// chunkArray (each shifted 10 units on x), and objNum 8 at col+15.
	/// </summary>
	protected void CreateCrumbler(int col, int row) {
		AssignObject(6, col, row, 0f, 0f, 0f, 0);
		col++;
		for(int i = 0; i < 14; i++) {
			AssignChunk(7, col, row, 10f, 0f);
			col++;
		}
		AssignObject(8, col, row, 0f, 0f, 0f, 0);
	}
	
	/// <summary>
	/// Places the single objNum 15 ice opening piece, which has collision checks off, and sets the
	/// cursor to column 21, row 26.
	/// </summary>
	protected void CreateIceStart() {
		AssignObject(15, 14f, 22f, 0f, 0f, 0f, 0);
		infCol = 21;
		infRow = 26;
	}
	
	/// <summary>
	/// Picks a raw gap of 5 to 12 columns, keeps it in gapLength for the next platform's checks,
	/// and advances the cursor by that width times the speed factor, truncated; a gap of 12 at
	/// factor 1.5 advances 18 columns.
	/// </summary>
	protected void CreateGap(int min, int max) {
		gapLength = UnityEngine.Random.Range(min, max);
		infCol +=  (int)(gapLength * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor);
	}
	
	/// <summary>
	/// Places a short start and end cap plus an objNum 8 piece above them without moving the
	/// cursor, so the next feature begins at the same column.
	/// </summary>
	protected void CreateSwingVine() {
		Globals.DebuggerLog("Create Swing Vine");
		AssignObject(2, infCol, infRow, 38f, 0f, 0f, 0);
		AssignObject(4, infCol + 1, infRow, 0f, 0f, 0f, 0);
		AssignObject(8, infCol + 1, infRow + 1, 0f, 20f, 0f, 0);
		curFeat = Feature.SWING;
	}
	
	/// <summary>
	/// Pulls the cursor back when the last gap was wider than 8, for example a gap of 11 at factor
	/// 1 moves it 3 columns left, then moves seven rows up and places three objNum 10 posts two
	/// columns apart, 60 units lower than their grid row.
	/// </summary>
	protected void CreateGrabVine() { //Create platform with posts instead
		Globals.DebuggerLog("Create Grab Vine");		
		if(gapLength > 8) {
			infCol -= (int)((gapLength - 8) * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor);
		}
		infRow -= 7;
		AssignObject(10, infCol + 2, infRow + 1, 0f, 60f, 0f, 0);
		AssignObject(10, infCol + 4, infRow + 1, 0f, 60f, 0f, 0);
		AssignObject(10, infCol + 6, infRow + 1, 0f, 60f, 0f, 0);
		
		curFeat = Feature.PLAT;
	}
	
	/// <summary>
	/// Same opening platform as the grave start, on row 25 from column 0 to 25.
	/// </summary>
	protected void CreateJungleStart() {
		AssignObject(2, 0, 25f, 38f, -8f, 0f, 0);
		for(int i = 1; i < 25; i++) {
			AssignObject(3, i, 25f, 0f, -8f, 0f, 0);
		}
		AssignObject(4, 25f, 25f, 0f, -8f, 0f, 0);	
		infCol = 26;
		infRow = 25;
	}
	
	/// <summary>
	/// Mechanical opening platform on row 25 with no y offset and the end cap shifted 38 units
	/// left, leaving the cursor at column 26.
	/// </summary>
	protected void CreateMechStart() {
		AssignObject(2, 0, 25f, 0f, 0f, 0f, 0);
		for(int i = 1; i < 25; i++) {
			AssignObject(3, i, 25f, 0f, 0f, 0f, 0);
		}
		AssignObject(4, 25f, 25f, -38f, 0f, 0f, 0);
		infCol = 26;
		infRow = 25;
	}
	
	/// <summary>
	/// Places an icicle from icicleArray with the shared grid formula. In an ice world, objNum 17
	/// to 19 may shake: Random.Range(1, 100) yields 1 to 99 and only 86 to 99 pass, about one in
	/// seven. Every other case explicitly clears shake, since pooled entries are reused.
	/// </summary>
	protected void AssignIcicle(int objNum, float x, float y, float xOffset, float yOffset) {
		for(int i = 0; i < icicleArray.Length; i++) {
			if(icicleArray[i].objNum == objNum && !icicleArray[i].assigned) {
				icicleArray[i].assigned = true;
				icicleArray[i].assignTime = Time.time;
				Vector3 pos = new Vector3(x * 38f + xOffset + 600f, y * -50f + yOffset + 1200f, -357.7f);
				icicleArray[i].assignPos = pos;
				icicleArray[i].mTrans.position = pos;
				if(Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld && objNum >= 17 && objNum <= 19 && UnityEngine.Random.Range(1, 100) > 85) {
					icicleArray[i].shake = true;
				}
				else
					icicleArray[i].shake = false;
				icicleArray[i].MoveXFlag(false);
				icicleArray[i].go.SetActiveRecursively(true);
				break;
			}
		}
	}
	
	/// <summary>
	/// Ice version of the platform builder, with fixed step limits of 4 and lengths of 5 to 124.
	/// Each tile has an even chance of an icicle, objNum 17 to 19, 11 units below the tile's row.
	/// goBalls allows platforms over 80 tiles to carry rolling ice balls; otherwise long platforms
	/// may be split by crumbling sections.
	/// </summary>
	protected void CreateIcePlatform(bool goBalls) {
		int objCount = 0;
		// Unlike the grave builder, a gap of exactly 10 already limits the upward step.
		if(gapLength >= 10) {
			rowUpMax = 2;
		}
		infRow += UnityEngine.Random.Range(-rowUpMax, rowDnMax);
		if(infRow > 15 && infRow < 35) {
			rowUpMax = 4;
			rowDnMax = 4;
		}
		else if(infRow > 50) {
			infRow = 50;
			rowDnMax = 2;
			rowUpMax = 4;
			Globals.DebuggerLog("Trend - upwards");
		}
		else if(infRow < 0) {
			infRow = 0;
			rowUpMax = 2;
			rowDnMax = 4;
			Globals.DebuggerLog("Trend - downwards");
		}
		
		AssignObject(2, infCol, infRow, 0f, 0f, 0f, 0);
		int roll = UnityEngine.Random.Range(0, 100);
		if(roll >= 50) {
			AssignIcicle(UnityEngine.Random.Range(17, 20), infCol, infRow, 0f, 11f);
		}
		infCol++;
		
		//Platform in between
		platLength = UnityEngine.Random.Range(5, 125);
		int rand = UnityEngine.Random.Range(0, 101);
		
		bool isObject = false;
		hasBalls = false;
		bool goSmash = false;
		bool platRand = false; //Should the platform have alternating breakable sections
		if(platLength > 4) {
			isObject = true;
		}
		// longPlatTime records when a ball-carrying platform was generated, and hasBalls is left
		// set for use after this call.
		if(platLength > 80 && goBalls) {
			longPlatTime = Time.time;
			hasBalls = true;
		}
		// Platforms over 80 tiles without balls are always split; those of 41 to 80 are split only
		// when rand is above 65.
		if(platLength > 40 && !hasBalls) {
			if(rand > 65 || platLength > 80) {
				platRand = true;
			}
		}
		for(int i = infCol; i < infCol + platLength; i++) {
			objCount++;
			if(platRand) {
				if(platLength > 80) {
					// Solid tiles are skipped for objCount 20 to 35 and, on platforms over 80, 50
					// to 65. Each skipped run is 16 columns, exactly the width CreateCrumbler
					// fills starting at objCount 20 and 50.
					if(objCount < 20 || (objCount > 35 && objCount < 50 || objCount > 65)) {
						AssignObject(3, i, infRow, 0f, 0f, 0f, 0);
						roll = UnityEngine.Random.Range(0, 100);
						if(roll >= 50) {
							AssignIcicle(UnityEngine.Random.Range(17, 20), i, infRow, 0f, 11f);
						}
					}
				}
				if(platLength <= 80) {
					if(objCount < 20 || objCount > 35) {
						AssignObject(3, i, infRow, 0f, 0f, 0f, 0);
						roll = UnityEngine.Random.Range(0, 100);
						if(roll >= 50) {
							AssignIcicle(UnityEngine.Random.Range(17, 20), i, infRow, 0f, 11f);
						}
					}
				}
				if( (objCount == 20 && platLength > 40) || (objCount == 50 && platLength > 80) ) {
					CreateCrumbler(i, infRow);
				}
			}
			if(!platRand) {
				AssignObject(3, i, infRow, 0f, 0f, 0f, 0);
				roll = UnityEngine.Random.Range(0, 100);
				if(roll >= 50) {
					AssignIcicle(UnityEngine.Random.Range(17, 20), i, infRow, 0f, 11f);
				}
			}
			// When rand is above 60, objNum 11 coins go on tiles that are multiples of 2, 3 or 5,
			// and objNum 10 on multiples of 7, three rows above the platform; a tile like 14 gets
			// both.
			if(rand > 60) {
				if(objCount % 2 == 0 || objCount % 3 == 0 || objCount % 5 == 0) {
					AssignCollectible(11, i, infRow - 3, 0f, 0f, 0f, 0, false);
				}
				if(objCount % 7 == 0) {
					AssignCollectible(10, i, infRow - 3, 0f, 0f, 0f, 0, false);
				}
			}
			if(goSmash && objCount % (platLength - 2) == 0) { //Spawn smash impact
				AssignObject(12, i, infRow - 1, 0f, 10f, 0f, 0);
			}
			// The spacing grows with the speed factor, 15 tiles at factor 1. Multiples of twice
			// that place an objNum 13 ball sixteen rows up and other multiples an objNum 14 three
			// rows up, only while objCount is below platLength minus 60; for 100 tiles that is
			// objNum 14 at 15 and objNum 13 at 30.
			if(hasBalls) {
				int offsetCount = (int)(15f * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor);
				if(objCount % (offsetCount*2) == 0 && objCount < platLength - 60) {
					AssignIceBall(13, i, infRow - 16, 0f, 0f); //Ice ball 
				}
				else if(objCount % offsetCount == 0 && objCount < platLength - 60) { //Ice ball end
					AssignIceBall(14, i, infRow - 3, 0f, 0f);
				}
			}
		}
		
		// The cursor lands on the end cap's column, with the cap shifted 38 units left to meet the
		// last tile.
		infCol += platLength;
		
		//Create platform end
		AssignObject(4, infCol, infRow, -38f, 0f, 0f, 0);
		roll = UnityEngine.Random.Range(0, 100);
		if(roll >= 50) {
			AssignIcicle(UnityEngine.Random.Range(17, 20), infCol, infRow, 0f, 11f);
		}
	}
}
