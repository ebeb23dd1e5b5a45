/*
 * Holds the state and rules of one playable level in a side-scrolling runner. The level number
 * picks the world (one of five bands of five levels, plus five infinite levels), and the world
 * picks prefab, sound and scene names. Per-profile progress such as collected coins and crates,
 * clear counts, best distance and metrics is stored in PlayerPrefs under keys built from the
 * profile id plus the level number or the world code. Level building runs in this order:
 * ParseLevelData loads the bytes and resets the counters, then PlaceGameObject puts each object on
 * a grid through AssignObjecti or AssignCollectiblei and adds it to GameObjectsArray. During play,
 * MoveCharacter moves the player, camera and fog of death and calls BuildNextAssets.
 * BuildNextAssets, ResetLevel(GameObject) and DestroyEntireLevel all move the shared cursor
 * ObjectResetIndexStart through that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Most members are virtual, so a derived level type can replace prefab names, sounds, gravity,
/// movement or engagement handling while keeping the persistence and list management defined here.
/// </summary>
public class GameLevel
{
    /// <summary>
    /// Character codes that CurrentWorld returns and that the switches below test. The base
    /// CurrentWorld only returns the five plain codes; the INF_ codes are matched only in
    /// StartWorldAnimationString and PlaceCharactersIntoTheLevel.
    /// </summary>
    public class WorldTypes
    {
        public const char GRAVE = 'A';
        public const char MECH = 'B';
        public const char ICE = 'C';
        public const char JUNGLE = 'D';
        public const char LAVA = 'F';
        public const char INF_GRAVE = 'V';
        public const char INF_MECH = 'W';
        public const char INF_ICE = 'X';
        public const char INF_JUNGLE = 'Y';
        public const char INF_LAVA = 'Z';
    }

    /// <summary>
    /// Speeds are multiplied by Time.deltaTime and popInBuffer to get units per frame; for example
    /// 9 at 60 frames per second gives 9 * (1/60) * 38 = 5.7 units each frame.
    /// </summary>
    public const float Playing_SpeedFaster = 12f;
    public const float Playing_SpeedFaster2 = 14f;
    public const float Playing_SpeedFastest = 13f;
    public const float Playing_SpeedStop = 0f;

    public const float Playing_SpeedSlow = 5f;
    public const float Playing_SpeedSlow2 = 7f;
    public const float Playing_SpeedDrift = 2f;

    public const float Playing_SpeedJungle = 9f;
    public const float Playing_SpeedNorm = 9f;
    public const float Playing_SpeedFast = 10f;
    public const float Playing_SpeedFast2 = 10f;

    public const float Playing_SpeedVineJump = 8f;

#region general constants
    /// <summary>
    /// Serves as the horizontal scale throughout the class: the grid column width in AssignObjecti
    /// and AssignCollectiblei, the per-frame distance multiplier, the rubble spawn margin, the
    /// padding added to the pop-in distance and the default _moveSpeed.
    /// </summary>
    private const float popInBuffer = 38;
    #endregion

    #region generalProperty

    public GameProfile CurrentProfile;

    /// <summary>
    /// Each placed level object, in the order PlaceGameObject registered it. BuildNextAssets walks
    /// it forward and ResetLevel(GameObject) walks it backward from ObjectResetIndexStart, so it is
    /// expected to be ordered by increasing x.
    /// </summary>
    public List<GameObject> GameObjectsArray = new List<GameObject>();
    public GameObject WorldEnvironment;
    /// <summary>
    /// Non-generic queue of inactive rubble objects. CollectNextGroundRubble fills it and
    /// SpawnNextGroundRubble takes from the front, casting each entry back to GameObject.
    /// </summary>
    public Queue GroundRubble = new Queue();
    private float _cameraRotation = 0f;
    /// <summary>
    /// Set once through the GameCamera setter, which ignores any later assignment while a camera is
    /// held.
    /// </summary>
    protected GameObject _GameCamera = null;
    #endregion

    #region Fireball stuff
    /// <summary>
    /// Both counts are clamped at zero by their property setters, and UnloadLevel zeroes them.
    /// </summary>
    private int _fireballCount = 0;
    private int _iceBallCount = 0;
    private AudioClip _soundtrack;
    private AudioClip _ambientTrack;
    #endregion

    #region Sound Fx
    /// <summary>
    /// Each picker property indexes one of these arrays, so the matching Create method must run
    /// before the first read; ClearAllSoundArrays sets them back to null.
    /// </summary>
    public AudioClip grabVineSound;
    public AudioClip[] destroyTombSound;
    public AudioClip[] destroyTreeSound;
    public AudioClip[] destroyFenceSound;
    public AudioClip[] deathFireballSound;
    public AudioClip[] deathRobotSound;
    public AudioClip[] deathGatorSound;
    public AudioClip[] flipSound;
    public AudioClip[] rollSound;
    public AudioClip[] selectPlayerSound;
    public AudioClip[] footsteps;
    public AudioClip[] punches;

    #endregion

    #region level Stuff
    protected float current_level_speed;
    public GameObject PowerUp_Wings;
    public GameObject PowerUp_Goggles;
    public GameObject PowerUp_MoneyBag;
    public GameObject PowerUp_Safe;
    public GameObject PowerUp_Flag;
    /// <summary>
    /// Shared by CurrentRunDistance and CurrentRunScore; only the CurrentRunDistance setter also
    /// updates the stored best distance.
    /// </summary>
    protected float currentRunDistance = 0.0f;
    protected bool stop_player;
    protected int currentCoinsCollected = 0;
    protected int currentCratesCollectedThisRun = 0;
    /// <summary>
    /// Counts each non-crate collectible placed since the last ParseLevelData, whether or not it
    /// was already collected. MarkEntireLevelHasBeenCleared copies it into the possible-coins
    /// total.
    /// </summary>
    private int CorrectNumberOfCoinsForThisLevel = 0;
    /// <summary>
    /// The case 31 finish-line marker in PlaceGameObject sets both values, and ParseLevelData
    /// resets them before placement begins.
    /// </summary>
    public float FinishLineX = 0;
    public float FinishLineY = -1110f;
    public int LastColumnPrinted = 0;
    /// <summary>
    /// Accumulates frame time inside PlayEndOfLevel and is zeroed in its first branch.
    /// </summary>
    protected float dTime = 0f;
    /// <summary>
    /// The cursor into GameObjectsArray shared by BuildNextAssets (the last object activated),
    /// ResetLevel(GameObject) (where the backward walk resumes) and DestroyEntireLevel (the next
    /// object to destroy).
    /// </summary>
    public int ObjectResetIndexStart = 0;
    /// <summary>
    /// Cleared by ResetLevel(GameObject); MoveCamera sets it after clamping the camera once to the
    /// save point.
    /// </summary>
    protected bool SyncedWithCamera;
    private int currentLevel = 1;
    /// <summary>
    /// Stays -1 until the constructor or the GameProfileID setter runs; it is the first part of
    /// every PlayerPrefs key this class builds.
    /// </summary>
    private int gameProfileID = -1;
    #endregion

    public GameLevel() { }

    /// <summary>
    /// Only stores the profile id. LevelNumber is not set here, so InitializeTheLevel does not run
    /// and currentLevel keeps its default of 1.
    /// </summary>
    public GameLevel(int _profileID)
    {
        GameProfileID = _profileID;
    }

    /// <summary>
    /// The five infinite levels use these fixed numbers; CurrentWorld maps each one into a world
    /// band, and ParseLevelData returns null for them.
    /// </summary>
    public bool IsInfiniteWorld
    {
        get
        {
            return LevelNumber == 500 ||
                LevelNumber == 1000 ||
                LevelNumber == 1500 ||
                LevelNumber == 2000 ||
                LevelNumber == 2500;
        }
    }
    #region Physics
    /// <summary>
    /// Starts at the same 60 that xJumpSpeedStart always returns, so assigning xJumpSpeedStart to
    /// xJumpSpeedCurrent restores the start value.
    /// </summary>
    private float _xJumpSpeedCurrent = 60f;
    public float xJumpSpeedStart
    {
        get
        {
            return 60f;

        }
    }
    public float xJumpSpeedCurrent
    {
        get
        {
            return _xJumpSpeedCurrent;
        }
        set
        {
            _xJumpSpeedCurrent = value;
        }
    }
    #endregion

    #region this level stuff

    /// <summary>
    /// The name comes from the profile's current level rather than from this instance, and
    /// EndPieceRight builds the same string; a Grave world gives "BrokenPlatform_Grave_End".
    /// </summary>
    public virtual string EndPieceLeft
    {
        get
        {
            return "BrokenPlatform_" + Globals.CurrentProfile.CurrentLevelPlaying.PrefabNamePrefix + "_End";
        }
    }
    public virtual string EndPieceRight
    {
        get
        {
            return "BrokenPlatform_" + Globals.CurrentProfile.CurrentLevelPlaying.PrefabNamePrefix + "_End";
        }
    }
    /// <summary>
    /// Tests bands of five levels from the lowest up, so the first matching test wins. Level 12
    /// fails "&lt; 6" and "&lt; 11", then passes "&lt; 16" and gives ICE. Level 0 or below gives
    /// GRAVE, and level 1000 gives MECH. Numbers above 25 that are not infinite-world numbers fall
    /// through to GRAVE, although the LevelNumber setter changes 26 to 49 into 25.
    /// </summary>
    public virtual int CurrentWorld
    {
        get
        {
            if (LevelNumber < 6 || LevelNumber == 500)
                return WorldTypes.GRAVE;
            else
            if (LevelNumber < 11 || LevelNumber == 1000)
                return WorldTypes.MECH;
            else
            if (LevelNumber < 16 || LevelNumber == 1500)
                return WorldTypes.ICE;
            else
            if (LevelNumber < 21 || LevelNumber == 2000)
                return WorldTypes.JUNGLE;
            else
            if (LevelNumber < 26 || LevelNumber == 2500)
                return WorldTypes.LAVA;

            return WorldTypes.GRAVE;
        }

    }

    /// <summary>
    /// Uses the same bands as CurrentWorld and returns them as 1 to 5, so level 17 or 2000 gives 4.
    /// </summary>
    public int CurrentWorldNumber
    {
        get
        {
            if (LevelNumber < 6 || LevelNumber == 500)
                return 1;
            else
            if (LevelNumber < 11 || LevelNumber == 1000)
                return 2;
            else
            if (LevelNumber < 16 || LevelNumber == 1500)
                return 3;
            else
            if (LevelNumber < 21 || LevelNumber == 2000)
                return 4;
            else
            if (LevelNumber < 26 || LevelNumber == 2500)
                return 5;

            return 1;
        }
    }

    /// <summary>
    /// Level 1 always counts as watched, and so does any other nonzero level whose number mod 5 is
    /// not 1. Only levels 6, 11, 16, 21 (and level 0) read the stored flag, which must equal 2. For
    /// example, level 7 gives 7 % 5 = 2, so it is true, while level 11 gives 1, so it depends on
    /// the flag.
    /// </summary>
    public bool CutsceneWatched
    {
        get
        {
            return PlayerPrefs.GetInt(LevelPrefsKey + "sceneWatched", 0) == 2 || ((((currentLevel % 5) != 1) && currentLevel != 0) || currentLevel == 1);
        }
        set
        {
            PlayerPrefs.SetInt(LevelPrefsKey + "sceneWatched", value ? 2 : 0);
        }
    }

    /// <summary>
    /// Scales the player's horizontal step in MoveCurrentPlayer and PlayEndOfLevel. PlayEndOfLevel
    /// also uses its value as a countdown state from 1 down to -3.
    /// </summary>
    public float PlayingSpeedFactor
    {
        get
        {
            return playingSpeedFactor;
        }
        set
        {
            playingSpeedFactor = value;
        }
    }

    /// <summary>
    /// Scales the camera step and the fog speed in MoveCharacter. Engagements lower it (0.1 to
    /// 0.5), ExecuteDisengageEnemy sets it from the player's recovery speed, and MoveFogOfDeath
    /// puts it back to 1 once the fog has fallen far enough behind.
    /// </summary>
    public float CameraSpeedFactor
    {
        get
        {
            return cameraSpeedFactor;
        }
        set
        {
            cameraSpeedFactor = value;
        }
    }

    public float CameraRotation
    {
        get
        {
            return _cameraRotation;
        }
        set
        {
            _cameraRotation = value;
        }
    }

    /// <summary>
    /// Set-once: the first non-null assignment sticks and later assignments are ignored.
    /// </summary>
    public GameObject GameCamera
    {
        get
        {
            return _GameCamera;
        }
        set
        {
            if (_GameCamera == null)
                _GameCamera = value;
        }
    }


    /// <summary>
    /// Coroutine that turns the camera's z angle toward CameraRotation, 1.75 degrees per step when
    /// going down and 0.5 when going up. It clamps at the target so the loop's exact-equality test
    /// ends. For example, z 10 toward 5 goes 8.25, 6.5, then 4.75, which is clamped to 5, and
    /// ApplyNewGravity then runs. With no camera it ends at once and ApplyNewGravity is not called.
    /// </summary>
    public IEnumerator RotateTheCamera()
    {

        if (GameCamera != null)
        {
            Vector3 cameraAngle = GameCamera.transform.eulerAngles;

            do
            {
                // Waits for the current frame's deltaTime in seconds, so the turn rate depends on
                // the frame rate.
                yield return new WaitForSeconds(Time.deltaTime);
                if (cameraAngle.z > CameraRotation)
                {
                    cameraAngle.z -= 1.75f;

                    if (cameraAngle.z < CameraRotation)
                    {
                        cameraAngle.z = CameraRotation;
                    }
                }
                else
                if (cameraAngle.z < CameraRotation)
                {
                    cameraAngle.z += 0.5f;

                    if (cameraAngle.z > CameraRotation)
                    {
                        cameraAngle.z = CameraRotation;
                    }
                }

                // Angles are changed on a local copy and written back whole, because the z
                // component of a Transform's eulerAngles cannot be set in place.
                GameCamera.transform.eulerAngles = cameraAngle;
            } while (cameraAngle.z != CameraRotation);

            ApplyNewGravity();
        }
    }

    /// <summary>
    /// Hook called after a camera rotation finishes; the base version does nothing.
    /// </summary>
    protected virtual bool ApplyNewGravity()
    {
        return true;
    }

    /// <summary>
    /// Setting the level number refreshes the run state and calls InitializeTheLevel, so any object
    /// that changes levels gets its run distance and checkpoint reset too.
    /// </summary>
    public int LevelNumber
    {

        get
        {
            return currentLevel;
        }
        set
        {
            currentLevel = value;
            // Numbers from 26 to 49 become 25; for example 30 is stored as 25, while 50 and above
            // are kept.
            if (currentLevel > 25 && currentLevel < 50) { currentLevel = 25; }
            // Changing level zeroes this run's coin and crate tallies and forgets the cached clear
            // count before the level is re-initialised.
            CurrentCoinValueCollectedThisRun = CurrentCratesCollectedThisRun = 0;
            // Forgetting the cached value makes the next CurrentClearRun read load the clear count
            // from the new level's key.
            CurrentClearRun = -1;

            InitializeTheLevel();
        }
    }
	
	public virtual float LeftWorldTriggerOriginalOffset {
		get {
			return -500;
		}
	}
    public virtual float fallSpeedCheck
    {
        get
        {
            return -1f;
        }
    }
    public virtual string WalkAnim
    {
        get
        {
            return "Run";
        }
    }
    #endregion

    #region fireballs stuff

    /// <summary>
    /// Negative assignments are stored as zero; for example setting -3 leaves 0.
    /// </summary>
    public int FireballCount
    {
        get
        {
            return _fireballCount;
        }
        set
        {
            _fireballCount = value;
            if (_fireballCount < 0)
            {
                _fireballCount = 0;
            }
        }
    }
    public int IceBallCount
    {
        get
        {
            return _iceBallCount;
        }
        set
        {
            _iceBallCount = value;
            if (_iceBallCount < 0)
            {
                _iceBallCount = 0;
            }
        }
    }
    #endregion

    #region Audio

    /// <summary>
    /// Each read drops the previous clip, forces a garbage collection and loads again, so callers
    /// should keep the result instead of reading repeatedly. A Grave world loads
    /// "_Sounds/_Track_Grave"; a missing asset gives null.
    /// </summary>
    public AudioClip Soundtrack
    {
        get
        {

            _soundtrack = null;
            System.GC.Collect();

            _soundtrack = Resources.Load("_Sounds/_Track_" + PrefabNamePrefix) as AudioClip;
            return _soundtrack;

        }
    }

    /// <summary>
    /// Same reload-on-read pattern as Soundtrack, using "_Sounds/_Ambient_" plus the world prefix.
    /// </summary>
    public AudioClip AmbientTrack
    {
        get
        {
            _ambientTrack = null;
            System.GC.Collect();

            _ambientTrack = Resources.Load("_Sounds/_Ambient_" + PrefabNamePrefix) as AudioClip;
            return _ambientTrack;
        }
    }

    /// <summary>
    /// Hook for filling the sound arrays; the base version loads nothing.
    /// </summary>
    public virtual void CreateSoundArrays()
    {

    }
    /// <summary>
    /// Nulls the vine clip and each clip array, then forces a collection so unloaded clips can be
    /// freed. Any picker property read after this needs its Create method to run again.
    /// </summary>
    protected void ClearAllSoundArrays()
    {
        destroyTombSound = null;
        destroyTreeSound = null;
        destroyFenceSound = null;
        deathFireballSound = null;
        deathRobotSound = null;
        deathGatorSound = null;
        flipSound = null;
        rollSound = null;
        selectPlayerSound = null;
        punches = null;
        footsteps = null;
        grabVineSound = null;

        System.GC.Collect();
    }

    public virtual AudioClip CutsceneOneShot
    {

        get
        {
            // For example "_Sounds/_Ice_Cutscene_OneShot" in an Ice world.
            return Resources.Load("_Sounds/_" + PrefabNamePrefix + "_Cutscene_OneShot") as AudioClip;
        }


    }
    public virtual AudioClip CutsceneAmbience
    {
        get
        {
            return Resources.Load("_Sounds/_" + PrefabNamePrefix + "_Cutscene_AmbienceLoop") as AudioClip;
        }
    }
    /// <summary>
    /// Loads four clips named "_Sounds/_Grave_Destroy_Headstone_0" through "_3", whatever the
    /// world; an asset that cannot be loaded leaves a null entry.
    /// </summary>
    public virtual void CreateDestroyTombSoundArray()
    {
        destroyTombSound = new AudioClip[4];

        for (int ind = 0; ind < destroyTombSound.Length; ind++)
        {
            string sName = "_Sounds/_Grave_Destroy_Headstone_" + ind;

            destroyTombSound[ind] = Resources.Load(sName) as AudioClip;
        }
    }
    public virtual AudioClip DestroyTombSound
    {
        get
        {
            // The integer Random.Range excludes its upper bound, so the pick is 0 to Length - 1;
            // this holds for each picker below.
            return destroyTombSound[UnityEngine.Random.Range(0, destroyTombSound.Length)];
        }
    }

    /// <summary>
    /// Uses the world prefix, so an Ice world loads "_Sounds/_Ice_Destroy_Tree_0" through "_3".
    /// </summary>
    public virtual void CreateDestroyTreeSoundArray()
    {
        destroyTreeSound = new AudioClip[4];

        for (int ind = 0; ind < destroyTreeSound.Length; ind++)
        {
            string sName = "_Sounds/_" + PrefabNamePrefix + "_Destroy_Tree_" + ind;
            destroyTreeSound[ind] = Resources.Load(sName) as AudioClip;
        }
    }
    public virtual AudioClip DestroyTreeSound
    {
        get
        {
            return destroyTreeSound[UnityEngine.Random.Range(0, destroyTreeSound.Length)];
        }
    }

    public virtual void CreateDestroyFenceSoundArray()
    {
        destroyFenceSound = new AudioClip[4];

        for (int ind = 0; ind < destroyFenceSound.Length; ind++)
        {
            string sName = "_Sounds/_" + PrefabNamePrefix + "_Destroy_Fence_" + ind;

            destroyFenceSound[ind] = Resources.Load(sName) as AudioClip;
        }
    }
    public virtual AudioClip DestroyFenceSound
    {
        get
        {
            return destroyFenceSound[UnityEngine.Random.Range(0, destroyFenceSound.Length)];
        }
    }

    /// <summary>
    /// The clip name uses the current player's object name with "Player" removed; a player named
    /// "PlayerX" gives "_Sounds/_CharX_Death_Fireball_0" through "_3". This needs a current player.
    /// </summary>
    public virtual void CreateDeathFireballSoundArray()
    {
        deathFireballSound = new AudioClip[4];

        for (int ind = 0; ind < deathFireballSound.Length; ind++)
        {
            string sName = "_Sounds/_Char" + Globals.CurrentProfile.CurrentPlayer.name.Replace("Player", string.Empty) + "_Death_Fireball_" + ind;

            deathFireballSound[ind] = Resources.Load(sName) as AudioClip;
        }
    }
    public virtual AudioClip DeathFireballSound
    {
        get
        {
            return deathFireballSound[UnityEngine.Random.Range(0, deathFireballSound.Length)];
        }
    }

    /// <summary>
    /// Same naming as the fireball set, with three "_Death_Robot_" clips.
    /// </summary>
    public virtual void CreateDeathRobotSoundArray()
    {
        deathRobotSound = new AudioClip[3];

        for (int ind = 0; ind < deathRobotSound.Length; ind++)
        {
            string sName = "_Sounds/_Char" + Globals.CurrentProfile.CurrentPlayer.name.Replace("Player", string.Empty) + "_Death_Robot_" + ind;

            deathRobotSound[ind] = Resources.Load(sName) as AudioClip;
        }
    }
    public virtual AudioClip DeathRobotSound
    {
        get
        {
            return deathRobotSound[UnityEngine.Random.Range(0, deathRobotSound.Length)];
        }
    }

    /// <summary>
    /// Same naming as the fireball set, with four "_Death_Gator_" clips.
    /// </summary>
    public virtual void CreateDeathGatorSoundArray()
    {
        deathGatorSound = new AudioClip[4];

        for (int ind = 0; ind < deathGatorSound.Length; ind++)
        {
            string sName = "_Sounds/_Char" + Globals.CurrentProfile.CurrentPlayer.name.Replace("Player", string.Empty) + "_Death_Gator_" + ind;

            deathGatorSound[ind] = Resources.Load(sName) as AudioClip;
        }
    }
    public virtual AudioClip DeathGatorSound
    {
        get
        {
            return deathGatorSound[UnityEngine.Random.Range(0, deathGatorSound.Length)];
        }
    }

    public virtual AudioClip FlipSound
    {
        get
        {
            return flipSound[UnityEngine.Random.Range(0, flipSound.Length)];
        }
    }

    /// <summary>
    /// Loads two clips per character, "_Char&lt;name&gt;_Flip_0" and "_1".
    /// </summary>
    public virtual void CreateFlipSoundArray()
    {
        flipSound = new AudioClip[2];

        for (int ind = 0; ind < flipSound.Length; ind++)
        {
            string sName = "_Sounds/_Char" + Globals.CurrentProfile.CurrentPlayer.name.Replace("Player", string.Empty) + "_Flip_" + ind;

            flipSound[ind] = Resources.Load(sName) as AudioClip;
        }
    }

    public virtual AudioClip RollSound
    {
        get
        {
            return rollSound[UnityEngine.Random.Range(0, rollSound.Length)];
        }
    }

    /// <summary>
    /// Three clips per character, named with "_DiveRoll_" instead of "Roll".
    /// </summary>
    public virtual void CreateRollSoundArray()
    {
        rollSound = new AudioClip[3];

        for (int ind = 0; ind < rollSound.Length; ind++)
        {

            string sName = "_Sounds/_Char" + Globals.CurrentProfile.CurrentPlayer.name.Replace("Player", string.Empty) + "_DiveRoll_" + ind;
            rollSound[ind] = Resources.Load(sName) as AudioClip;
        }
    }

    public virtual AudioClip SelectPlayerSound
    {
        get
        {
            return selectPlayerSound[UnityEngine.Random.Range(0, selectPlayerSound.Length)];
        }
    }

    /// <summary>
    /// Fourteen clips with the prefix "_Sounds/Generic", which has no underscore before the
    /// character name.
    /// </summary>
    public virtual void CreateSelectPlayerArray()
    {
        selectPlayerSound = new AudioClip[14];

        for (int ind = 0; ind < selectPlayerSound.Length; ind++)
        {
            string sName = "_Sounds/Generic" + Globals.CurrentProfile.CurrentPlayer.name.Replace("Player", string.Empty) + "_Select_" + ind;
            selectPlayerSound[ind] = Resources.Load(sName) as AudioClip;

        }
    }

    public virtual AudioClip Footstep
    {
        get
        {
            return footsteps[UnityEngine.Random.Range(0, footsteps.Length)];
        }
    }
    /// <summary>
    /// Combines world and character: a Grave world with player "PlayerX" loads
    /// "_Sounds/_GraveX_Footstep_0" through "_3".
    /// </summary>
    public virtual void CreateFootstepArray()
    {

        footsteps = new AudioClip[4];

        for (int ind = 0; ind < footsteps.Length; ind++)
        {
            string sName = "_Sounds/_" + PrefabNamePrefix + Globals.CurrentProfile.CurrentPlayer.name.Replace("Player", string.Empty) + "_Footstep_" + ind;

            footsteps[ind] = Resources.Load(sName) as AudioClip;
        }

    }
    public virtual AudioClip Punches
    {
        get
        {
            return punches[UnityEngine.Random.Range(0, punches.Length)];
        }
    }
    /// <summary>
    /// Six clips, named like the footsteps with "_Punch_".
    /// </summary>
    public virtual void CreatePunchesArray()
    {
        punches = new AudioClip[6];

        for (int ind = 0; ind < punches.Length; ind++)
        {
            string sName = "_Sounds/_" + PrefabNamePrefix + Globals.CurrentProfile.CurrentPlayer.name.Replace("Player", string.Empty) + "_Punch_" + ind;
            punches[ind] = Resources.Load(sName) as AudioClip;
        }

    }

    public virtual Vector3 Gravity
    {
        get
        {
            return new Vector3(0f, -1500f, 0f);

        }
    }

    #endregion

    #region death
    public int ExecuteDeath(int _num)
    {
        return Globals.CurrentProfile.CurrentPlayer.ExecuteDeath(_num);
    }

    #endregion

    #region finding objects in a level

    /// <summary>
    /// Used in asset paths for sounds and prefabs. It returns an empty string only for codes
    /// outside the five plain worlds, which the base CurrentWorld never returns.
    /// </summary>
    public virtual string PrefabNamePrefix
    {
        get
        {
            switch (CurrentWorld)
            {
                case WorldTypes.GRAVE:
                    return "Grave";
                case WorldTypes.MECH: return "Mech";
                case WorldTypes.ICE: return "Ice";
                case WorldTypes.JUNGLE: return "Jungle";
                case WorldTypes.LAVA: return "Lava";
            }
            return string.Empty;
        }
    }

    #endregion

    #region EpartsForTheLevel

    /// <summary>
    /// Level within the world is LevelNumber mod 5 with 0 shown as 5: level 7 shows "Level 2",
    /// while levels 10 and 500 show "Level 5".
    /// </summary>
    public virtual string WorldDescriptionText
    {
        get
        {
            switch (CurrentWorld)
            {
                case WorldTypes.GRAVE:
                    return "Zombification Emancipation -- Level " + (((LevelNumber % 5) == 0) ? 5 : (LevelNumber % 5));

                case WorldTypes.MECH:
                    return "Robotic Rebellion  -- Level "
                        + (((LevelNumber % 5) == 0) ? 5 : (LevelNumber % 5));
                case WorldTypes.ICE:
                    return "Snowpocalypse -- Level "
                        + (((LevelNumber % 5) == 0) ? 5 : (LevelNumber % 5));
                case WorldTypes.JUNGLE:
                    return "Rumble in the Jungle -- Level "
                        + (((LevelNumber % 5) == 0) ? 5 : (LevelNumber % 5));
                case WorldTypes.LAVA:
                    return "Lavaliscious -- Level "
                        + (((LevelNumber % 5) == 0) ? 5 : (LevelNumber % 5));
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Each world has its own part prefab; the lookup is logged every time it is asked for.
    /// </summary>
    public virtual GameObject WorldEmanPartAvatar
    {
        get
        {
            Globals.DebuggerLog("Asking for EmanPart avatar:" + CurrentWorld + ":*************");
            switch (CurrentWorld)
            {
                case WorldTypes.GRAVE:
                    return Resources.Load("_WorldPrefabs/_Shared/_Eparts/eFeet") as GameObject;

                case WorldTypes.MECH:
                    return Resources.Load("_WorldPrefabs/_Shared/_Eparts/eLegs") as GameObject;

                case WorldTypes.ICE:
                    return Resources.Load("_WorldPrefabs/_Shared/_Eparts/eChest") as GameObject;

                case WorldTypes.JUNGLE:
                    return Resources.Load("_WorldPrefabs/_Shared/_Eparts/eHands") as GameObject;

                case WorldTypes.LAVA:
                    return Resources.Load("_WorldPrefabs/_Shared/_Eparts/eHead") as GameObject;
            }
            return null;
        }
    }

    /// <summary>
    /// The getter is true when the profile's counter for this world's part is above 0, and true for
    /// any unmatched world, so GetCrateContents does not roll in that case. The setter stores the
    /// current level number for true and 0 for false.
    /// </summary>
    protected bool HasTheEmanPartAlreadyBeenCollectedForTheWorld
    {
        get
        {
            switch (CurrentWorld)
            {
                case WorldTypes.GRAVE:
                    return Globals.CurrentProfile.EmanFeetFound > 0;

                case WorldTypes.ICE:
                    return Globals.CurrentProfile.EmanChestFound > 0;

                case WorldTypes.JUNGLE:
                    return Globals.CurrentProfile.EmanHandsFound > 0;

                case WorldTypes.MECH:
                    return Globals.CurrentProfile.EmanLegsFound > 0;

                case WorldTypes.LAVA:
                    return Globals.CurrentProfile.EmanHeadFound > 0;
            }
            return true;
        }
        set
        {
            int res = 0;

            if (value)
            {
                res = LevelNumber;
            }

            switch (CurrentWorld)
            {
                case WorldTypes.GRAVE:
                    Globals.CurrentProfile.EmanFeetFound = res;
                    break;

                case WorldTypes.ICE:
                    Globals.CurrentProfile.EmanChestFound = res;
                    break;


                case WorldTypes.JUNGLE:
                    Globals.CurrentProfile.EmanHandsFound = res;
                    break;

                case WorldTypes.MECH:
                    Globals.CurrentProfile.EmanLegsFound = res;
                    break;

                case WorldTypes.LAVA:
                    Globals.CurrentProfile.EmanHeadFound = res;
                    break;
            }

        }
    }

    /// <summary>
    /// Decides what a crate yields. While this world's part is not yet found, it rolls for the
    /// part, with odds that rise as more crates in the world are collected. Otherwise, or on a
    /// failed roll, it returns a random piece of junk from the profile, which can update index_
    /// through the ref parameter.
    /// </summary>
    public GameObject GetCrateContents(ref int index_)
    {
        //If the epart has not been acquired yet,
        if (HasTheEmanPartAlreadyBeenCollectedForTheWorld == false)
        {
            Globals.DebuggerLog("looking for epart");

            //Check and see if I should spawn one
            int chance = UnityEngine.Random.Range(1, 100);
            int denominator = (26 - Globals.CurrentProfile.CurrentLevelPlaying.NumberOfCratesCollectedForThisWorld);
            // Threshold is 100 / (26 - world crates): 0 crates gives 3 (3 in 99), 6 gives 5, and
            // 25 or more gives 100, so the part is certain. Mathf.Max(1, ...) keeps the divisor
            // positive when more than 26 crates are counted.
            int threshold = 100 / Mathf.Max(1, denominator);

            if (chance <= threshold)
            {
                // Marked as found before returning, so later crates in this world stop rolling for
                // the part.
                HasTheEmanPartAlreadyBeenCollectedForTheWorld = true;

                //if I am in an eman transformation mode, offer the full avatar
                if (Globals.CurrentProfile.EmanFound)
                {
                    // When the profile already has the full set, the combined avatar prefab is
                    // returned instead of this world's single part.
                    return Resources.Load("_WorldPrefabs/_Shared/_Eparts/Junkman_Voltron") as GameObject;
                }
                else
                {
                    return WorldEmanPartAvatar;
                }
            }
            else
            {
                Globals.DebuggerLog("Epart not found");
            }
        }

        GameObject _obj = Globals.CurrentProfile.GetARandomPeiceOfJunk(ref index_);

        return _obj;
    }

   
    #endregion

    public virtual float CurrentLevelSpeed
    {
        get
        {
            return current_level_speed;
        }
        set
        {
            current_level_speed = value;
        }
    }

    #region  Levels and World "ItemCharacterisitcShortcuts"
    public void GetStartingPoint()
    {

    }

    public bool IsPlayingAnIceWorld
    {
        get
        {
            return CurrentWorld == WorldTypes.ICE;
        }
    }

    public bool IsPlayingAGraveyardWorld
    {
        get
        {
            return CurrentWorld == WorldTypes.GRAVE;
        }
    }


    public bool IsPlayingAJungleWorld
    {
        get
        {
            return CurrentWorld == WorldTypes.JUNGLE;
        }
    }

    public bool IsPlayingAMechWorld
    {
        get
        {
            return CurrentWorld == WorldTypes.MECH;
        }
    }


    public bool IsPlayingALavaWorld
    {
        get
        {
            return CurrentWorld == WorldTypes.LAVA;
        }
    }
    #endregion

    #region playerPRefs

    /// <summary>
    /// Part of every PlayerPrefs key, so changing it switches all stored stats to another profile's
    /// entries.
    /// </summary>
    public int GameProfileID
    {
        get
        {
            return gameProfileID;
        }
        set
        {
            gameProfileID = value;
        }
    }

    /// <summary>
    /// Profile id, Globals.Prefix and level number joined; each per-level stat adds its own suffix,
    /// such as "tj" for jumps or "bcolect" plus an index for a crate.
    /// </summary>
    private string LevelPrefsKey
    {
        get { return GameProfileID + Globals.Prefix + LevelNumber; }
    }
    /// <summary>
    /// Shared by the levels of one world. CurrentWorld is an int, so the world code enters the key
    /// as a number rather than as a letter.
    /// </summary>
    private string WorldPrefsKey
    {
        get { return GameProfileID + Globals.Prefix + CurrentWorld; }
    }

    #region which character was used on this level
    /// <summary>
    /// Read-then-write increment of how often the given character was picked on this level.
    /// </summary>
    public void AddToPlayerPickedMetric(GamePlayer _player)
    {
        PlayerPrefs.SetInt(LevelPrefsKey + _player.WhoAmI + "pc", GetPlayerChoiceAmount(_player.WhoAmI) + 1);
    }

    public int GetPlayerChoiceAmount(int _characterType)
    {
        return PlayerPrefs.GetInt(LevelPrefsKey + _characterType + "pc", 0);
    }
    #endregion

    #region number of jumps

    public int NumberOfTimesJumped
    {
        get
        {
            return PlayerPrefs.GetInt(LevelPrefsKey + "tj", 0);
        }
        set
        {
            PlayerPrefs.SetInt(LevelPrefsKey + "tj", value);
        }
    }

    #endregion
    #endregion

    #region tJUNGLE

    /// <summary>
    /// Returns the avatar's direct child named "Gun", or null when there is none.
    /// </summary>
    public Transform MyGun(GameObject _avatar)
    {
        return _avatar.transform.Find("Gun");
    }

    #endregion

    #region EnironmentSequencesRelatedShortcuts
    #region Animations


    /// <summary>
    /// Maps plain and infinite codes of each world to the same start animation; unmatched codes
    /// give an empty string.
    /// </summary>
    public string StartWorldAnimationString
    {
        get
        {
            switch (CurrentWorld)
            {
                case WorldTypes.GRAVE:
                case WorldTypes.INF_GRAVE:
                    return "Start_Grave";
                case WorldTypes.MECH:
                case WorldTypes.INF_MECH:
                    return "Start_Mech";
                case WorldTypes.ICE:
                case WorldTypes.INF_ICE:
                    return "Start_Ice";
                case WorldTypes.JUNGLE:
                case WorldTypes.INF_JUNGLE:
                    return "Start_Jungle";
                case WorldTypes.LAVA:
                case WorldTypes.INF_LAVA:
                    return "Start_Lava";
            }
            return string.Empty;

        }
    }

    public string CheckpointStartAnimationString
    {
        get
        {
            return "CheckpointStart";
        }
    }

    #endregion


    #region CutScene
    /// <summary>
    /// Per-world counter: the getter is true once the counter is above zero, setting true adds one
    /// and setting false resets it to zero.
    /// </summary>
    public bool PlayerHasLevelIntro
    {
        get
        {
            return PlayerPrefs.GetInt(WorldPrefsKey + "pdsintro", 0) > 0;
        }
        set
        {
            PlayerPrefs.SetInt(WorldPrefsKey + "pdsintro", value ? PlayerPrefs.GetInt(WorldPrefsKey + "pdsintro", 0) + 1 : 0);
        }
    }

    #endregion

    #region Powers up

    /// <summary>
    /// Places the safe only when both the stored crate count and coin count reach their possible
    /// totals for this level, so it needs PlacePowerUpItems to have found PowerUp_Safe first.
    /// </summary>
    public virtual bool DoesPlayerGetTheSafe()
    {
        if (NumberOfCratesCollectedForThisLevel >= PossibleNumberOfCratesCollectedForThisLevel &&
            NumberOfCoinsCollectedForThisLevel >= PossibleNumberOfCoinsCollectedForThisLevel)
        {
            PlaceSafeAtGoal();
            return true;
        }
        else
        {
            return false;
        }
    }
    protected void PlaceSafeAtGoal()
    {
        // The safe floats 150 units right of and 75 above the finish line, 100 units past the
        // money bag placed in PlacePowerUpItems.
        PowerUp_Safe.GetComponent<FloatStuff>().startPos = new Vector3(FinishLineX + 150f, FinishLineY + 75f, -358f);
        PowerUp_Safe.GetComponent<PowerUpFX>().EnablePowerUp(true);
    }

    /// <summary>
    /// Unequips wings, goggles and flag on the profile's three characters. It then finds the five
    /// power-up objects by name, which requires each to exist in the scene, parks them, stops their
    /// effect coroutines and re-enables only the ones this level or the profile grants.
    /// </summary>
    public virtual void PlacePowerUpItems()
    {
        Globals.CurrentProfile.Nick.WingsAreEquipped = false;
        Globals.CurrentProfile.Eman.WingsAreEquipped = false;
        Globals.CurrentProfile.Jane.WingsAreEquipped = false;

        Globals.CurrentProfile.Nick.GogglesAreEquipped = false;
        Globals.CurrentProfile.Eman.GogglesAreEquipped = false;
        Globals.CurrentProfile.Jane.GogglesAreEquipped = false;

        Globals.CurrentProfile.Nick.FlagIsEquipped = false;
        Globals.CurrentProfile.Eman.FlagIsEquipped = false;
        Globals.CurrentProfile.Jane.FlagIsEquipped = false;

        PowerUp_Wings = null;
        PowerUp_Goggles = null;
        PowerUp_MoneyBag = null;
        PowerUp_Safe = null;
        PowerUp_Flag = null;

        PowerUp_Wings = GameObject.Find("_PowerUp_Wings");
        PowerUp_Goggles = GameObject.Find("_PowerUp_Goggles");
        PowerUp_MoneyBag = GameObject.Find("_PowerUp_MoneyBag");
        PowerUp_Safe = GameObject.Find("_PowerUp_Safe");
        PowerUp_Flag = GameObject.Find("_PowerUp_Flag");

        // Parking far below the level keeps an item out of view until a later step places or
        // enables it.
        PowerUp_Wings.transform.localPosition = new Vector3(0, -50000, 0);
        PowerUp_Goggles.transform.localPosition = new Vector3(0, -50000, 0);
        PowerUp_MoneyBag.transform.localPosition = new Vector3(0, -50000, 0);
        PowerUp_Safe.transform.localPosition = new Vector3(0, -50000, 0);
        PowerUp_Flag.transform.localPosition = new Vector3(0, -50000, 0);

        PowerUp_Wings.GetComponent<PowerUpFX>().StopAllCoroutines();
        PowerUp_Goggles.GetComponent<PowerUpFX>().StopAllCoroutines();
        PowerUp_MoneyBag.GetComponent<PowerUpFX>().StopAllCoroutines();
        PowerUp_Safe.GetComponent<PowerUpFX>().StopAllCoroutines();
        PowerUp_Flag.GetComponent<PowerUpFX>().StopAllCoroutines();

        //Create Powerup
        if ((LevelNumber > 10 && LevelNumber < 16) || Globals.CurrentProfile.OwnsTheGoggles)
        {

            // Goggles come with levels 11 to 15 or with ownership. When resuming from a
            // checkpoint, items are placed relative to the avatar (goggles +45,+30; wings +90,+20;
            // flag +135,+20); otherwise they are offset from the level start (+150,+30; +200,+20;
            // +250,+20).
            Vector3 powerUpStartPos = Globals.CurrentProfile.CurrentLevelPlaying.InitialStartingPosition;
            if (LastCheckPointIndexCleared != 0)
            {
                powerUpStartPos.x = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x + 45;
                powerUpStartPos.y = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y + 30;
            }
            else
            {
                powerUpStartPos.x += 150;
                powerUpStartPos.y += 30;
            }

            PowerUp_Goggles.GetComponent<PowerUpFX>().EnablePowerUp(true);
            PowerUp_Goggles.GetComponent<FloatStuff>().startPos = new Vector3(powerUpStartPos.x, powerUpStartPos.y, powerUpStartPos.z);
        }
        else
        {

            PowerUp_Goggles.transform.position = new Vector3(0f, -50000f, 0f);
            PowerUp_Goggles.GetComponent<PowerUpFX>().EnablePowerUp(false);
        }

        // Wings come with levels 6 to 10 or with ownership, using the same placement rule as the
        // goggles.
        if ((LevelNumber > 5 && LevelNumber < 11) || Globals.CurrentProfile.OwnsTheWings)
        {
            Vector3 powerUpStartPos = Globals.CurrentProfile.CurrentLevelPlaying.InitialStartingPosition;
            if (LastCheckPointIndexCleared != 0)
            {
                powerUpStartPos.x = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x + 90;
                powerUpStartPos.y = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y + 20;
            }
            else
            {
                powerUpStartPos.x += 200;
                powerUpStartPos.y += 20;
            }

            PowerUp_Wings.GetComponent<PowerUpFX>().EnablePowerUp(true);
            PowerUp_Wings.GetComponent<FloatStuff>().startPos = new Vector3(powerUpStartPos.x, powerUpStartPos.y, powerUpStartPos.z);
        }
        else
        {

            PowerUp_Wings.transform.position = new Vector3(0f, -50000f, 0f);
            PowerUp_Wings.GetComponent<PowerUpFX>().EnablePowerUp(false);
        }

        // The flag depends only on ownership, not on the level number.
        if (Globals.CurrentProfile.OwnsTheFlag)
        {
            Vector3 powerUpStartPos = Globals.CurrentProfile.CurrentLevelPlaying.InitialStartingPosition;
            if (LastCheckPointIndexCleared != 0)
            {
                powerUpStartPos.x = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x + 135;
                powerUpStartPos.y = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y + 20;
            }
            else
            {
                powerUpStartPos.x += 250;
                powerUpStartPos.y += 20;
            }

            PowerUp_Flag.GetComponent<PowerUpFX>().EnablePowerUp(true);
            PowerUp_Flag.GetComponent<FloatStuff>().startPos = new Vector3(powerUpStartPos.x, powerUpStartPos.y, powerUpStartPos.z);
        }
        else
        {

            PowerUp_Flag.transform.position = new Vector3(0f, -50000f, 0f);
            PowerUp_Flag.GetComponent<PowerUpFX>().EnablePowerUp(false);
        }

        // The money bag is always enabled, 50 right of the finish line; the safe is always parked
        // and disabled here, and DoesPlayerGetTheSafe places it later.
        PowerUp_MoneyBag.GetComponent<FloatStuff>().startPos = new Vector3(FinishLineX + 50f, FinishLineY + 75f, -358f);
        PowerUp_MoneyBag.GetComponent<PowerUpFX>().EnablePowerUp(true);

        PowerUp_Safe.GetComponent<FloatStuff>().startPos = new Vector3(0f, -50000f, 0f);
        PowerUp_Safe.GetComponent<PowerUpFX>().EnablePowerUp(false);
    }
    #endregion

    #endregion

    #region Placing characters in the game


    /// <summary>
    /// Resets the camera zoom first, then lays out the start of the level. A fresh start resets the
    /// three characters and puts them and their select buttons in a row; a checkpoint restart parks
    /// the buttons off screen and only respawns the current player. PlacePowerUpItems always runs
    /// at the end, and the result is always true.
    /// </summary>
    public virtual bool PlaceCharactersIntoTheLevel()
    {
        int spacing = 100;
        int multipler = 0;

        ResetCameraZoom();

        if (LastCheckPointIndexCleared == 0)
        {
            Globals.CurrentProfile.Nick.ResetAvatarForPlayingLevelFromTheBegining();
            Globals.CurrentProfile.Eman.ResetAvatarForPlayingLevelFromTheBegining();
            Globals.CurrentProfile.Jane.ResetAvatarForPlayingLevelFromTheBegining();
            // Lists each WorldTypes code, so with the base CurrentWorld this branch always runs.
            switch (CurrentWorld)
            {
                case WorldTypes.GRAVE:
                case WorldTypes.MECH:
                case WorldTypes.ICE:
                case WorldTypes.JUNGLE:
                case WorldTypes.LAVA:
                case WorldTypes.INF_GRAVE:
                case WorldTypes.INF_MECH:
                case WorldTypes.INF_ICE:
                case WorldTypes.INF_JUNGLE:
                case WorldTypes.INF_LAVA:
                    // multipler is post-incremented, giving button x values of -98, -273 and -448,
                    // which are 175 units apart.
                    GameObject.Find("btnSelectNick").transform.position = new Vector3(-98 - (spacing * multipler++ * 1.75f), -24f, -50f);
                    GameObject.Find("btnSelectJane").transform.position = new Vector3(-98 - (spacing * multipler++ * 1.75f), -24f, -50f);
                    GameObject.Find("btnSelectEman").transform.position = new Vector3(-98 - (spacing * multipler++ * 1.75f), -24f, -50f);
                    // Subtracting (100, -20, 0) moves left 100 and up 20, so the characters stand
                    // at save x - 100, x and x - 200, each 20 above the save point.
                    Globals.CurrentProfile.Jane.SetPlayerPostion(LastSavePoint - new Vector3(100, -20, 0), true);
                    Globals.CurrentProfile.Nick.SetPlayerPostion(LastSavePoint - new Vector3(0, -20, 0), true);
                    Globals.CurrentProfile.Eman.SetPlayerPostion(LastSavePoint - new Vector3(200, -20, 0), true);
                    break;
            }
        }
        else
        {
            if (Globals.CurrentProfile.CurrentPlayer != null)
            {
                GameObject.Find("btnSelectNick").transform.position = new Vector3(-900f, -24f, -50f);
                GameObject.Find("btnSelectJane").transform.position = new Vector3(-900f, -24f, -50f);
                GameObject.Find("btnSelectEman").transform.position = new Vector3(-900f, -24f, -50f);
                // Only reached when a current player exists; with none, a checkpoint restart moves
                // neither characters nor buttons.
                Globals.CurrentProfile.CurrentPlayer.ResetAvatarForPlayingLevelFromACheckPoint(LastSavePoint, true);

                Globals.CurrentProfile.CurrentPlayer.IsCharacterPhasingIn = true;
            }


        }
        PlacePowerUpItems();
        return true;
    }
    #endregion

    #region load scene

    /// <summary>
    /// Only the last level of worlds 1 to 4 and the five infinite levels store a scene name and
    /// return true; any other level, including 25, stores nothing and returns false.
    /// </summary>
    public bool SceneToLoadAfterFade()
    {
        switch (LevelNumber)
        {
            case 5:
                PlayerPrefs.SetString("LoadScene", "PlayMech");
                return true;
            case 10:
                PlayerPrefs.SetString("LoadScene", "PlayIce");
                return true;
            case 15:
                PlayerPrefs.SetString("LoadScene", "PlayJungle");
                return true;
            case 20:
                PlayerPrefs.SetString("LoadScene", "PlayLava");
                return true;
            case 500:
                PlayerPrefs.SetString("LoadScene", "PlayGraveInfinite");
                return true;
            case 1000:
                PlayerPrefs.SetString("LoadScene", "PlayMechInfinite");
                return true;
            case 1500:
                PlayerPrefs.SetString("LoadScene", "PlayIceInfinite");
                return true;
            case 2000:
                PlayerPrefs.SetString("LoadScene", "PlayJungleInfinite");
                return true;
            case 2500:
                PlayerPrefs.SetString("LoadScene", "PlayLavaInfinite");
                return true;
        }
        return false;
    }

    #endregion

    #region status
    #region status_Distance

    /// <summary>
    /// Every assignment also raises the stored best distance for this level when the new value is
    /// higher; assigning 0 leaves the best unchanged.
    /// </summary>
    public float CurrentRunDistance
    {
        get
        {
            return currentRunDistance;
        }
        set
        {
            currentRunDistance = value;

            MaxDistanceRun = System.Math.Max(CurrentRunDistance, MaxDistanceRun);
        }
    }

    public bool StopPlayer
    {
        set
        {
            stop_player = value;
        }
        get
        {
            return stop_player;
        }
    }


    /// <summary>
    /// Writes the same field as CurrentRunDistance but skips the best-distance update.
    /// </summary>
    public float CurrentRunScore
    {
        get
        {
            return currentRunDistance;
        }
        set
        {
            currentRunDistance = value;
        }
    }

    public float MaxDistanceRun
    {
        set
        {
            PlayerPrefs.SetFloat(LevelPrefsKey + "pmdr", value);
        }
        get
        {
            return PlayerPrefs.GetFloat(LevelPrefsKey + "pmdr", 0f);
        }
    }
    #endregion

    #region current_run_coins
    /// <summary>
    /// Run total of coin value, not coin count; each assignment raises the stored per-level best,
    /// and assigning 0 leaves it unchanged.
    /// </summary>
    public int CurrentCoinValueCollectedThisRun
    {
        get
        {
            return currentCoinsCollected;
        }
        set
        {
            currentCoinsCollected = value;

            MaxCoinsCollectedForThisLevelDurringARun = System.Math.Max(currentCoinsCollected, MaxCoinsCollectedForThisLevelDurringARun);
        }
    }

    public int MaxCoinsCollectedForThisLevelDurringARun
    {
        get
        {
            return PlayerPrefs.GetInt(LevelPrefsKey + "pmcc", 0);
        }
        set
        {
            PlayerPrefs.SetInt(LevelPrefsKey + "pmcc", value);
        }
    }
    #endregion

    #region total_number_of_times_played

    public int NumberOfTimesThisLevelWasPlayed
    {
        get
        {
            return PlayerPrefs.GetInt(LevelPrefsKey + "plplayed", 0);
        }
        set
        {
            PlayerPrefs.SetInt(LevelPrefsKey + "plplayed", value);
        }
    }

    public int NumberOfTimesDiedOnthisLevel
    {
        get { return PlayerPrefs.GetInt(LevelPrefsKey + "thisLevel", 0); }
        set
        {
            PlayerPrefs.SetInt(LevelPrefsKey + "thisLevel", value);
        }
    }

    /// <summary>
    /// True when the stored value equals the current clear-run number. Because the clear count
    /// starts at 1, a stored 0 never matches, and each level clear makes the bonus available again.
    /// </summary>
    public bool BonusClearingItemReceived
    {
        get
        {
            return PlayerPrefs.GetInt(LevelPrefsKey + "bitemcolect", 0) == CurrentClearRun;
        }
        set
        {
            PlayerPrefs.SetInt(LevelPrefsKey + "bitemcolect", value ? CurrentClearRun : 0);
        }
    }
    #endregion

    #region crates

    public int CurrentCratesCollectedThisRun
    {
        get
        {
            return currentCratesCollectedThisRun;
        }
        set
        {
            currentCratesCollectedThisRun = value;
        }
    }
    /// <summary>
    /// Reset to 0 by MarkEntireLevelHasBeenCleared; compared against
    /// PossibleNumberOfCratesCollectedForThisLevel.
    /// </summary>
    public int NumberOfCratesCollectedForThisLevel
    {
        get
        {
            return PlayerPrefs.GetInt(LevelPrefsKey + "plcratesc", 0);
        }
        set
        {
            PlayerPrefs.SetInt(LevelPrefsKey + "plcratesc", value);
        }
    }
    /// <summary>
    /// Per-world total that is never reset here; GetCrateContents reads it (through the profile's
    /// current level) to set the part odds.
    /// </summary>
    public int NumberOfCratesCollectedForThisWorld
    {
        get
        {
            return PlayerPrefs.GetInt(WorldPrefsKey + "pcratetotal", 0);
        }
        set
        {
            PlayerPrefs.SetInt(WorldPrefsKey + "pcratetotal", value);
        }
    }


    /// <summary>
    /// -1 means not yet loaded; the LevelNumber setter sets it back to -1.
    /// </summary>
    private int _currentClearRun = -1;
    /// <summary>
    /// Loads the stored clear count on first use and serves the cached number after that;
    /// MarkEntireLevelHasBeenCleared updates the cache directly.
    /// </summary>
    private int CurrentClearRun
    {
        get
        {
            if (_currentClearRun == -1)
            {
                _currentClearRun = CurrentCountOfHowManyTimesThePlayerHasClearedThisLevel;
            }

            return _currentClearRun;
        }
        set
        {
            _currentClearRun = value;
        }
    }

    /// <summary>
    /// Defaults to 1, so unset per-item markers (0) never equal it and every item reads as not yet
    /// collected.
    /// </summary>
    public int CurrentCountOfHowManyTimesThePlayerHasClearedThisLevel
    {
        get
        {
            return PlayerPrefs.GetInt(LevelPrefsKey + "pclearn", 1);
        }
        set
        {
            PlayerPrefs.SetInt(LevelPrefsKey + "pclearn", value);
        }
    }

    /// <summary>
    /// When crates and coins reach their possible totals, the clear count is raised and made
    /// current. The stored item markers still hold the old number, so every crate and coin becomes
    /// collectible again without deleting keys. For example, items marked 1 stop matching once the
    /// count becomes 2. It then zeroes the level tallies and resets the possible coins to the
    /// placed count.
    /// </summary>
    public virtual bool MarkEntireLevelHasBeenCleared()
    {
        //check and see if the level is completed

        if (NumberOfCratesCollectedForThisLevel >= PossibleNumberOfCratesCollectedForThisLevel &&
            NumberOfCoinsCollectedForThisLevel >= PossibleNumberOfCoinsCollectedForThisLevel)
        {
            Debug.Log("Cleared Level");
            CurrentCountOfHowManyTimesThePlayerHasClearedThisLevel++;
            CurrentClearRun = CurrentCountOfHowManyTimesThePlayerHasClearedThisLevel;
            NumberOfCoinsCollectedForThisLevel = 0;
            NumberOfCratesCollectedForThisLevel = 0;

            PossibleNumberOfCoinsCollectedForThisLevel = CorrectNumberOfCoinsForThisLevel;

            return true;
        }

        return false;
    }
    /// <summary>
    /// Returns false for a crate already marked in this clear run. Otherwise it stores the run
    /// number as the marker and raises the level, world and run crate counts together.
    /// </summary>
    public bool MarkCrateAsCollected(int _index)
    {
        Globals.DebuggerLog("Create Collected updating totals:" + _index);
        if (IsCrateAlreadyCollected(_index))
            return false;

        PlayerPrefs.SetInt(LevelPrefsKey + "bcolect" + _index, CurrentClearRun);

        NumberOfCratesCollectedForThisLevel++;
        NumberOfCratesCollectedForThisWorld++;
        CurrentCratesCollectedThisRun++;

        return true;
    }

    public bool IsCrateAlreadyCollected(int _index)
    {
        bool res = PlayerPrefs.GetInt(LevelPrefsKey + "bcolect" + _index, 0) == CurrentClearRun;

        return res;
    }

    #endregion

    #region coins

    public bool IsCoinAlreadyCollected(int _index)
    {
        return PlayerPrefs.GetInt(LevelPrefsKey + "ccolect" + _index, 0) == CurrentClearRun;
    }

    /// <summary>
    /// Duplicate coins in the same clear run return false. The level and world counts grow by one
    /// per coin, while the run total and the profile total grow by _value; for example, a coin
    /// worth 5 adds 1 and 5.
    /// </summary>
    public virtual bool MarkCoinAsCollected(int _index, int _value)
    {
        if (IsCoinAlreadyCollected(_index))
            return false;
        PlayerPrefs.SetInt(LevelPrefsKey + "ccolect" + _index, CurrentClearRun);

        //Update the global items
        Globals.CurrentProfile.TotalNumberOfCoins += _value;

        NumberOfCoinsCollectedForThisLevel++;
        NumberOfCoinsCollectedForThisWorld++;
        CurrentCoinValueCollectedThisRun += _value;

        return true;
    }

    public int NumberOfCoinsCollectedForThisLevel
    {
        get
        {
            return PlayerPrefs.GetInt(LevelPrefsKey + "plcoinc", 0);
        }
        set
        {
            PlayerPrefs.SetInt(LevelPrefsKey + "plcoinc", value);
        }
    }
    public int NumberOfCoinsCollectedForThisWorld
    {
        get
        {
            return PlayerPrefs.GetInt(WorldPrefsKey + "pcointotal", 0);
        }
        set
        {
            PlayerPrefs.SetInt(WorldPrefsKey + "pcointotal", value);
        }
    }
    private int _originalPossibleNumberOfCoinsCollectedForThisLevel = 570;
    /// <summary>
    /// 570 is only the starting value; ParseLevelData and AssignCollectiblei rebuild it for each
    /// loaded level.
    /// </summary>
    private int _possibleNumberOfCoinsCollectedForThisLevel = 570;

    /// <summary>
    /// After placement it equals the coins already counted for the level plus each placed non-crate
    /// collectible not yet collected; for example 40 collected and 60 remaining gives 100.
    /// </summary>
    public virtual int PossibleNumberOfCoinsCollectedForThisLevel
    {
        get
        {
            return _possibleNumberOfCoinsCollectedForThisLevel;
        }
        set
        {
            _possibleNumberOfCoinsCollectedForThisLevel = value;
        }
    }

    public virtual int PossibleNumberOfCratesCollectedForThisLevel
    {
        get
        {
            return 5;
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// -1 marks the start line as not found yet; the first left-edge piece placed by
    /// PlaceGameObject sets both values.
    /// </summary>
    public float StartLineX = -1;
    public float StartLineY = -1;
    public bool ClearLevelData = true;
    /// <summary>
    /// Recomputed by ResetCameraZoom; 465 matches the result for the default zoom of -740.
    /// </summary>
    private float _assetPopInDistance = 465f;

    #region initialization - Before the display opens


    /// <summary>
    /// Uses the first left edge when one was placed: an edge in column 1, row 10 sits at (638,
    /// 692), so the start is (850, 712, -358). Otherwise it uses a fixed point.
    /// </summary>
    public virtual Vector3 InitialStartingPosition
    {
        get
        {
            if (StartLineX > 0)
            {
                return new Vector3(StartLineX + 212f, StartLineY + 20f, -358f);
            }
            else
                return new Vector3(850f, -26f, -358f);
        }
    }

    /// <summary>
    /// Zeroing LastCheckPointIndexCleared makes the next PlaceCharactersIntoTheLevel and MoveCamera
    /// treat the run as starting from the beginning.
    /// </summary>
    public virtual void InitializeTheLevel()
    {

        CurrentRunDistance = 0f;
        LastCheckPointIndexCleared = 0;
    }

    /// <summary>
    /// Clears the run tallies, counts one more play of this level and stops forward movement.
    /// </summary>
    public virtual void ResetLevel()
    {
        CurrentCratesCollectedThisRun = 0;
        CurrentCoinValueCollectedThisRun = 0;
        NumberOfTimesThisLevelWasPlayed++;
        CurrentLevelSpeed = Playing_SpeedStop;
    }
    #endregion


    public virtual bool StartGamePlay()
    {
        Globals.CurrentProfile.CurrentPlayer.GunIsShowing = false;
        return true;
    }

    /// <summary>
    /// Reuses a queued rubble piece only when a random x velocity (-10 to 299) comes out positive;
    /// about 11 of 310 draws skip. The piece is moved to the trigger's x at the collider's height
    /// and depth and given the same random vector as linear and angular velocity. Returns true only
    /// when a piece was launched.
    /// </summary>
    public virtual bool SpawnNextGroundRubble(Vector3 _worldTriggerPosition, Vector3 _colliderPosition)
    {
        float x = 0, y = 0, z = 0;

        ///check if I have a frag
        if (GroundRubble.Count > 0)
        {

            x = UnityEngine.Random.Range(-10, 300);
            y = UnityEngine.Random.Range(-1, 700);
            z = UnityEngine.Random.Range(-200, 10);

            //pop one in
            if (x > 0)
            {
                if (GroundRubble.Count < 1)
                    return false;

                //Make sure the object is generate within the popin buffer
                float _deltaToMove_X = (_colliderPosition.x + popInBuffer) - _worldTriggerPosition.x;

                // The collider must sit less than popInBuffer behind the trigger: a collider at
                // 100 with a trigger at 130 gives 8 and spawns, while a trigger at 140 gives -2
                // and does not.
                if (_deltaToMove_X <= 0)
                    return false;

                // The entry leaves the queue before the null check, so a null entry is dropped.
                GameObject G = (GameObject)GroundRubble.Dequeue();

                if (G == null)
                {
                    return false;
                }

                Transform T = G.transform;
                Vector3 _pos = _colliderPosition;

                _pos.x = _worldTriggerPosition.x;

                T.position = _pos;
                Rigidbody R = T.rigidbody;
                Vector3 velocity_ = new Vector3(x, y, z);
                T.rigidbody.angularVelocity = velocity_;
                R.velocity = velocity_;
                G.SetActive(true);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Parks a rubble piece for reuse by deactivating it and queuing it; always returns false.
    /// </summary>
    public virtual bool CollectNextGroundRubble(GameObject _o)
    {
        GroundRubble.Enqueue(_o);
        _o.SetActive(false);
        return false;
    }


    /// <summary>
    /// Sets the possible-coins baseline to the coins already collected, before the infinite check,
    /// so this also happens for infinite levels. For other levels it loads "_Levels/level" plus the
    /// number, copies its bytes and unloads the asset. Then it resets the coin, start-line and
    /// finish-line markers that PlaceGameObject fills in.
    /// </summary>
    public virtual byte[] ParseLevelData(bool _createObjects)
    {
        byte[] res = null;
        PossibleNumberOfCoinsCollectedForThisLevel = NumberOfCoinsCollectedForThisLevel;

        if (IsInfiniteWorld)
        {
            return null;
        }

        string fileName = "_Levels/level" + LevelNumber;

        TextAsset txtAsset = Resources.Load(fileName) as TextAsset;
        res = txtAsset.bytes;
        Resources.UnloadAsset(txtAsset);

        CorrectNumberOfCoinsForThisLevel = 0;

        //Initial position of the start point - level
        StartLineX = StartLineY = -1;
        FinishLineX = 0;
        FinishLineY = -111110;

        return res;
    }
    #region buttonHandling
    #region Jump
    /// <summary>
    /// Forwards to the current player; returns false when there is none.
    /// </summary>
    public virtual bool ExecuteJumpButton(bool _pressed)
    {
        if (Globals.CurrentProfile.CurrentPlayer != null)
            return Globals.CurrentProfile.CurrentPlayer.ExecuteAJump(_pressed);
        else
            return false;
    }
    #endregion
    #region Action_Button
    public virtual bool ExecuteActionButton(bool _pressed)
    {

        if (Globals.CurrentProfile.CurrentPlayer != null)
            return Globals.CurrentProfile.CurrentPlayer.ExecuteActionButton(_pressed);
        else return false;
    }
    #endregion
    #endregion

    #region enemyFighting

    public virtual float InitFallVelocity
    {
        get
        {
            return -20f;
        }
    }

    /// <summary>
    /// Acts only while the player is fighting something. A "MegaBot" hides the gun, and anything
    /// other than a vine puts the player back to walking. It then restores the play state and
    /// normal speed, and slows the camera to 1 minus the player's recovery speed (0.25 gives 0.75).
    /// Always returns false.
    /// </summary>
    public virtual bool ExecuteDisengageEnemy(GameObject _enemy)
    {
        if (Globals.CurrentProfile.CurrentPlayer.CurrentEnemyFighting != null)
        {
            if (_enemy != null)
            {
                if (_enemy.tag == "MegaBot")
                {
                    Globals.CurrentProfile.CurrentPlayer.GunIsShowing = false;

                }
                if (_enemy.tag != "SwingVine")
                    Globals.CurrentProfile.CurrentPlayer.ExecuteWalk();
            }

            Main.gState = Main.GameState.PLAY;
            CurrentLevelSpeed = Playing_SpeedNorm;
            Globals.CurrentProfile.CurrentPlayer.CurrentState = PlayerState.PLAYING;
            CameraSpeedFactor = 1 - Globals.CurrentProfile.CurrentPlayer.RecoverySpeed;

            Globals.CurrentProfile.CurrentPlayer.CurrentEnemyFighting = null;
        }
        return false;
    }

    /// <summary>
    /// Ignored while a vine is already engaged. Otherwise the game state comes from the vine's
    /// script, the player swings and the camera slows to 0.3. Always returns true.
    /// </summary>
    public virtual bool EngageSwingVine(Collider other, GameObject vine)
    {
        if (!Globals.CurrentProfile.CurrentPlayer.vineEngaged)
        {
            Main.gState = vine.GetComponent<EnemyBaseScript>().EnemyEffectOnGamePlay;
            Globals.CurrentProfile.CurrentPlayer.CurrentState = PlayerState.VINESWING;
            Globals.CurrentProfile.CurrentPlayer.CurrentEnemyFighting = vine;
            vine.GetComponent<EnemyBaseScript>().Engage();
            CameraSpeedFactor = 0.3f;


            Globals.CurrentProfile.CurrentPlayer.ExecuteVineSwing(other);
        }
        return true;
    }
    /// <summary>
    /// Switches the game state to the enemy's effect, marks the enemy as engaged and runs the
    /// matching player reaction, often with a slower camera.
    /// </summary>
    public virtual bool ExecuteEngageEnemy(GameObject _enemy)
    {
        Main.gState = _enemy.GetComponent<EnemyBaseScript>().EnemyEffectOnGamePlay;
        Globals.CurrentProfile.CurrentPlayer.CurrentEnemyFighting = _enemy;
        _enemy.GetComponent<EnemyBaseScript>().Engage();
        Vector3 v = Vector3.zero;

        int ourDirectionOfAttack = 0;

        switch (_enemy.GetComponent<EnemyBaseScript>().EnemyEffectOnGamePlay)
        {
            case Main.GameState.SHOOTOUT:
                Globals.CurrentProfile.CurrentPlayer.ExecuteAShootout();
                CameraSpeedFactor = 0.1f;
                Globals.CurrentProfile.CurrentPlayer.GunIsShowing = true;
                break;

            case Main.GameState.TRIPPED:
                Globals.CurrentProfile.CurrentPlayer.ExecuteTripped();
                CurrentLevelSpeed = Playing_SpeedSlow;
                break;

            case Main.GameState.FIREHIT:
                Globals.CurrentProfile.CurrentPlayer.ExecuteFireHit();
                break;

            case Main.GameState.ICEHIT:
                Globals.CurrentProfile.CurrentPlayer.ExecuteIceHit();
                break;

            case Main.GameState.GATORBITE:
                Globals.CurrentProfile.CurrentPlayer.ExecuteGatorBite(_enemy.transform);
                break;

            case Main.GameState.GRABBED:

                Globals.CurrentProfile.CurrentPlayer.ExecuteAGrabbed();
                ourDirectionOfAttack = 0;

                CameraSpeedFactor = 0.5f;
                break;

            case Main.GameState.PLANTED:

                Globals.CurrentProfile.CurrentPlayer.ExecutePlanted();
                ourDirectionOfAttack = 0;
                CameraSpeedFactor = 0.5f;
                break;

            case Main.GameState.STUCK:
                ourDirectionOfAttack = 2;
                // A stuck collision removes horizontal velocity first. A bashing player then deals
                // punch damage, unless the obstacle is tagged "Wall1", and returns that result
                // instead of getting stuck.
                v = Globals.CurrentProfile.CurrentPlayer.Avatar.rigidbody.velocity;
                v.x = 0;
                Globals.CurrentProfile.CurrentPlayer.Avatar.rigidbody.velocity = v;

                if (Globals.CurrentProfile.CurrentPlayer.IsBashing && _enemy.tag != "Wall1")
                {
                    return Globals.CurrentProfile.CurrentPlayer.ConveyDamageToEnemy(Globals.CurrentProfile.CurrentPlayer.PunchStrength);
                }

                else
                {
                    CameraSpeedFactor = 1;
                    Globals.CurrentProfile.CurrentPlayer.ExecuteAStuck();
                    ourDirectionOfAttack = 3;

                }
                break;

            case Main.GameState.AVALANCHED:

                CameraSpeedFactor = 0.3f;
                Globals.CurrentProfile.CurrentPlayer.ExecuteAvalanched();

                break;
        }
        return true;
    }

    #endregion

    #region level - COMPLETION
    /// <summary>
    /// Plays the finish sequence one call at a time, with PlayingSpeedFactor as the state. At 1,
    /// the player and camera take a full step and the factor drops to 0.9999 (returns 1). Above 0,
    /// the player slows by 0.01 per call and the camera moves at a fifth of its speed (-2). At 0
    /// the idle animation plays (0). It then counts down to -1 (-2), starts the portal and jumps to
    /// -2 (-1), and waits for the portal to end, setting -3 (-3).
    /// </summary>
    public virtual int PlayEndOfLevel(GameObject _cam, GamePlayStates _state)
    {
        float j = -1;
        // Per-frame distance; for example speed 9 at 0.02 seconds per frame gives 9 * 0.02 * 38 =
        // 6.84.
        float d = CurrentLevelSpeed * Time.deltaTime * popInBuffer;
        Vector3 _camPos = _cam.transform.position;
        float perc = d * 0.15f;
        dTime += Time.deltaTime;
        int n = -3;

        Vector3 v = _cam.transform.FindChild("WorldTriggerLeft").transform.localPosition;
        float minDistanceToCenterOfScreen = 208f;

        if (PlayingSpeedFactor == 1)
        {
            dTime = 0;
            Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position = new Vector3(Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x +
                d * PlayingSpeedFactor, Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y, Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.z);

            PlayingSpeedFactor = Mathf.Max(0, PlayingSpeedFactor - 0.0001f);
            Globals.DebuggerLog("CROSS FADE THE WALK");

            _camPos.y = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y + Globals.yCamOffset;
            _camPos.x += d * PlayingSpeedFactor;

            _cam.transform.position = _camPos;

            n = 1;
        }
        else if (PlayingSpeedFactor > 0)
        {

            Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position = new Vector3(Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x +
                d * PlayingSpeedFactor, Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y, Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.z);

            _camPos.y = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y + Globals.yCamOffset;
            _camPos.x += d * PlayingSpeedFactor * 0.2f;

            _cam.transform.position = _camPos;

            // Mathf.Max catches the float drift of repeated 0.01 steps, so the factor lands
            // exactly on 0 and the equality branch below is reached after about 100 calls; -1 is
            // reached the same way.
            PlayingSpeedFactor = Mathf.Max(0, PlayingSpeedFactor - 0.01f);
            n = -2;
        }
        else if (PlayingSpeedFactor == 0)
        {

            Globals.CurrentProfile.CurrentPlayer.Avatar.animation.Stop();
            Globals.CurrentProfile.CurrentPlayer.Avatar.animation.CrossFade("Idle");
            Globals.CurrentProfile.CurrentPlayer.PlayCharacterIdelAnimation();

            PlayingSpeedFactor = Mathf.Max(-1, PlayingSpeedFactor - 0.01f);
            n = 0;
        }
        else if (PlayingSpeedFactor > j)
        {
            PlayingSpeedFactor = Mathf.Max(-1, PlayingSpeedFactor - 0.01f);
            n = -2;
        }
        else if (PlayingSpeedFactor == j)
        {
            Globals.CurrentProfile.CurrentPlayer.Animations_Portal_StartOut(false);
            PlayingSpeedFactor = -2f;
            n = -1;
        }
        else if (PlayingSpeedFactor == -2)
        {
            n = -2;

            if (Globals.CurrentProfile.CurrentPlayer.isFinishedPortaling)
            {
                PlayingSpeedFactor = -3f;
                n = -3;
            }
        }

        return n;
    }

    #endregion

    /// <summary>
    /// Rewinds the cursor and destroys the whole list in one call, clears the avalanche flag and
    /// zeroes the projectile counts before collecting garbage.
    /// </summary>
    public virtual void UnloadLevel()
    {
        ObjectResetIndexStart = 0;
        DestroyEntireLevel(2000000);
		Enemy_IceAvalanche.avalanches = false;
        IceBallCount = 0;
        FireballCount = 0;


        System.GC.Collect();
    }


    #region object distroy/reset/assignation
    /// <summary>
    /// Destroys up to the given number of objects, starting at ObjectResetIndexStart. It returns
    /// the next index, or 0 once the last object is destroyed, the list cleared and the index reset.
    /// </summary>
    public int DestroyEntireLevel(int howManyObjectsToDestroy_)
    {
        // Returns the cursor unchanged when the list is empty or the cursor is past its end. With
        // 3 objects and a budget of 2, the first call destroys indices 0 and 1 and returns 2; the
        // next call destroys index 2, clears the list and returns 0.
        int objectsDestroyed = 0;
        while (ObjectResetIndexStart < GameObjectsArray.Count && objectsDestroyed < howManyObjectsToDestroy_)
        {
            objectsDestroyed++;

            if (ObjectResetIndexStart == GameObjectsArray.Count - 1)
            {
                UnityEngine.Object.Destroy(GameObjectsArray[ObjectResetIndexStart]);
                GameObjectsArray.Clear();
                ObjectResetIndexStart = 0;
                return 0;
            }
            else
            {
                GameObject go = GameObjectsArray[ObjectResetIndexStart];
                UnityEngine.Object.Destroy(go);
                ObjectResetIndexStart++;
            }
        }

        return ObjectResetIndexStart;
    }

    #region current drawing window
    /// <summary>
    /// The reset window runs from 400 left to 500 right of the save point; a save point at x 1000
    /// gives 600 to 1500.
    /// </summary>
    protected float drawing_reset_start_x
    {
        get
        {
            return LastSavePoint.x - 400;
        }
    }
    protected float drawing_reset_end_x
    {
        get
        {
            return last_save_point.x + 500;


        }
    }
    /// <summary>
    /// 0 - it should be drawn 
    /// 1 - it should not be drawn 
    /// -1 - it might already be drawn, but ok
    /// </summary>
    protected int should_object_be_drawn(float x_)
    {
        // With a save point at 1000, x 700 gives 0, x 1600 gives 1 and x 500 keeps -1.
        int drawState = -1;

        if (x_ >= drawing_reset_start_x && x_ <= drawing_reset_end_x)
        {
            drawState = 0;
        }
        if (x_ > drawing_reset_end_x)
        {
            drawState = 1;
        }

        return drawState;
    }
    #endregion
    /// <summary>
    /// Called repeatedly during a restart. It eases the camera toward the save point, then walks
    /// back from ObjectResetIndexStart through at most 70 objects, so the cursor must index an
    /// existing element. Objects in the window are activated and reset, objects past it are reset
    /// as hidden, and the first object left of the window ends the walk. It returns 0 when the
    /// camera has arrived and the walk is done, 1 when the walk is done and the camera is within
    /// 2750 units, and otherwise 2.
    /// </summary>
    public virtual int ResetLevel(GameObject _cam)
    {
        int returnVal = 2;
        int objectsReset = 0;
        Vector3 camCurrentPos = _cam.transform.position;
        Vector3 camDestination = GetCameraPostionFromCharacterPosition(LastSavePoint);
        SyncedWithCamera = false;

        //Move towards target
        camCurrentPos = Vector3.Lerp(camCurrentPos, camDestination, Time.deltaTime * Globals.cameraResetSpeed);
        // Lerp never quite reaches the target, so each axis snaps once both values round to the
        // same whole number, for example 100.4 and 100.
        if (Mathf.Round(camCurrentPos.x) == Mathf.Round(camDestination.x)) camCurrentPos.x = camDestination.x;
        if (Mathf.Round(camCurrentPos.y) == Mathf.Round(camDestination.y)) camCurrentPos.y = camDestination.y;
        if (Mathf.Round(camCurrentPos.z) == Mathf.Round(camDestination.z)) camCurrentPos.z = camDestination.z;

        _cam.transform.position = camCurrentPos;


        // Budget per call: the 71st iteration breaks, and the cursor is left at the last handled
        // index so the next call resumes there.
        int steps = 70;

        //Start at the index start point and reset objects living in window.
        for (int i = ObjectResetIndexStart; i >= 0; i--)
        {
            steps--;
            if (steps < 0) break;

            GameObject o = GameObjectsArray[i];

            //If the ground end is a trigger, then that causes problems in the future.  don't spawn things next to it
            if (o.tag == "GroundEnd" || o.tag == "Ground")
            {
                // Every ground piece the walk reaches becomes a trigger; only those drawn within
                // 200 in x and 40 in y of the save point are made solid again below.
                o.collider.isTrigger = true;
            }

            switch (should_object_be_drawn(o.gameObject.transform.position.x))
            {
                case 0:// Draw it
                    ObjectResetIndexStart = i;
                    o.gameObject.SetActive(true);
                    if (o.GetComponent<BaseObjectScript>() != null)
                    {
                        o.GetComponent<BaseObjectScript>().Reset(true);
                    }
                    if (o.tag == "GroundEnd" || o.tag == "Ground")
                    {
                        if (200f >= Mathf.Abs(o.transform.position.x - LastSavePoint.x))
                        {
                            if (40f >= Mathf.Abs(o.transform.position.y - LastSavePoint.y))
                            {
                                o.collider.isTrigger = false;
                            }
                        }
                    }
                    break;

                case 1:

                    // Objects right of the window are reset without being deactivated;
                    // BuildNextAssets activates them later.
                    ObjectResetIndexStart = i;
                    if (o.GetComponent<BaseObjectScript>() != null)
                    {
                        o.GetComponent<BaseObjectScript>().Reset(false);						
                    }					
                    break;

                case -1:
                    objectsReset = 1;
                    break;

                default:

                    break;
            }

            if (objectsReset == 1) break;
        }

        // Reaching index 0 also ends the walk, since nothing remains to the left.
        if (ObjectResetIndexStart == 0)
        {
            objectsReset = 1;
        }

        if (camCurrentPos.x == camDestination.x && camCurrentPos.y == camDestination.y && camCurrentPos.z == camDestination.z && objectsReset == 1)
        {
            returnVal = 0;//We're at the start position
        }
        else if (camCurrentPos.x - camDestination.x < 5.0f * 550f && objectsReset == 1)
        {
            return 1;
        }
        return returnVal;
    }
    #endregion

    #region algorithms
    public float AssetPopInDistance
    {
        get
        {
            return _assetPopInDistance;
        }
        set
        {
            _assetPopInDistance = value;
        }
    }
    #endregion
    #region Camera Movement stuff

    #region Development Variables
    //CAMERA ZOOM
    public float _zoom_offset = -740f;

    /// <summary>
    /// Zoom is -740 plus the player's offset (0 without a player) plus the behavior zoom. The
    /// pop-in distance is the zoom depth times tan 30 degrees plus popInBuffer: -740 gives 427.2 +
    /// 38 = 465.2, and the fog offset becomes 565.2.
    /// </summary>
    public virtual void ResetCameraZoom()
    {
		_zoom_offset = -740 + (Globals.CurrentProfile.CurrentPlayer != null ? Globals.CurrentProfile.CurrentPlayer.ZoomOffset : 0f) + cameraBehaviorZoom;
		float z = _zoom_offset;
		AssetPopInDistance  = Mathf.Abs(z * (Mathf.Sqrt(3) / 3)) + popInBuffer;
		FOD_Offset_X = AssetPopInDistance + 100f;
    }

    private float _cameraBehaviorZoom = 0;
    /// <summary>
    /// Every assignment recomputes the zoom, pop-in distance and fog offset at once.
    /// </summary>
    public float cameraBehaviorZoom
    {
        set
        {
            _cameraBehaviorZoom = value;
            ResetCameraZoom();
        }

        get
        {
            return _cameraBehaviorZoom;
        }
    }

    protected float _moveSpeed = popInBuffer;
    protected Vector3 _jumpSpeed = Vector3.zero;
    protected Vector3 last_save_point = Vector3.zero;
    /// <summary>
    /// Separate from _zoom_offset; only CameraZoomDistance reads or writes it.
    /// </summary>
    protected float cameraZoomDistance = -800; 

    protected virtual float GetCameraZPosition()
    {
        return _zoom_offset;
    }

    /// <summary>
    /// The camera sits at Globals' fixed x and y offsets from the given point, at the current zoom
    /// depth.
    /// </summary>
    public virtual Vector3 GetCameraPostionFromCharacterPosition(Vector3 _playerPosition)
    {

        Vector3 v = Vector3.zero;

        v.y = _playerPosition.y + Globals.yCamOffset;
        v.x = _playerPosition.x + Globals.xCamOffset;
        v.z = GetCameraZPosition();

        return v;
    }


    public virtual int MoveCamera(GameObject _cam, bool _moveX, bool _moveY, bool _moveZ)
    {
        return MoveCamera(_cam, _moveX, _moveY, _moveZ, 10f);
    }

    private Transform _trigger;

    /// <summary>
    /// Aims at the player's position through the camera offsets; when _moveY is false the camera
    /// keeps its height. On the first call of a run from the start, x is held at or right of the
    /// save point, once until ResetLevel(GameObject) clears SyncedWithCamera. Always returns 0.
    /// </summary>
    public virtual int MoveCamera(GameObject _cam, bool _moveX, bool _moveY, bool _moveZ, float deltaStep_)
    {
        Vector3 destination;
        Vector3 playerCurrentPosition = Globals.CurrentProfile.CurrentPlayer.WorldPosition;
      
        destination = GetCameraPostionFromCharacterPosition(playerCurrentPosition);

        if (_moveY == false)
        {
            destination.y = _cam.transform.position.y;
        }

        if (LastCheckPointIndexCleared == 0 && SyncedWithCamera == false)
        {
            destination.x = Mathf.Max(destination.x, LastSavePoint.x + Globals.xCamOffset);
            SyncedWithCamera = true;
        }

#region interp movement

        // The lerp factor is deltaTime times the step; at 0.02 seconds and step 10 the camera
        // covers 20% of the gap, so from 0 toward 100 it goes to 20.
        float currentCameraX = Mathf.Lerp(_cam.transform.position.x, destination.x, Time.deltaTime * deltaStep_);
        float currentCameraZ = Mathf.Lerp(_cam.transform.position.z, destination.z, Time.deltaTime * deltaStep_);

        // x snaps to the target within 0.1 units and z within 5, so the camera stops instead of
        // creeping forever.
        destination.x = Mathf.Abs(currentCameraX - destination.x) > 0.1f ? currentCameraX : destination.x;
        destination.z = Mathf.Abs(currentCameraZ - destination.z) > 5 ? currentCameraZ : destination.z;

        // Publishes the camera x for other code to read.
        Globals.cameraPosX = destination.x;
        _cam.transform.position = destination;
#endregion
        return 0;
    }

    #region left trigger stuff
    /// <summary>
    /// Below the start point of the level is where the trigger point exists to 
    /// spawn (Not actually spawn) rubble ground pieces.  They simply shuffle around inside the 
    /// world until the worldtrigger passes thourgh them
    /// </summary>

    private Transform WorldLeftTrigger
    {
        get
        {
            // Found by name on first use and cached; an object named "WorldTriggerLeft" must be
            // active in the scene at that moment.
            if (_trigger == null) _trigger = GameObject.Find("WorldTriggerLeft").transform;

            return _trigger;
        }
    }
    public virtual int MoveLeftTrigger(float deltaStep_)
    {
        return 0;
    }
    #endregion

    #endregion

    #region Fog of Death stuff

 	private Transform FogOfDeath
    {
        get
        {
            // Found by name on first use and cached, so an active object named "FogOfDeath" must
            // exist on the first MoveFogOfDeath call.
            if (_fod == null) _fod = GameObject.Find("FogOfDeath").transform;
            return _fod;
        }
    }

    private Transform _fod = null;
    protected float _fodOffX = 0f;
    /// <summary>
    /// Set by ResetCameraZoom to the pop-in distance plus 100; it limits how far behind the player
    /// the fog may fall.
    /// </summary>
    public virtual float FOD_Offset_X
    {
        get
        {
            return _fodOffX;
        }
        set
        {
            _fodOffX = value;
        }
    }

    public virtual float FOD_Offset_Y
    {
        get
        {

            return 450f;
        }
    }


    #endregion
    #endregion


    /// <summary>
    /// Activates objects ahead of the camera. The limit is the camera x for the player's position
    /// plus the pop-in distance; a camera at 1200 with 465 gives 1665. It walks forward from the
    /// cursor, activating and moving the cursor until the first object beyond the limit, which
    /// stops the walk, so a far object listed early holds back nearer ones after it. Always returns
    /// 0.
    /// </summary>
    public virtual int BuildNextAssets()
    {
        float _whatXisTooFar = Globals.CurrentProfile.CurrentLevelPlaying.GetCameraPostionFromCharacterPosition(Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position).x + AssetPopInDistance;

        for (int i = ObjectResetIndexStart + 1, k = 0; i < GameObjectsArray.Count; i++)
        {
            k++;
            GameObject o = GameObjectsArray[i];

            if (_whatXisTooFar < o.transform.position.x)
            {
				// Remembers the object that stopped the walk.
				if ( o != lastPoppedCrutch )
				{
					lastPoppedCrutch = o;
				}
            	break;
			}
            ObjectResetIndexStart = i;
            o.SetActive(true);
            if (o.GetComponent<BaseObjectScript>() != null)
                o.GetComponent<BaseObjectScript>().Activate();
        }
        return 0;
    }

    /// <summary>
    /// Returns -1 for a dead player without processing jumps. Otherwise it processes jumping, and
    /// when the avatar is more than 2 right of and 50 above the finish line it flags the crossing
    /// and releases the jump. Returns 0.
    /// </summary>
    public virtual int CheckDeathOfPlayer()
    {

        if (Globals.CurrentProfile.CurrentPlayer.IsPlayerDead)
        {
            return -1;
        }
        Globals.CurrentProfile.CurrentPlayer.ProcessCharacterJumping();

        if (Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x > FinishLineX + 2f)
        {
            if (Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y > FinishLineY + 50f)
            {

                Globals.CurrentProfile.CurrentPlayer.CrossedFinishLine = true;
                Globals.CurrentProfile.CurrentPlayer.ExecuteAJump(false);
            }
        }
        return 0;
    }

    public virtual float MoveSpeed
    {
        get
        {
            return _moveSpeed;
        }
    }

    public virtual Vector3 JumpSpeed
    {
        get
        {
            // Each read forces y to 450; x and z keep whatever the field holds.
            _jumpSpeed.y = 450f;
            return _jumpSpeed;
        }
    }


    /// <summary>
    /// Moves the player right by the per-frame distance times PlayingSpeedFactor with depth pinned
    /// at -358. It returns how far the camera step exceeds the player step: with both factors at 1
    /// it is 0, while d 6 with a camera factor of 0.3 gives 1.8 - 6 = -4.2.
    /// </summary>
    public virtual float MoveCurrentPlayer(UnityEngine.Object _cam)
    {
        float d = CurrentLevelSpeed * Time.deltaTime * popInBuffer;
        float moveCam = d * CameraSpeedFactor;

        Vector3 playerPos = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position;
        playerPos.x += d * PlayingSpeedFactor;
        playerPos.z = -358;
        Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position = playerPos;
        moveCam -= d * PlayingSpeedFactor;
        return moveCam;
    }

    public virtual void UpdateHandler()
    {

    }

    public virtual int NextLevelNumber
    {
        get
        {
            return LevelNumber + 1;
        }
    }

    private float playingSpeedFactor = 1;
    private float cameraSpeedFactor = 1;

    /// <summary>
    /// Per-frame driver. The player's state decides what moves: a vine grab or gator bite moves
    /// nothing, hit and hold states move only the camera and fog, and any other state moves the
    /// player too. A dead player returns -1 before new assets are built; otherwise it returns 0.
    /// </summary>
    public virtual int MoveCharacter(GameObject _cam, GamePlayStates _state)
    {

        float d = CurrentLevelSpeed * Time.deltaTime * popInBuffer;
        float moveCam = d * CameraSpeedFactor;
        bool moveCharacter = false;
        bool moveCamera = false;
        bool moveFogOfDeath = false;
        float fodXSpeed = CurrentLevelSpeed * Time.deltaTime * popInBuffer;

        switch (Globals.CurrentProfile.CurrentPlayer.CurrentState)
        {
            case PlayerState.VINEGRAB:
                break;

            case PlayerState.GATORBITE:
                moveCharacter = moveCamera = moveFogOfDeath = false;
                break;

            case PlayerState.STUCK:
            case PlayerState.SHOOTOUT:
            case PlayerState.ICEHIT:
                moveCamera = moveFogOfDeath = true;
                break;

            case PlayerState.AVALANCHED:
                moveFogOfDeath = true;
                moveCamera = true;
                break;
            case PlayerState.GRABBED:
                moveFogOfDeath = true;
                moveCamera = true;
                break;

            default:
                moveCharacter = moveCamera = moveFogOfDeath = true;
                break;
        }

        if (moveCharacter)
        {
            moveCam = MoveCurrentPlayer(_cam);
        }

        if (moveCamera)
        {
            MoveCamera(_cam, true, true, true);
        }

        if (moveFogOfDeath)
        {
            // The fog moves at the same per-frame distance scaled by CameraSpeedFactor, so a
            // slowed camera also slows the fog.
            MoveFogOfDeath(fodXSpeed * (CameraSpeedFactor));
        }

        if (CheckDeathOfPlayer() < 0)
            return -1;

        BuildNextAssets();

        return 0;
    }


    /// <summary>
    /// Moves the fog of death towards the character, keeping it within the fog offsets.
    /// </summary>
    /// <param name="_speed">_speed.</param>
    public virtual int MoveFogOfDeath(float _speed)
    {
        Vector3 fogCurrent = FogOfDeath.position;
        // The target is 200 right of the avatar; the fog steps toward it by _speed units in 3D.
        Vector3 fogTarget = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position;

        fogTarget.x += 200;

        fogCurrent = Vector3.MoveTowards(fogCurrent, fogTarget, _speed);

        // A fog trailing at least FOD_Offset_X behind the target restores full camera speed. It is
        // then pulled up to that distance and kept within FOD_Offset_Y above or below the avatar.
        // For example, target 1200 with offset 565 gives a minimum fog x of 635.
        if ((fogTarget.x - FOD_Offset_X) >= fogCurrent.x)
        {
            CameraSpeedFactor = 1f;
        }

        fogCurrent.x = Mathf.Max(fogCurrent.x, (fogTarget.x - FOD_Offset_X));
        fogCurrent.y = Mathf.Max(fogTarget.y - FOD_Offset_Y, Mathf.Min(fogTarget.y + FOD_Offset_Y, fogCurrent.y));
        FogOfDeath.position = fogCurrent;

        return 0;
    }


    public virtual bool HandleGamePlay()
    {
        return true;
    }
    public string Building_Keys_SmallCollectable { get { return "_Prefabs/Lava/CrystalSmall"; } }

    #region CHECK POINT DATA
    GameObject lastPoppedCrutch = null;

    /// <summary>
    /// Used for placing characters, the reset window and the camera reset target; each assignment
    /// is logged.
    /// </summary>
    public Vector3 LastSavePoint
    {
        get
        {
            return last_save_point;
        }
        set
        {
			Globals.DebuggerLog("Last Save point###" + value);
            last_save_point = value;
        }
    }
    protected int lastCheckpointIndexCleared = 0;
    /// <summary>
    /// 0 means the run starts from the beginning, which changes character placement, power-up
    /// offsets and the first camera clamp.
    /// </summary>
    public int LastCheckPointIndexCleared
    {
        get
        {
            return lastCheckpointIndexCleared;
        }
        set
        {
            lastCheckpointIndexCleared = value;
        }
    }
    #endregion

    /// <summary>
    /// Same per-world counter rule as PlayerHasLevelIntro: setting true adds one, setting false
    /// resets it.
    /// </summary>
    public bool PlayerHasWatchedTheWorldTutorial
    {
        get
        {
            return PlayerPrefs.GetInt(WorldPrefsKey + "worldtutoria", 0) > 0;
        }
        set
        {
            PlayerPrefs.SetInt(WorldPrefsKey + "worldtutoria", value ? PlayerPrefs.GetInt(WorldPrefsKey + "worldtutoria", 0)+ 1 : 0);
        }
    }

    public virtual float CameraZoomDistance
    {
        get
        {
            return cameraZoomDistance;
        }
        set
        {
            cameraZoomDistance = value;
        }
    }
    public virtual bool IsCameraShaking
    {
        get
        {
            return false;
        }
    }
    bool can_character_shoot = true;
    public virtual bool CanCharacterShoot
    {
        get
        {
            return can_character_shoot;
        }
        set
        {
            can_character_shoot = value;
        }
    }
    public bool isFireBallPresent { get { return false; } }
    #region usage metrics
    public float EnemyKilles
    {
        get
        {
            return PlayerPrefs.GetFloat(LevelPrefsKey + "aEnemyKilles", 0);
        }
        set
        {
            PlayerPrefs.SetFloat(LevelPrefsKey + "aEnemyKilles", value);
        }
    }

    public float ObjectDistroyed
    {
        get
        {
            return PlayerPrefs.GetFloat(LevelPrefsKey + "oDestroyed", 0);
        }
        set
        {
            PlayerPrefs.SetFloat(LevelPrefsKey + "oDestroyed", value);
        }
    }
    #endregion

    /// <summary>
    /// Maps an object code to a Resources path, mostly inside the world's folder; code 3 in an Ice
    /// world gives "_WorldPrefabs/_Ice/_IceMid". Codes 9, 32 and 33 use shared prefabs, and any
    /// other code gives an empty string.
    /// </summary>
    public virtual string ParseNumberForGameObjectPath(int what_)
    {
        string path = string.Empty;
        switch (what_)
        {
            case 1:
                path = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Wall";
                break;

            case 2:
                path = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "End_Left";
                break;
            case 3:
                path = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Mid";
                break;
            case 4:
                path = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "End_Right";
                break;
            case 5:
                path = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Finish";
                break;

            case 6:
                path = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Fence";
                break;

            case 7:
                path = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "ZombieTomb";
                break;

            case 8:
                path = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Tree";
                break;

            case 9:
                path = "_WorldPrefabs/_Shared/_Crate";
                break;
            case 10:
                path = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "CoinLarge";
                break;
            case 11:
                path = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "CoinSmall";
                break;

            case 31:
                path = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Finish_End";
                break;
            case 32:
                path = "_WorldPrefabs/_Shared/_CheckPoint";
                break;
            case 33:
                path = "_WorldPrefabs/_Shared/_Checkpoint_PowerUp";
                break;
        }

        return path;
    }

    /// <summary>
    /// Positions an already-created object by grid column and row. Codes 9 to 11 go through
    /// AssignCollectiblei, which also counts coins; codes 0, 12 and 13 do nothing and leave the
    /// object out of GameObjectsArray.
    /// </summary>
    public virtual void PlaceGameObject(int what_, GameObject o_, int index, int col, int row)
    {
        switch (what_)
        {
            case 0:
                break;
            case 1: //wall
                AssignObjecti(o_, col, row, 0, 100, 0, index);
                break;

            case 2://leftEdge

                // Only the first left edge placed after ParseLevelData sets the start line,
                // because later ones find StartLineX no longer -1.
                o_.transform.rotation = Quaternion.Euler(0f, 180, 0f);
                Vector3 TellMeAboutMyLevelStartPoint = AssignObjecti(o_, col, row, 0, -8, 0, index).transform.position;

                if (StartLineX == -1)
                {
                    StartLineX = TellMeAboutMyLevelStartPoint.x;
                    StartLineY = TellMeAboutMyLevelStartPoint.y;
                }
                break;
            case 3://mid
                o_.transform.rotation = Quaternion.Euler(0f, 0, 0f);
                AssignObjecti(o_, col, row, 0, -8, 0, index);
                break;
            case 4://rightEdge
                AssignObjecti(o_, col, row, 0, -8, 0, index);
                break;
            case 5://finishLine
                AssignObjecti(o_, col, row, 0, -8, 0, index);
                break;
            case 6://fence
                AssignObjecti(o_, col, row, 0, 7, 0, index);
                break;
            case 7:// Tomb
                AssignObjecti(o_, col, row, 0, 0f, 0, index);
                break;
            case 8://tree
                AssignObjecti(o_, col, row, 0, 2, 0, index);
                break;
            case 9:// Crate
                AssignCollectiblei(o_, col, row, 0, 0f, 0, index);
                break;
            case 10:// Chicken
                o_.transform.rotation = Quaternion.Euler(0f, 270f, 0);
                AssignCollectiblei(o_, col, row, 0, 0f, 0, index);
                break;
            case 11:// Chicken Small
                o_.transform.rotation = Quaternion.Euler(0f, 270f, 0);
                AssignCollectiblei(o_, col, row, 0, 0f, 0, index);
                break;
            case 12:// Chicken Static
            case 13:// Chicken Small Static
                break;
            case 31://Finsih Line End

                o_.transform.rotation = Quaternion.Euler(0f, 180, 0f);
                // Placed one column to the right; each finish marker overwrites the finish line,
                // so the last one placed wins.
                Vector3 TellMeAboutMyFinLineMarker = AssignObjecti(o_, col + 1, row, 0, -8, 0, index).transform.position;
                FinishLineX = TellMeAboutMyFinLineMarker.x;
                FinishLineY = TellMeAboutMyFinLineMarker.y;
                break;
            case 32://CheckPoint

                o_.transform.rotation = Quaternion.Euler(0f, 180, 0f);
                AssignObjecti(o_, col, row, 0, -26.14f, -2f, index);
                break;

        }
    }

    /// <summary>
    /// Grid to world: x = column * 38 + xOffset + 600 and y = -row * 50 + yOffset + 1200. Column
    /// 10, row 4 with the fence offset of 7 gives (980, 1007, -358). Only columns below 20 start
    /// active; BuildNextAssets turns on the rest. The object is named tag plus index and added to
    /// the profile's current level list.
    /// </summary>
    protected GameObject AssignObjecti(GameObject obj, float x, float y, float xOffset, float yOffset, float zOffset, int ndex)
    {
        obj.transform.parent = GameObject.Find("_Level").transform;

        Vector3 vec;
        vec.x = x * popInBuffer + xOffset + 600;
        vec.y = (-y * 50) + yOffset + 1200;
        vec.z = -358 + zOffset;

        obj.transform.position = vec;
        obj.name = obj.tag + ndex;

        obj.SetActive((x < 20));
        Globals.CurrentProfile.CurrentLevelPlaying.GameObjectsArray.Add(obj);

        BaseObjectScript _obj = obj.transform.GetComponent<BaseObjectScript>();
        if (_obj != null)
        {
            // The index and original position let the object's script match its collection record
            // and return to where it was placed.
            obj.transform.GetComponent<BaseObjectScript>().CollectableIndex = ndex;
            obj.transform.GetComponent<BaseObjectScript>().OriginalPosition = vec;

        }

        return obj;
    }

    /// <summary>
    /// Same grid as AssignObjecti but 0.3 off the -358 plane. Chicken coins take their collected
    /// state from this clear run; any other tag must carry a CollectibleBaseScript, which is reset.
    /// Each non-crate adds to the placed-coin count, and to the possible total when not yet
    /// collected.
    /// </summary>
    protected void AssignCollectiblei(GameObject obj, float x, float y, float xOffset, float yOffset, float zOffset, int ndex)
    {
        obj.transform.parent = GameObject.Find("_Level").transform;

        Vector3 vec;

        vec.x = x * popInBuffer + xOffset + 600;
        vec.y = (-y * 50) + yOffset + 1200;
        vec.z = -357.7f + zOffset;

        obj.transform.position = vec;

        Globals.CurrentProfile.CurrentLevelPlaying.GameObjectsArray.Add(obj);

        CollectibleBaseScript p = obj.transform.GetComponent<CollectibleBaseScript>();

        if (p != null)
        {
            p.CollectableIndex = ndex;
            p.OriginalPosition = vec;
        }
        bool alreadyCollected = false;

        switch (obj.tag)
        {
            case "ChickenSmall":
            case "ChickenLarge":
                alreadyCollected = Globals.CurrentProfile.CurrentLevelPlaying.IsCoinAlreadyCollected(ndex);

                // Chicken tags must carry a Collectible_Chicken component, whose OnEnable is
                // called directly before the collected state is applied.
                obj.GetComponent<Collectible_Chicken>().OnEnable();
                if (obj.transform.GetComponent<CollectibleBaseScript>() != null)
                {
                    obj.transform.GetComponent<CollectibleBaseScript>().hit = alreadyCollected;
                    obj.transform.GetComponent<CollectibleBaseScript>().active = (alreadyCollected == false);
                }
                break;
            default:
                p.Reset(true);
                break;
        }

        if (obj.tag != "Crate")
        {
            alreadyCollected = Globals.CurrentProfile.CurrentLevelPlaying.IsCoinAlreadyCollected(ndex);

            CorrectNumberOfCoinsForThisLevel++;
            if (alreadyCollected == false)
            {
                PossibleNumberOfCoinsCollectedForThisLevel++;
            }
        }
        // Activation is set again at the end because the chicken setup and Reset calls above run
        // before it.
        obj.SetActive((x < 20));
    }

}
