/*
 * Controls one playable character: it keeps per-profile statistics and saved outfits in
 * PlayerPrefs, dresses the avatar and sums the set bonuses of its items, and runs the avatar's
 * movement and combat (walk, jump, fall, vine swing and flip, bash, punch, shoot, roll, portal
 * entry and death). Two enum fields carry the live state: CurrentState holds conditions such as
 * STUCK, GRABBED or SHOOTOUT, and CurrentAction holds RUNNING, JUMPING or FALLING. The state flags
 * such as IsGrabbed and IsJumping are views over those two fields, and their setters act only when
 * given true. Input handlers such as ExecuteActionButton and ExecuteAJump read those views, and
 * the ground and fall callbacks reset or use up the jump count. The avatar, portal and gun are
 * looked up by name when first needed, and ResetAvatarForPlayingLevel must run before a level so
 * that flags, physics and animation layers start from known values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class GamePlayer : MonoBehaviour
{
    /// <summary>
    /// Stays -1 until GameProfileID is set. That setter also stamps the current outfit, so assign
    /// through the property rather than this field.
    /// </summary>
    int gameProfileID = -1;

    /// <summary>
    /// Number of closet slots. LoadMyCloset reads slots 0 to 24, while SaveCurrentOutfit only
    /// writes slots 1 to 24, which keeps slot 0 apart.
    /// </summary>
    private const int max_number_of_outfits = 25;
    public Main _main;

    public class CharacterType
    {
        public const int Nick = 3;
        public const int Jane = 5;
        public const int Eman = 7;
    }

    /// <summary>
    /// Backing field for CurrentState. It is written directly, through CurrentState, and through
    /// the state flag setters (IsStuck, IsGrabbed and the rest), so all three paths change the same
    /// value.
    /// </summary>
    public PlayerState _currentState = PlayerState.PLAYING;

    protected bool _characterIsIdle = false;
    /// <summary>
    /// Real-time stamp, from Time.realtimeSinceStartup, of the last time PlayCharacterIdelAnimation
    /// passed its delay check.
    /// </summary>
    private float _lasttimecharacterwassettoidle = 0;

    private GameObject avatar;
    public Transform bulletSpawn;
    private GameObject _portal_;
    protected Transform my_gun;

    public PlayerActionState CurrentAction = PlayerActionState.RUNNING;

    /// <summary>
    /// The set_bonus_* fields are sums that AddSetBonus builds up while dressing and
    /// ResetSetBonuses sets back to zero. ZoomOffset, RecoverySpeed, JumpTimer, PunchStrength and
    /// the allowed jump count read them, so they only hold meaning after DressAvatar has run.
    /// </summary>
    protected int set_bonus_jump_count = 0;
    protected float set_bonus_zoomoffset = 0.0f;
    protected float set_bonus_airtime = 0.0f;
    protected int set_bonus_punchstrength = 0;
    protected float set_bonus_fogofdeathrecovery = 0.0f;

    /// <summary>
    /// 0 means no portal animation is under way, and 1 means the Open or Close animation has been
    /// started. isFinishedPortaling treats a nonzero value with no portal animation playing as
    /// finished.
    /// </summary>
    protected int _portalingStatus = 0;
    float phase_in_start_time = 0.0f;

    public Transform shootMixTrans;
    public Transform wings;
    public Transform goggles;
    public Transform flag;
    /// <summary>
    /// Jumps used since the last reset. CanCharacterJump compares it against
    /// number_of_times_player_can_jump_by_default. ExecuteAJump and ExecuteAFall add to it, and
    /// Reset_Number_Of_Jumps and ResetJumpCount set it.
    /// </summary>
    public int current_jump_number = 0;
    /// <summary>
    /// Bullets fired so far. InstantiateBullet adds to it, and the CurrentShotCount setter clamps
    /// it at zero or above.
    /// </summary>
    protected int current_shot_number = 0;

    private bool _crossedFinish = false;
    private bool _actionButtonCached = false;
    /// <summary>
    /// Set when the jump button is pressed and a jump cannot happen yet. ExecuteGroundHit fires the
    /// jump on landing if this is still true, so an early press is not lost.
    /// </summary>
    private bool _jumpbuttonCached = false;

    /// <summary>
    /// Time.time at which the current jump started. ProcessCharacterJumping turns the jump into a
    /// fall once jump_hang_time has passed since this moment.
    /// </summary>
    public float time_jump_was_fired = 0;
    protected float jump_hang_time = 0.0f;

    /// <summary>
    /// True from the moment the player leaves a vine until RotateAvatarToOriginal finishes or
    /// VineJumpedTimeout runs. ExecuteWalk refuses to walk while it is set.
    /// </summary>
    public bool vineJumped = false;
    public Collider vineTrigger;
    public Transform vineTrans;
    public string lastVineEngaged = string.Empty;
    public Vector3 vinePos;
    /// <summary>
    /// Target local Euler angles for the vine trigger. AdjustPlayerOnVine eases the x angle toward
    /// 270.
    /// </summary>
    public Vector3 vineRot = new Vector3(270, 180, 0);
    /// <summary>
    /// True while the avatar hangs on a vine. It makes ExecuteAJump perform a vine jump instead of
    /// a normal jump, and it keeps AdjustPlayerOnVine looping.
    /// </summary>
    public bool vineEngaged = false;
    /// <summary>
    /// Cleared when a vine flip starts and set again 0.25 s after its launch in VineFlip, so one
    /// press cannot chain several flips.
    /// </summary>
    public bool flippable = true;
    /// <summary>
    /// Launch velocity applied when a vine flip releases the avatar: straight up at 1000.
    /// </summary>
    Vector3 flipVelocity = new Vector3(0, 1000, 0);
    private int _vineCount = 0;

    /// <summary>
    /// 1 while the action button is held and 0 after release. IsActionButtonHeld reads it, and
    /// EngagedGrabVines uses it to decide whether touching a grab vine flips at once.
    /// </summary>
    protected int action_button_state = 0;
    /// <summary>
    /// Chooses the next punch side. It toggles after each punch, and while true the left punch is
    /// played.
    /// </summary>
    protected bool punch_right = true;

    /// <summary>
    /// Time.time of the last roll start. Rolling is true for rollTimer (0.5 s) after it.
    /// </summary>
    private float rollTime = 0;
    private float rollTimer = 0.5f;

    public CapsuleCollider mainCollider;

    /// <summary>
    /// Time.time of the last shot. CanCharacterShoot requires more than ShotTimer (0.5 s by
    /// default) to have passed since then.
    /// </summary>
    protected float shotTime = 0.0f;
    private float _shotTimer = 0.5f;
    /// <summary>
    /// Time.time of the last bash. ExecuteAJump, ExecuteVineJump and landing set it to 0, which
    /// ends IsBashing as soon as game time passes bashEndTimer.
    /// </summary>
    protected float bashTime = 0.0f;
    protected string _bulletType = "_WorldPrefabs/_Shared/Bullet";

    public bool hasJumped = false;
    /// <summary>
    /// Time.time of the last velocity check. FixedUpdate uses it to run CheckPlayerVelocity at most
    /// once every 0.1 s.
    /// </summary>
    float fixedTime = 0;
    /// <summary>
    /// Health. IsPlayerDead is true at 0 or below, Reset_HealthPoints sets it to 10, and
    /// ExecuteDeath(int) sets it to 0 for every protocol except 15.
    /// </summary>
    protected float heath_points = 1.0f;
    Vector3 _playerVelocity;

    public Vector3 bitePosition;
    public GameObject CurrentEnemyFighting;
    public ParticleSystem suitAura;


    public GamePlayer() {}
    /// <summary>
    /// Routes the id through the GameProfileID setter so the current outfit receives the same
    /// profile id.
    /// </summary>
    public GamePlayer(int _profileID)
    {
        GameProfileID = _profileID;
    }

    public PlayerState CurrentState
    {
        get { return _currentState; }
        set { _currentState = value; }
    }
    #region Game Statistics

    /// <summary>
    /// Prefix for every statistic key: profile id, a dot, then WhoAmI. For example, profile 2 with
    /// the base WhoAmI of 0 gives "2.0", so the jump counter lives under "2.0.TotalJumps".
    /// </summary>
    protected string PlayerPrefsKey
    {
        get { return GameProfileID + "." + WhoAmI; }
    }
    /// <summary>
    /// Each statistic below reads its own PlayerPrefs key and returns 0 when the key is absent. To
    /// add to one, read and write it back, as in NumberTimesPlayerHasJumped += 1. This counter
    /// (".tbash") and NumberTimesPlayerHasBashed (".TotalBashed") are separate keys and do not
    /// share a count.
    /// </summary>
    public int NumberOfTimesPlayerHasBashed
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".tbash", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".tbash", value); }
    }
    public int NumberTimesPlayerHasJumped
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalJumps", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalJumps", value); }
    }
    public int NumberTimesPlayerHasBashed
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalBashed", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalBashed", value); }
    }
    public int NumberOfTimesPlayerHasPunched
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalPunches", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalPunches", value); }
    }
    public int NumberOfTimesPlayerHasShot
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalShots", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalShots", value); }
    }
    public int NumberOfTimesPlayerHasRolled
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalRolls", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalRolls", value); }
    }
    public int NumberOfTimesPlayerHasDied
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalDeaths", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalDeaths", value); }
    }
    public int NumberOfTreesPlayerHasDestroyed
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalTrees", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalTrees", value); }
    }
    public int NumberOfTombstonesPlayerHasDestroyed
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalTombstones", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalTombstones", value); }
    }
    public int NumberOfFencesPlayerHasDestroyed
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalFences", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalFences", value); }
    }
    public int NumberOfMinibotsPlayerHasDestroyed
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalMinibots", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalMinibots", value); }
    }
    public int NumberOfMegabotsPlayerHasDestroyed
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalMegabots", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalMegabots", value); }
    }
    public int NumberOfSnowDriftsPlayerHasDestroyed
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalDrifts", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalDrifts", value); }
    }
    public int NumberOfCratesPlayerHasCollected
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalCrates", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalCrates", value); }
    }
    public int NumberOfFirefliesPlayerHasCollected
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalFireflies", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalFireflies", value); }
    }
    public int NumberOfGearsPlayerHasCollected
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalGears", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalGears", value); }
    }
    public int NumberOfRubiesPlayerHasCollected
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalRubies", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalRubies", value); }
    }
    public int NumberOfChickensPlayerHasCollected
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalChickens", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalChickens", value); }
    }
    public int NumberOfGeodesPlayerHasCollected
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalGeodes", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalGeodes", value); }
    }
    public int NumberOfFireballsPlayerHasAvoided
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalFireballs", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalFireballs", value); }
    }
    public int NumberOfRockPilesPlayerHasDestroyed
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalRockPiles", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalRockPiles", value); }
    }
    public int NumberOfVinesPlayerHasGrabbed
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalVines", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalVines", value); }
    }
    public int NumberOfCarniplantsPlayerHasKilled
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalCarniplants", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalCarniplants", value); }
    }
    public int NumberOfZombieArmsPlayerHasKilled
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalZombieArms", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalZombieArms", value); }
    }
    public int NumberOfIceClustersPlayerHasDestroyed
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalIceClusters", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalIceClusters", value); }
    }
    public int NumberOfIceBallsPlayerHasAvoided
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalIceBalls", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalIceBalls", value); }
    }
    public int NumberOfGatorsPlayerHasSurfed
    {
        get { return PlayerPrefs.GetInt(PlayerPrefsKey + ".TotalGators", 0); }
        set { PlayerPrefs.SetInt(PlayerPrefsKey + ".TotalGators", value); }
    }
    /// <summary>
    /// Adds one to the per-enemy kill count by reading the current count and writing it back plus
    /// one. The key joins PlayerPrefsKey, the digit 4 and the enemy name with no separator, so
    /// profile 2, WhoAmI 0 and an enemy named "Bot" give the key "2.04Bot".
    /// </summary>
    public void LogEnemyDeath(string _enemyKilled)
    {
        PlayerPrefs.SetInt(PlayerPrefsKey + "4" + _enemyKilled, HowManyOfThisEnemyHaveIKilled(_enemyKilled) + 1);
    }
    /// <summary>
    /// Reads the same key that LogEnemyDeath writes and returns 0 for an enemy that was never
    /// logged.
    /// </summary>
    public int HowManyOfThisEnemyHaveIKilled(string _enemyKilled)
    {
        return PlayerPrefs.GetInt(PlayerPrefsKey + "4" + _enemyKilled, 0 );
    }
    #endregion
    #region Closet Management
    /// <summary>
    /// Builds a ClothingOutfit addressed by this profile id, WhoAmI as text, and the given key. The
    /// closet code uses slot numbers written as strings ("0" to "24") as keys.
    /// </summary>
    public ClothingOutfit LoadOutfit(string _outfitKey)
    {
        ClothingOutfit _outfit = new ClothingOutfit(GameProfileID, WhoAmI + string.Empty, _outfitKey);
        return _outfit;
    }
    /// <summary>
    /// Loads the outfit in the given slot and has CurrentOutfit duplicate it, so the avatar's
    /// working outfit takes on the saved one.
    /// </summary>
    public void LoadCurrentOutfitFromCloset(string _outfitKey)
    {
        CurrentOutfit.DuplicateOutfit(
            LoadOutfit(_outfitKey));
    }
    /// <summary>
    /// Compares the working outfit with the one saved in slot i_, using ClothingOutfit.Equals.
    /// </summary>
    public bool IsOutfitEquipped(int i_)
    {
        return CurrentOutfit.Equals(LoadOutfit(string.Empty + i_));
    }
    /// <summary>
    /// Finds the lowest slot from 1 to 24 whose outfit reports IsProfileSaved as false, copies the
    /// working outfit into it and returns that slot number. If all 24 are taken it returns 0, which
    /// callers can tell apart because slot 0 is never written here.
    /// </summary>
    public int SaveCurrentOutfit()
    {
        int _slotLocation = 0;

        for (int i = 1; i < GamePlayer.max_number_of_outfits; i++)
        {
            ClothingOutfit _outfit = LoadOutfit(string.Empty + i);
            if (!_outfit.IsProfileSaved)
            {
                _outfit.DuplicateOutfit(CurrentOutfit);
                return i;
            }
        }
        return _slotLocation;
    }
    /// <summary>
    /// Loads the outfit in the given slot and calls its DelteOutfit.
    /// </summary>
    public void DeleteOutfit(string _outfitKey)
    {
        ClothingOutfit _outfit = LoadOutfit(_outfitKey);
        _outfit.DelteOutfit();
    }
    /// <summary>
    /// Returns slot 0 in every case, followed by each saved slot from 1 to 24 in ascending order,
    /// so the list holds between 1 and 25 outfits.
    /// </summary>
    public List<ClothingOutfit> LoadMyCloset()
    {
        List<ClothingOutfit> _closet = new List<ClothingOutfit>();
        for (int i = 0; i < GamePlayer.max_number_of_outfits; i++)
        {
            ClothingOutfit _outfit = LoadOutfit(string.Empty + i);
            if (_outfit.IsProfileSaved || i == 0)
            {
                _closet.Add(_outfit);
            }
        }
        return _closet;
    }

    /// <summary>
    /// Working outfit that the avatar is dressed in. The GameProfileID setter fills in its profile,
    /// player name and an empty key.
    /// </summary>
    private ClothingOutfit _currentOutfit = new ClothingOutfit();
    public ClothingOutfit CurrentOutfit
    {
        get { return _currentOutfit; }
        set
        {
            _currentOutfit = value;
        }
    }
    #endregion
    #region Character Idle Information
    /// <summary>
    /// Seconds of real time that must pass between idle triggers. The base value of 1000 s can be
    /// overridden.
    /// </summary>
    protected virtual float IdleAnimationDelayTime
    {
        get { return 1000.0f; }
    }
    protected bool CharacterIsIdel
    {
        get { return _characterIsIdle; }
        set
        {
            _characterIsIdle = value;
        }
    }
    /// <summary>
    /// Updates the idle timestamp only when more than IdleAnimationDelayTime has passed. It uses
    /// real time, so pausing by time scale does not hold it back. The base version plays no
    /// animation itself, and overrides can build on the same timing check.
    /// </summary>
    public virtual void PlayCharacterIdelAnimation()
    {
        float _now = Time.realtimeSinceStartup;
        if ((_now - _lasttimecharacterwassettoidle) > IdleAnimationDelayTime)
        {   _lasttimecharacterwassettoidle = _now;
        }
    }
    #endregion
    #region World Space Variables
    /// <summary>
    /// Found by PlayerSaveName the first time it is read. GameObject.Find returns only active
    /// objects, so while no active object matches, this stays null and each later read searches
    /// again.
    /// </summary>
    public GameObject Avatar
    {
        get
        {if( avatar==null )
            { avatar = GameObject.Find(PlayerSaveName); }
            return avatar;
        }
        set { avatar = value; }
    }
    /// <summary>
    /// Returns a value equal to the avatar's current world position.
    /// </summary>
    public Vector3 WorldPosition
    {
        get
        {
            return Avatar.transform.position + Vector3.zero;
        }
    }
    /// <summary>
    /// Found by name the first time it is read, as PlayerSaveName plus "Portal" (for the base name,
    /// "_PlayerNickPortal").
    /// </summary>
    public GameObject Portal
    {
        get
        {
            if (_portal_ == null)
            {
                _portal_ = GameObject.Find(PlayerSaveName + "Portal");
            }
            return _portal_;
        }
    }
    /// <summary>
    /// The field is assigned first, then the working outfit is stamped with that id, with WhoAmI as
    /// its player name, and with an empty key. This changes which PlayerPrefs keys every statistic
    /// property reads from then on.
    /// </summary>
    public int GameProfileID
    {
        get {return gameProfileID;}
        set 
        {
            gameProfileID = value;
            CurrentOutfit.ProfileID = GameProfileID;
            CurrentOutfit.PlayerName = WhoAmI + string.Empty;
            CurrentOutfit.Key = string.Empty;
        }

    }
    /// <summary>
    /// Identity number of the character. The base value is 0, and overrides return their own. It
    /// appears in PlayerPrefsKey and in outfit player names, so changing it moves all saved data to
    /// different keys.
    /// </summary>
    public virtual int WhoAmI
    {
        get
        {
            return 0; // none, generic
        }
    }
    public void printoutcurrentoutfit()
    {
        Globals.DebuggerLog(CurrentOutfit.ToString());
    }
    /// <summary>
    /// Name of the avatar object in the scene. Avatar, Portal and SetPickerButtonActive all build
    /// their lookups from it.
    /// </summary>
    public virtual string PlayerSaveName
    {
        get
        {
            return "_PlayerNick";
        }
    }
    /// <summary>
    /// Looks the id up in the current catalog's EquipmentList and returns null when the id is not
    /// there, for example an outfit slot holding an id the catalog lacks.
    /// </summary>
    StoreItem GetStoreItemFromID(int _clothingID)
    {
        if (Globals.CurrentItemCatalog.EquipmentList.ContainsKey(_clothingID))
        {
            return (StoreItem)Globals.CurrentItemCatalog.EquipmentList[_clothingID];
        }
        return null;
    }
    /// <summary>
    /// Returns false and equips nothing when the item is null. Otherwise it adds the item to the
    /// avatar's SwitchEquipment and adds the item's set bonus to the totals.
    /// </summary>
    bool EquipStoreItemHelper( GameObject _avatar, StoreItem item)
    {
        if (item == null) { return false; }

        _avatar.GetComponent<SwitchEquipment>().AddEquipment(item);
        AddSetBonus(item);
        return true;
    }
    /// <summary>
    /// Clears bonuses, gear and SetBonuses before equipping, so dressing the same outfit twice does
    /// not count its bonuses twice. It then equips head, hair, face, chest, hands, feet and legs in
    /// that order. Bonuses from matching items add up: two pieces with an airtime bonus of 0.1 each
    /// give set_bonus_airtime 0.2 and a JumpTimer of 0.625.
    /// </summary>
    protected virtual void DressAvatar(GameObject _avatar, ClothingOutfit _outfit)
    {
        // Wardobe
        ResetSetBonuses();
        _avatar.GetComponent<SwitchEquipment>().ClearGear();
        _avatar.GetComponent<SwitchEquipment>().DefaultGear();
        SetBonuses.Clear();

        StoreItem item = GetStoreItemFromID(_outfit.HeadID);
        EquipStoreItemHelper(_avatar, item);

        item = GetStoreItemFromID(_outfit.HairID);
        EquipStoreItemHelper(_avatar, item);

        item = GetStoreItemFromID(_outfit.FaceID);
        EquipStoreItemHelper(_avatar, item);

        item = GetStoreItemFromID(_outfit.ChestID);
        EquipStoreItemHelper(_avatar, item);

        item = GetStoreItemFromID(_outfit.HandsID);
        EquipStoreItemHelper(_avatar, item);

        item = GetStoreItemFromID(_outfit.FeetID);
        EquipStoreItemHelper(_avatar, item);

        item = GetStoreItemFromID(_outfit.LegsID);
        EquipStoreItemHelper(_avatar, item);
    }
    public virtual void DressAvatar(GameObject _avatar)
    {
        DressAvatar(_avatar, CurrentOutfit);
    }
    /// <summary>
    /// Slot 0 means the working outfit. Any other number loads that closet slot. The working outfit
    /// is not changed either way.
    /// </summary>
    public virtual void DressAvatar(GameObject _avatar, int _outfit)
    {
        if (_outfit == 0) { DressAvatar(_avatar); }
        else
        {
            DressAvatar(_avatar, LoadOutfit(string.Empty + _outfit));
        }
    }
    /// <summary>
    /// Dresses the avatar found by name in the working outfit. Animations_Portal_StartIn calls this
    /// before the character appears.
    /// </summary>
    public virtual void DressAvatar()
    {
        DressAvatar(Avatar);
    }
    /// <summary>
    /// Write-only. It shows or hides the avatar together with all of its children.
    /// </summary>
    public bool PlayingAvatarVisible
    {
        set { Avatar.SetActiveRecursively(value); }
    }
    #endregion
    #region SET BONUSES
    /// <summary>
    /// Maps a lowercase set-bonus name to a summed float for bonuses other than the five built-in
    /// ones handled in AddSetBonus. IsImmuneToObstacle reads these values as a chance between 0 and
    /// 1.
    /// </summary>
    public Hashtable SetBonuses = new Hashtable();
    #endregion
    #region Character - Gun
    /// <summary>
    /// Found the first time it is read, as the avatar's direct child named "Gun". GunIsShowing and
    /// the shot count depend on it.
    /// </summary>
    public Transform MyGun
    {
        get
        {
            if (my_gun == null)
            {
                my_gun = Avatar.transform.Find("Gun");
            }
            return my_gun;
        }
        set { my_gun = value; }
    }
    protected virtual void ResetSetBonuses()
    {
        set_bonus_jump_count = 0;
        set_bonus_airtime = 0.0f;
        set_bonus_punchstrength = 0;
        set_bonus_fogofdeathrecovery = 0.0f;
        set_bonus_zoomoffset = 0.0f;
    }
    /// <summary>
    /// Zoom bonus from the outfit plus -60 while goggles are worn. For example, a zoomfactor bonus
    /// of 20 with goggles on gives -40.
    /// </summary>
    public virtual float ZoomOffset
    {
        get
        {
            return 0.0f +
                set_bonus_zoomoffset +
                (GogglesAreEquipped ? -60.0f : 0.0f);
        }
    }
    /// <summary>
    /// Base 0.1 plus the recovery bonus. After a kill, ConveyDamageToEnemy sets the camera speed
    /// factor to 1 minus this, which is 0.9 with no bonus.
    /// </summary>
    public virtual float RecoverySpeed
    {
        get { return 0.1f + set_bonus_fogofdeathrecovery; }

    }
    /// <summary>
    /// Seconds a jump rises before ProcessCharacterJumping starts the fall: 0.425 plus the airtime
    /// bonus.
    /// </summary>
    public virtual float JumpTimer
    {
        get { return 0.425f + set_bonus_airtime; }
    }
    /// <summary>
    /// Damage per landed punch: 3 plus the floored punchstrength bonus.
    /// </summary>
    public virtual int PunchStrength
    {
        get { return 3 + set_bonus_punchstrength; }

    }
    #endregion

    #region Character Executes

    /// <summary>
    /// Returns false without animating during a vine jump, an avalanche or a grab. During a bash or
    /// a roll it queues the walk behind the current clip and returns true. When grounded it
    /// cross-fades to the walk at once but returns false, so true means only that the walk was
    /// queued.
    /// </summary>
    public bool ExecuteWalk()
    {
        if (vineJumped || IsAvalanched || IsGrabbed) {
            return false;
        }

        if( IsBashing || isRolling) {
            Avatar.animation.CrossFadeQueued(Globals.CurrentProfile.CurrentLevelPlaying.WalkAnim);
            return true; }

        if (IsGrounded) {
            Avatar.animation.CrossFade(Globals.CurrentProfile.CurrentLevelPlaying.WalkAnim);
        }

        return false;
    }
    /// <summary>
    /// Disables the collider, freezes position and rotation, turns gravity off and stops the
    /// avatar. This holds it in place until the level reset or a state handler sets physics again.
    /// </summary>
    public bool ExecutePause()
    {
        Globals.DebuggerLog("Freeze player");
        Avatar.rigidbody.collider.enabled = false;
        Avatar.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
        Avatar.rigidbody.useGravity = false;
        Avatar.rigidbody.velocity = Vector3.zero;
        return true;
    }
    /// <summary>
    /// Freezes the avatar like ExecutePause but leaves gravity as it was. The int overload further
    /// down handles the actual death protocols.
    /// </summary>
    public bool ExecuteDeath()
    {
        Avatar.rigidbody.collider.enabled = false;
        Avatar.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
        Avatar.rigidbody.velocity = Vector3.zero;
        return true;
    }
    public bool IsWalking
    {
        get { return CurrentAction == PlayerActionState.RUNNING; }
    }
    /// <summary>
    /// When _setPortal is true, the portal is placed 10 units below the avatar's new position.
    /// </summary>
    public virtual void SetPlayerPostion(Vector3 _position, bool _setPortal)
    {
        Globals.DebuggerLog("Setting position for:" + PlayerSaveName + ":" + _position);
        Avatar.transform.position = _position;
        if (_setPortal)
        {
            Portal.transform.position = Avatar.transform.position + new Vector3(0, -10, 0);
        }
            
    }
    /// <summary>
    /// Puts the avatar back in a playable starting condition. It moves it under "_Players", leaves
    /// only rotation and Z position frozen (the second constraint assignment is the one that
    /// stays), and removes any Collisions component, so collision handling stays off until a
    /// checkpoint restart adds one. Velocity is zeroed, gravity is off, and the avatar faces y =
    /// 90. After the flag block, CurrentAction is RUNNING and CurrentState ends at PAUSE, because
    /// the CurrentState assignment comes later.
    /// </summary>
    protected virtual void ResetAvatarForPlayingLevel()
    {
        isPortalActive = false;
        Avatar.animation.Stop();

        Avatar.SetActive(true);
        Avatar.transform.parent = GameObject.Find("_Players").transform;
        Avatar.rigidbody.constraints = RigidbodyConstraints.None;
        Avatar.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
        Avatar.rigidbody.collider.enabled = true;

        if (Avatar.GetComponent<Collisions>() != null) { Destroy(avatar.GetComponent<Collisions>()); }
        Avatar.rigidbody.velocity = Vector3.zero;
        Avatar.rigidbody.angularVelocity = Vector3.zero;
        Avatar.transform.rigidbody.velocity = Vector3.zero;
        Avatar.rigidbody.useGravity = false;
        // face to point inward
        Avatar.transform.eulerAngles = new Vector3(0, 90, 0);


        // Health returns to 10 and jumps to 0, so the allowed jump count starts fresh for the new
        // attempt.
        Reset_HealthPoints();
        Reset_Number_Of_Jumps();
        this.hasJumped = false;
        
        IsJumping = false;
        IsGrounded = true;
        IsGrabbed = false;
        IsPlanted = false;
        IsTripped = false;
        CrossedFinishLine = false;

        bashTime = 0.0f;
        JumpButtonCached = false;

        IsIceHit = false;
        IsAvalanched = false;
        CrossedFinishLine = false;
        // Removing the wings also clears any cached jump through the WingsAreEquipped setter. The
        // gun is shown and the goggles and flag are hidden.
        WingsAreEquipped = false;
        FlagIsEquipped = false;
        VineTriggerOn = false;
        GunIsShowing = true;
        GogglesAreEquipped = false;
        flippable = true;
        action_button_state = 0;

        // The player stays in PAUSE until PlayCharacterPickedAnimation or
        // PlayCheckpointStartAnimation sets PLAYING.
        CurrentState = PlayerState.PAUSE;
        Avatar.animation.Play("Idle");
        CurrentEnemyFighting = null;

        // mix shooting
        Avatar.animation["ShootFast"].AddMixingTransform(shootMixTrans);
        // ShootFast is mixed only on the transforms under shootMixTrans, on layer 1 above the base
        // clips, and plays once. This lets shooting blend over walking or jumping without
        // replacing them.
        Avatar.animation["ShootFast"].layer=1;
        Avatar.animation["ShootFast"].wrapMode = WrapMode.Once;

        // Passing 0 through EngagedGrabVines clears the count without starting a flip, because the
        // setter only flips when the count is above zero.
        lastVineEngaged = string.Empty;
        EngagedGrabVines = 0;

    }
    /// <summary>
    /// Places the avatar at the origin with its Y scale at 0. For the base scale of (40, 40, 40)
    /// that gives (40, 0, 40). No Collisions component is added here.
    /// </summary>
    public void ResetAvatarForPlayingLevelFromTheBegining()
    {
        if (Avatar.GetComponent<Collisions>() != null) { Destroy(avatar.GetComponent<Collisions>()); }
        ResetAvatarForPlayingLevel();
        SetPlayerPostion(new Vector3(0.0f, 0.0f, 0.0f), false);
        Vector3 _scale = orginal_scale;
        _scale.y = 0.0f;
        Avatar.transform.localScale = _scale;
    }
    /// <summary>
    /// Starts 25 units above the checkpoint, for example y = 100 becomes 125. Gravity is set by the
    /// caller. In Nick's world the gun is holstered, and a new Collisions component turns collision
    /// handling back on.
    /// </summary>
    public void ResetAvatarForPlayingLevelFromACheckPoint(Vector3 startAt_, bool useGravity)
    {
        this.ResetAvatarForPlayingLevel();
        Vector3 _newstart = startAt_;
        _newstart.y += 25;
        this.SetPlayerPostion(_newstart, false);
        this.Avatar.rigidbody.useGravity = useGravity;
        if (Globals.CurrentProfile.CurrentLevelPlaying.CurrentWorld == GamePlayManager.World.Nick)
        {
            this.Avatar.transform.GetComponent<AnimEvents>().Holster();
        }
        this.Avatar.AddComponent<Collisions>();
    }
    /// <summary>
    /// Builds the button name by removing "_Player" from PlayerSaveName, so "_PlayerNick" gives
    /// "btnSelectNick". Its collider is enabled or disabled, the "&lt;PlayerSaveName&gt;Arrow"
    /// object is moved 150 units above the button at z = -50, and the arrow's ArrowPrefab and Label
    /// children are shown or hidden together.
    /// </summary>
    public void SetPickerButtonActive(bool button_,bool buttonLabel_)
    {
        GameObject.Find("btnSelect" + PlayerSaveName.Replace("_Player", string.Empty)).collider.enabled = button_;
        GameObject.Find(PlayerSaveName + "Arrow").transform.position = new Vector3(GameObject.Find("btnSelect" + PlayerSaveName.Replace("_Player", string.Empty)).transform.position.x,
            GameObject.Find("btnSelect" + PlayerSaveName.Replace("_Player", string.Empty)).transform.position.y + 150,
            -50);
        GameObject.Find(PlayerSaveName+"Arrow").transform.FindChild("ArrowPrefab").gameObject.SetActive(buttonLabel_);
        GameObject.Find(PlayerSaveName + "Arrow").transform.FindChild("Label").gameObject.SetActive(buttonLabel_);

    }
    #endregion
    #region Portal Character Animation
    /// <summary>
    /// Reading it reports whether any animation is playing on the portal. Setting it to false
    /// resets the portaling status to 0, and setting it to true does nothing.
    /// </summary>
    public bool isPortalActive
    {
        get { return Portal.animation.isPlaying; }
        set
        {
            if (!value)
            {
                _portalingStatus = 0;
            }
        }
    }
    public virtual bool isFinishedPortaling
    {
        get
        {
            return
                _portalingStatus != 0 &&
                !isPortalActive;
        }
    }
    protected virtual Vector3 orginal_scale
    {
        get { return new Vector3(40.0f, 40.0f, 40.0f); }
    }
    public virtual float portal_scale_factor
    {
        get { return 135.0f; }
    }
    /// <summary>
    /// Runs only while the portaling status is 0 and returns false otherwise. It dresses the
    /// avatar, collapses its X and Y scale to 0 (Z stays at its original value) and leaves Y
    /// position free, with rotation, X and Z frozen. It then passes the original scale and the 135
    /// scale factor to the Portals component, plays "Open" and marks the status as 1, so later
    /// calls go to the continue branch.
    /// </summary>
    public virtual bool Animations_Portal_StartIn()
    {
        if (_portalingStatus != 0) { return false; }

        this.DressAvatar();
        Vector3 _scale = orginal_scale;
        _scale.y = 0.0f;
        _scale.x = 0.0f;
        Avatar.collider.enabled = true;

        Avatar.transform.localScale = _scale;
        this.Avatar.transform.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;

        Portal.GetComponent<Portals>().CharacterOriginalScale = orginal_scale;
        Portal.GetComponent<Portals>().ScaleFactor = portal_scale_factor;

        Avatar.rigidbody.useGravity = false;

        this.Portal.GetComponent<Portals>().enabled = true;
        this.Portal.transform.GetComponent<Animation>().Play("Open");
        _portalingStatus = 1;
        return true;
    }

    public virtual bool Animations_Portal_ContinueIn()
    {
        return false;
    }
    /// <summary>
    /// Returns false once portaling is finished. Otherwise it continues a running portal animation
    /// or starts one, and returns true either way.
    /// </summary>
    public virtual bool PlayPortalInAnimation()
    {
        Globals.DebuggerLog("Play portal Animation:" + WhoAmI);
        if (isFinishedPortaling) { return false; }

        if (isPortalActive)
        {
            this.Animations_Portal_ContinueIn();
        }
        else { this.Animations_Portal_StartIn(); }
        return true;
    }

    public virtual bool Animations_Portal_StartOut()
    {
        return this.Animations_Portal_StartOut(true);
    }
    /// <summary>
    /// Skips the current profile's own player when _skipMyPortal is true, which is the default of
    /// the no-argument overload. Otherwise it moves the portal to the avatar, marks the status as 1
    /// and plays "Close".
    /// </summary>
    public virtual bool Animations_Portal_StartOut(bool _skipMyPortal)
    {
        if (this == Globals.CurrentProfile.CurrentPlayer && _skipMyPortal) { return false; }

        this.Portal.GetComponent<Portals>().enabled = true;
        this.Portal.transform.position = Avatar.transform.position + new Vector3(0, 0, 0);
        _portalingStatus = 1;
        Portal.GetComponent<Animation>().animation.Play("Close");
        return true;
    }
    public virtual bool Animations_Portal_ContinueOut()
    {
        return false;
    }

    /// <summary>
    /// Only resets the portaling status to 0, which allows Animations_Portal_StartIn to run again.
    /// </summary>
    public virtual bool PlayPortalOutAnimation()
    {
        this._portalingStatus = 0;
        Globals.DebuggerLog("play portal Animation");
        return true;
    }

    /// <summary>
    /// Always reads false. Setting it to true only records Time.deltaTime in phase_in_start_time.
    /// </summary>
    public virtual bool IsCharacterPhasingIn
    {
        get { return false; }
        set
        {
            if (value) { 
                phase_in_start_time = Time.deltaTime; 
            } 
        }
    }
    /// <summary>
    /// True once the world's start animation is no longer playing on the avatar. Poll it after
    /// PlayCharacterPickedAnimation.
    /// </summary>
    public bool IsDonePlayingCharacterPickedAnimaiton
    {
        get
        {
            return !this.Avatar.animation.IsPlaying(Globals.CurrentProfile.CurrentLevelPlaying.StartWorldAnimationString);
        }
    }
    /// <summary>
    /// Cross-fades into the world start clip, queues the walk behind it and sets PLAYING, ending
    /// the PAUSE set by the level reset.
    /// </summary>
    public virtual void PlayCharacterPickedAnimation()
    {
        this.Avatar.animation.CrossFade(Globals.CurrentProfile.CurrentLevelPlaying.StartWorldAnimationString);
        this.Avatar.animation.CrossFadeQueued(Globals.CurrentProfile.CurrentLevelPlaying.WalkAnim);
        this.CurrentState = PlayerState.PLAYING;
    }

    public bool IsDoneCheckpointStartAnimation
    {
        get
        {
            return true;
        }
    }
    /// <summary>
    /// Goes straight to the walk and PLAYING. IsDoneCheckpointStartAnimation is always true, so
    /// callers do not wait.
    /// </summary>
    public virtual void PlayCheckpointStartAnimation()
    {
        this.Avatar.animation.CrossFade(Globals.CurrentProfile.CurrentLevelPlaying.WalkAnim);
        this.CurrentState = PlayerState.PLAYING;
    }

    public virtual bool IsPlayingPickedAnimation()
    { return false; }
    #endregion

    #region Wings and Goggles

    protected virtual string my_mix_path_shooting { get { return 
        string.Empty;
    } }

    /// <summary>
    /// The left wing is the child named "Wing1" under wings, and the right wing is "Wing2".
    /// </summary>
    protected virtual Animation MyAnimations_LeftWing
    {
        get { return wings.FindChild("Wing1").animation; }
    }
    protected virtual Animation MyAnimations_RightWing
    {
        get { return wings.FindChild("Wing2").animation; }
    }

    public virtual bool Animations_PlayIdleWings()
    {
        MyAnimations_RightWing.Play("wingsIdle");
        MyAnimations_LeftWing.Play("wingsIdle");

        return false;
    }
    /// <summary>
    /// Rewinds smallJump to time 0 on both wings so that a repeated jump restarts the flap. Idle is
    /// queued behind it with a cross-fade.
    /// </summary>
    public virtual bool Animations_PlaySmallWingFlutter()
    {
        MyAnimations_RightWing["smallJump"].time = 0.0f;
        MyAnimations_LeftWing["smallJump"].time = 0.0f;

        MyAnimations_RightWing.Play("smallJump");
        MyAnimations_LeftWing.Play("smallJump");

        MyAnimations_RightWing.CrossFadeQueued("wingsIdle");
        MyAnimations_LeftWing.CrossFadeQueued("wingsIdle");

        return false;
    }
    /// <summary>
    /// Same as the small flutter but with largeJump, and it also plays the flap sound. The sound is
    /// loaded from Resources on every call.
    /// </summary>
    public virtual bool Animations_PlayLargeWingFlutter()
    {
        MyAnimations_RightWing["largeJump"].time = 0.0f;
        MyAnimations_LeftWing["largeJump"].time = 0.0f;

        MyAnimations_RightWing.Play("largeJump");
        MyAnimations_LeftWing.Play("largeJump");

        MyAnimations_RightWing.CrossFadeQueued("wingsIdle");
        MyAnimations_LeftWing.CrossFadeQueued("wingsIdle");

        MenuPlay.SFX_Sounds_NoPitch.PlayOneShot((AudioClip)Resources.Load("_Sounds/_Mech_WingsFlap"));

        return false;
    }
    protected virtual Renderer my_body_object
    {
        get { return Avatar.transform.Find("Body").GetComponent<Renderer>(); }
    }

    public virtual bool CanCharacterEquipGoggles
    {
        get { return true; }
    }
    public virtual bool CanCharacterEquipWings
    {
        get { return true; }
    }

    public virtual bool CanCharacterEquipFlag
    {
        get { return true; }
    }
    /// <summary>
    /// Equipment flags read and write whether the item's GameObject is active, so the scene object
    /// is the only place this state is stored.
    /// </summary>
    public virtual bool FlagIsEquipped
    {
        get { return flag.gameObject.active; }
        set {
            flag.gameObject.SetActive(value);
        }
    }
    /// <summary>
    /// Changing wings also drops any cached jump, because the allowed jump count changes with the
    /// wings.
    /// </summary>
    public virtual bool WingsAreEquipped
    {
        get{ return wings.gameObject.active; }
        set { 
                JumpButtonCached = false;
                wings.gameObject.SetActive(value);
        }
    }
    public virtual bool GogglesAreEquipped
    {
        get { return goggles.gameObject.active; }
        set { goggles.gameObject.SetActive(value); }
    }

    /// <summary>
    /// Shows or hides the vine trigger object. The vine code reparents this same transform.
    /// </summary>
    public bool VineTriggerOn
    {
        get{ return vineTrans.gameObject.active;}
        set { vineTrans.gameObject.SetActive(value);}
    }

    /// <summary>
    /// One jump, plus one with wings, plus the floored jumpcount bonus. For example, wings and a
    /// bonus of 1 allow 3 jumps before landing.
    /// </summary>
    protected virtual int number_of_times_player_can_jump_by_default
    {
        get { return 1 + (WingsAreEquipped ? 1 : 0) + set_bonus_jump_count; }
    }
    #endregion

    #region Character Shooting
    public virtual bool GunIsShowing
    {
        get { return MyGun.gameObject.active; }
        set 
        {
            MyGun.gameObject.SetActive(value); 
        }
    }
    /// <summary>
    /// One shot while the gun is visible, none while it is hidden. number_of_bullets_left subtracts
    /// CurrentShotCount from this.
    /// </summary>
    protected virtual int number_of_times_player_can_shoot_by_default
    {
        get { return GunIsShowing ? 1 : 0; }
    }
    public int CurrentShotCount
    {
        get { return current_shot_number; }
        set { current_shot_number = System.Math.Max(value, 0); }
    }
    protected int number_of_bullets_left { get { return number_of_times_player_can_shoot_by_default - CurrentShotCount; } }

    public float ShotTimer
    {
        get{return _shotTimer;}
        set{ _shotTimer = value;}
    }

    public bool CrossedFinishLine { 
        get { return _crossedFinish; } 
        set {_crossedFinish = value;} }

    /// <summary>
    /// Requires more than ShotTimer seconds since the last shot, a visible gun, an unfinished
    /// level, and no ice hit or avalanche. The bullet count is not part of this check.
    /// </summary>
    public virtual bool CanCharacterShoot
    {
        get
        {
            return Time.time - shotTime > ShotTimer && GunIsShowing && !CrossedFinishLine && !IsIceHit && !IsAvalanched && (IsShootout || GunIsShowing);
        }

    }
    #endregion

    #region Character Jump
    /// <summary>
    /// Example: with wings and no bonus, 2 jumps are allowed, so the count becomes 1.
    /// </summary>
    public void ResetJumpCount(bool _reset)
    {
        if (_reset)
        {
            // Marks all but one jump as used, so exactly one more jump is allowed. This happens
            // only when _reset is true; false leaves the count alone.
            current_jump_number = number_of_times_player_can_jump_by_default - 1;
        }
    }
    /// <summary>
    /// Zeroes the jump count and clears hasJumped, so the next fall off a ledge uses up a jump
    /// again.
    /// </summary>
    protected virtual void Reset_Number_Of_Jumps()
    {
        hasJumped = false;
        current_jump_number = 0;
    }
    protected virtual void Reset_HealthPoints()
    {
        heath_points = 10.0f;
    }

    /// <summary>
    /// Blocked while ice-hit, avalanched, grabbed, tripped, planted, bitten by a gator or past the
    /// finish line. Otherwise it is allowed while jumps remain: with the base single jump, the
    /// first jump raises the count to 1 and blocks further jumps until a reset.
    /// </summary>
    public virtual bool CanCharacterJump
    {
        get
        {
            if (IsIceHit || IsAvalanched || IsGrabbed || IsTripped || IsPlanted || CurrentState == PlayerState.GATORBITE || CrossedFinishLine) { return false; }
            if (current_jump_number >= number_of_times_player_can_jump_by_default) { 
                
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Punching is allowed only while grabbed or planted.
    /// </summary>
    public virtual bool CanCharacterPunch
    {
        get
        {
            if (IsGrabbed || IsPlanted) { return true; }
            return false;
        }
    }

    public virtual float Mass
    {
        get { return 0.1f; }
    }
    public virtual bool PlayConstantAnimation()
    {
        return true;
    }
    /// <summary>
    /// Ignored during an avalanche or ice hit. Otherwise it disengages the current enemy unless the
    /// player is STUCK or the game is in a shootout, pauses the ice slide sound, plays Fall and
    /// turns gravity on. If the player walked off an edge without jumping, one jump is used up
    /// here: with the base single jump the count becomes 1, so no jump is left in the air.
    /// </summary>
    public virtual bool ExecuteAFall(bool deductAJump_)
    {
        if (IsAvalanched || IsIceHit) { return false; }
        IsFalling = true;

        if (CurrentEnemyFighting != null && CurrentState != PlayerState.STUCK && Main.gState != Main.GameState.SHOOTOUT)
        {
            Globals.CurrentProfile.CurrentLevelPlaying.ExecuteDisengageEnemy(CurrentEnemyFighting);
        }
        if (Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld)
        {
            if (MenuPlay.SFX_Sounds_NoPitch3 != null)
                MenuPlay.SFX_Sounds_NoPitch3.Pause();
        }
        Avatar.animation.CrossFade("Fall");
        Avatar.rigidbody.useGravity = true;
        if (!this.hasJumped)
        {
            current_jump_number++;
        }
        
        return true;
    }
    public bool ActionButtonCached
    {
        get { return _actionButtonCached; }
        set { _actionButtonCached = value; }
    }
    public bool JumpButtonCached
    {
        get { return _jumpbuttonCached; }
        set { _jumpbuttonCached = value; }
    }

    /// <summary>
    /// Meant to be polled each update. While jumping, it starts a fall once the hang time has
    /// passed: a jump fired at 10.0 s with a hang time of 0.425 falls on the first call after
    /// 10.425 s. When not jumping or falling, it starts a fall if vertical speed drops below the
    /// level's InitFallVelocity and the player is not STUCK. It always returns true.
    /// </summary>
    public virtual bool ProcessCharacterJumping()
    {
        if (IsJumping)
        {
            if (Time.time - time_jump_was_fired > jump_hang_time &&
                time_jump_was_fired > 0.0f)
            {
                Debug.Log("Falling in ProcessCharacterJumping");
                ExecuteAFall(false);
            }
            return true;
        }
        if (!IsFalling)
        {
            if (Avatar.rigidbody.velocity.y < Globals.CurrentProfile.CurrentLevelPlaying.InitFallVelocity && !IsStuck)
            {
                Debug.Log("Falling in ProcessCharacterJumping part 2");

                ExecuteAFall(true);
                return true;
            }
        }
        return true;

    }

    protected virtual string jump_animation_name { get { return "Jump"; } }
    /// <summary>
    /// A press caches the jump, then, if a jump is allowed, clears the cache, marks hasJumped and
    /// adds to the count. With wings, the last allowed jump plays the large flutter and earlier
    /// ones the small: with 2 allowed, jump 1 (count 1) is small and jump 2 (count 2) is large. If
    /// the jump is refused, the cache stays set and ExecuteGroundHit uses it on landing. A release
    /// during a jump cuts the hang time to at most 0.01 s, which turns a tap into a short hop.
    /// </summary>
    public virtual bool ExecuteAJump(bool _startJump)
    {
        // Zeroing bashTime ends any bash in progress, so IsBashing cannot send a walk into the
        // queue on top of the jump.
        bashTime = 0.0f;
        JumpButtonCached = _startJump;
        if (Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld)
        {
            if (MenuPlay.SFX_Sounds_NoPitch3 != null)
                MenuPlay.SFX_Sounds_NoPitch3.Pause();
        }

        if (_startJump)
        {
            if (CanCharacterJump)
            {
                JumpButtonCached = false;
                hasJumped = true;
                current_jump_number += 1;

                if (WingsAreEquipped)
                {
                    if (current_jump_number >= number_of_times_player_can_jump_by_default)
                    {
                        Avatar.animation.Play(jump_animation_name);
                        Animations_PlayLargeWingFlutter();
                    }
                    else
                    {
                        Avatar.animation.Play(jump_animation_name);
                        Animations_PlaySmallWingFlutter();
                    }
                }
                else { Avatar.animation.Play(jump_animation_name); }

                // A normal jump sets the level's fixed JumpSpeed with gravity off, and gravity
                // returns through ExecuteAFall when the hang time ends. On a vine, the vine jump
                // replaces this.
                if (!vineEngaged)
                {
                    Avatar.rigidbody.useGravity = false;
                    Avatar.rigidbody.velocity = Globals.CurrentProfile.CurrentLevelPlaying.JumpSpeed;
                }
                else
                {
                    ExecuteVineJump();
                }
                jump_hang_time = JumpTimer;

                time_jump_was_fired = Time.time;
                IsJumping = true;

                return true;
            }
            Globals.DebuggerLog("Can not jump:" + CurrentState + " cJump:" + current_jump_number + " pJump:" + number_of_times_player_can_jump_by_default); 
        }

        else if (IsJumping)
        {
            jump_hang_time = Mathf.Min(JumpTimer, 0.01f);
        }
        return false;
    }
    /// <summary>
    /// Releases any vine enemy, moves the avatar back under "_Players" and reattaches the vine
    /// trigger to the avatar at its fixed local offset. It then launches with x = 100 and y = 400,
    /// keeping the current z velocity, and sets VINEJUMP while RotateAvatarToOriginal levels the
    /// avatar. It always returns false.
    /// </summary>
    public virtual bool ExecuteVineJump()
    {
        if (CurrentEnemyFighting != null)
        {
            Globals.CurrentProfile.CurrentLevelPlaying.ExecuteDisengageEnemy(CurrentEnemyFighting.GetComponent<Enemy_SwingVine>().gameObject);
        }

        bashTime = 0.0f;
        StopCoroutine("RotateAvatarToOriginal");
        Avatar.transform.parent = GameObject.Find("_Players").transform;
        vineTrans.parent = Avatar.transform;
        vineTrans.localPosition = new Vector3(0, 1.26f, 0.3568f);
        vineTrans.localEulerAngles = Vector3.zero;

        Vector3 _vel = Avatar.rigidbody.velocity;
        _vel.x = 100;
        _vel.y = 400;
        Avatar.rigidbody.velocity = _vel;

        vineEngaged = false;
        vineJumped = true;
        StartCoroutine(RotateAvatarToOriginal());
        CurrentState = PlayerState.VINEJUMP;

        return false;
    }
    /// <summary>
    /// Run by Invoke 0.5 s after a vine drop so the player can walk again even if the rotation
    /// coroutine has not finished.
    /// </summary>
    public virtual bool VineJumpedTimeout()
    {
        vineJumped = false;
        return false;
    }
    /// <summary>
    /// Acts only on the first contact while not already on a vine. It sets VINESWING, resets jumps,
    /// stops and holds the avatar without gravity, parents the vine trigger to the touched vine and
    /// the avatar to vineTrigger, then starts AdjustPlayerOnVine. It always returns true.
    /// </summary>
    public virtual bool ExecuteVineSwing(Collider other)
    {
        EngagedGrabVines = 0;
        if (!vineEngaged)
        {
            CurrentState = PlayerState.VINESWING;
            CurrentAction = PlayerActionState.RUNNING;
            vineEngaged = true;
            StopCoroutine("RotateAvatarToOriginal");
            Avatar.transform.parent = GameObject.Find("_Players").transform;
            vineTrans.parent = Avatar.transform;
            vineTrans.localPosition = new Vector3(0, 1.26f, 0.3568f);
            vineTrans.localEulerAngles = Vector3.zero;

            Reset_Number_Of_Jumps();
            vineJumped = false;
            Avatar.rigidbody.velocity = Vector3.zero;
            Avatar.rigidbody.useGravity = false;

            vineTrans.parent = other.transform;
            Avatar.transform.parent = vineTrigger.transform;

            Avatar.animation.CrossFade("VineSwing");
            StartCoroutine(AdjustPlayerOnVine());
        }
        return true;
    }
    /// <summary>
    /// Each step it nudges the vine trigger's local y back toward the band from -0.95 to -0.9 at 25
    /// units per second and eases its x angle toward vineRot.x (270). It stops after about 200
    /// steps or as soon as vineEngaged becomes false.
    /// </summary>
    public IEnumerator AdjustPlayerOnVine()
    {
        int _newtimer = 0;
        do
        {
            yield return new WaitForSeconds(Time.deltaTime);
            {
                vinePos = vineTrans.localPosition;
                if (vinePos.y < -0.95f)
                {
                    vinePos.y += 25 * Time.deltaTime;
                }
                if (vinePos.y > -0.9f)
                {
                    vinePos.y -= 25 * Time.deltaTime;
                }
                vineTrans.localPosition = vinePos;

                Vector3 _vineTriggerRotation = vineTrans.localEulerAngles;
                _vineTriggerRotation.x = Mathf.Lerp(_vineTriggerRotation.x, vineRot.x, Time.deltaTime * 25.0f);
                vineTrans.localEulerAngles = _vineTriggerRotation;
            }
        } while (_newtimer++ < 200 && vineEngaged);
    }

    /// <summary>
    /// Does nothing unless the player is on a vine. Otherwise it sets vineJumped, schedules its
    /// clearing after 0.5 s, releases any vine enemy, restores the parenting, starts the leveling
    /// coroutine, sets PLAYING and falls, which uses up a jump because hasJumped was cleared when
    /// the swing began. It always returns false.
    /// </summary>
    public virtual bool ExecuteVineDrop()
    {
        if (vineEngaged)
        {
            vineJumped = true;
            Invoke("VineJumpedTimeout", 0.5f);
            if (CurrentEnemyFighting != null)
            {
                Globals.CurrentProfile.CurrentLevelPlaying.ExecuteDisengageEnemy(CurrentEnemyFighting.GetComponent<Enemy_SwingVine>().gameObject);
            }

            Avatar.transform.parent = GameObject.Find("_Players").transform;
            vineTrans.parent = Avatar.transform;
            vineTrans.localPosition = new Vector3(0, 1.26f, 0.3568f);
            vineTrans.localEulerAngles = Vector3.zero;
            StartCoroutine(RotateAvatarToOriginal());
            vineEngaged = false;

            CurrentState = PlayerState.PLAYING;
            
            ExecuteAFall(true);
        }
        return false;
    }
    /// <summary>
    /// Keeps the avatar facing y = 90 with z = 0 and folds an x angle above 180 into the range up
    /// to 180: 300 becomes 60. Each step moves x toward 0 by Time.deltaTime × 25 of the remaining
    /// gap until it is within 0.001, then it snaps x to exactly 0 and clears vineJumped.
    /// </summary>
    public IEnumerator RotateAvatarToOriginal()
    {
        Vector3 playerAngle = Avatar.transform.eulerAngles;
        playerAngle.y = 90;
        playerAngle.z = 0;
        playerAngle.x = Mathf.Abs(playerAngle.x);
        
        
            if (playerAngle.x > 180)
            {
                playerAngle.x = 360 - playerAngle.x;
            }
        

        do
        {
            yield return new WaitForSeconds(Time.deltaTime);
            playerAngle.x = Mathf.Lerp(playerAngle.x, 0, Time.deltaTime * 25.0f);
            Avatar.transform.eulerAngles = playerAngle;
        } while (playerAngle.x < -0.001f || playerAngle.x > 0.001);
        vineJumped = false;
        playerAngle.x = 0;
        playerAngle.y = 90;
        playerAngle.z = 0;
        Avatar.transform.eulerAngles = playerAngle;
    }
    /// <summary>
    /// The Trip clip is cross-faded on the animation of the GameObject this script is on, not on
    /// Avatar. The state becomes TRIPPED, which blocks jumping.
    /// </summary>
    public virtual bool ExecuteTripped()
    {
        animation.CrossFade("Trip");

        IsTripped = true;

        return false;
    }
    /// <summary>
    /// Stops this object's own animation, plays Grabbed on the avatar and sets GRABBED, which
    /// allows punching and blocks jumping. ExecutePlanted below does the same with PLANTED.
    /// </summary>
    public virtual bool ExecuteAGrabbed()
    {
        IsGrabbed = true;
        animation.Stop();
        Avatar.animation.Play("Grabbed");

        return true;
    }
    public virtual bool ExecutePlanted()
    {
        IsPlanted = true;

        animation.Stop();
        Avatar.animation.Play("Grabbed");

        return true;
    }
    /// <summary>
    /// Plays BattleReady only when the player is neither falling nor jumping. A player in the air
    /// gets it on landing through ExecuteGroundHit. The state becomes SHOOTOUT either way.
    /// </summary>
    public virtual bool ExecuteAShootout()
    {
        if (!IsFalling && !IsJumping)
        {
            Avatar.animation.CrossFade("BattleReady");
        }

        IsShootout = true;
        return true;
    }
    /// <summary>
    /// Pauses the ice slide sound and sets STUCK. While STUCK, falls do not disengage the enemy and
    /// slow vertical speed does not start a fall.
    /// </summary>
    public virtual bool ExecuteAStuck()
    {
        if (Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld)
        {
            if (MenuPlay.SFX_Sounds_NoPitch3 != null)
                MenuPlay.SFX_Sounds_NoPitch3.Pause();
        }

        IsStuck = true;
        return true;
    }
    /// <summary>
    /// Plays the avalanche hit sound, turns gravity on and sets AVALANCHED, which blocks walking,
    /// jumping, shooting and new falls.
    /// </summary>
    public virtual bool ExecuteAvalanched()
    {
        if (Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld)
        {
            if (MenuPlay.SFX_Sounds_NoPitch3 != null)
                MenuPlay.SFX_Sounds_NoPitch3.Pause();
        }
        MenuPlay.SFX_Sounds_NoPitch.PlayOneShot((AudioClip)Resources.Load("_Sounds/_Ice_AvalancheHitPlayer"));
        Avatar.rigidbody.useGravity = true;
        IsAvalanched = true;
        IsJumping = false;
        return true;
    }
    /// <summary>
    /// Stores the count of grab vines in contact, and starts a vine flip at once when the action
    /// button is held, the count is above zero and a flip is allowed. A negative value is clamped
    /// to 0 only after that check.
    /// </summary>
    public int EngagedGrabVines
    {
        get { return _vineCount; }
        set
        {
            _vineCount = value;
            if (IsActionButtonHeld && _vineCount > 0 && flippable)
            {
                Avatar.rigidbody.useGravity = false;
                ExecuteVineFlip();
            }
            if (_vineCount < 0) { _vineCount = 0; }
        }
    }
    /// <summary>
    /// Flips only while at least one grab vine is engaged. It blocks repeat flips, plays the grab
    /// sound, zeroes the count (a 0 passed to the setter starts no second flip) and starts VineFlip
    /// by name. It always returns true, so it ends the action-button chain.
    /// </summary>
    public virtual bool ExecuteVineFlip()
    {

        if (EngagedGrabVines > 0)
        {
            flippable = false;
            MenuPlay.SFX_Sounds_NoPitch3.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.grabVineSound);
            EngagedGrabVines = 0;
            StartCoroutine("VineFlip");
        }
        return true;
    }
    /// <summary>
    /// Rewinds and cross-fades GrabFlip, then holds the avatar still in VINEGRAB for 0.3 s. It then
    /// sets PLAYING, plays the flip sound, turns gravity on and launches with flipVelocity. A new
    /// flip becomes possible 0.25 s after the launch, about 0.55 s after the start in all.
    /// </summary>
    public IEnumerator VineFlip()
    {
        Avatar.animation["GrabFlip"].time = 0.0f;
        Avatar.animation.CrossFade("GrabFlip",0.1f);

        Avatar.rigidbody.useGravity = false;
        Avatar.rigidbody.velocity = Vector3.zero;
        CurrentState = PlayerState.VINEGRAB;

        yield return new WaitForSeconds(0.3f);
        CurrentState = PlayerState.PLAYING;
        MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.FlipSound);
        
        Avatar.rigidbody.useGravity = true;
        Avatar.rigidbody.velocity = flipVelocity;
        yield return new WaitForSeconds(0.25f);
        flippable = true;
    }
    /// <summary>
    /// Jungle levels (PrefabNamePrefix "Jungle") use their own punch clips. All other levels use
    /// the plain ones.
    /// </summary>
    private string punchLeft
    {
        get
        {
            if (Globals.CurrentProfile.CurrentLevelPlaying.PrefabNamePrefix == "Jungle")
            {
                return "JunglePunchLeft";
            }
            else
            {
                return "PunchLeft";
            }
        }
    }

    private string punchRight
    {
        get
        {
            if (Globals.CurrentProfile.CurrentLevelPlaying.PrefabNamePrefix == "Jungle")
            {
                return "JunglePunchRight";
            }
            else
            {
                return "PunchRight";
            }
        }
    }

    /// <summary>
    /// While a punch is playing, the next punch and then Grabbed are queued to start after the
    /// current clips complete, so quick presses chain punches. Otherwise a punch plays at once, but
    /// only in GRABBED or PLANTED. Sides alternate each time. It always returns false, so
    /// ExecuteActionButton goes on to the next handler.
    /// </summary>
    protected virtual bool ExecutePunch()
    {
        if (Avatar.animation.IsPlaying(punchLeft) || Avatar.animation.IsPlaying(punchRight))
        {
                Avatar.animation.Stop("Grabbed");
                Avatar.animation.PlayQueued(punch_right ? punchLeft : punchRight, QueueMode.CompleteOthers);
                Avatar.animation.PlayQueued("Grabbed", QueueMode.CompleteOthers);
                punch_right = !punch_right;
        }
        else if(CurrentState==PlayerState.GRABBED || CurrentState == PlayerState.PLANTED)
        {
            Avatar.animation.Play(punch_right ? punchLeft : punchRight);
            Avatar.animation.CrossFadeQueued("Grabbed", 0.03f, QueueMode.CompleteOthers);
            punch_right = !punch_right;
        }
        return false;
    }

    public virtual bool ExecuteNinjaJump()
    { return false; }

    /// <summary>
    /// True only between a press and the matching release seen by ExecuteActionButton.
    /// </summary>
    public bool IsActionButtonHeld { get { return action_button_state == 1; } }
    /// <summary>
    /// A press in SHOOTOUT only shoots and returns true. Otherwise the handlers are tried in order
    /// until one returns true. With the base versions, bash stops the chain only when it kills an
    /// enemy, punch, hot-dog jump and shoot never stop it, a started roll stops it, and the vine
    /// flip always does. So one press can punch and shoot in the same call. A release clears the
    /// held state and drops any vine.
    /// </summary>
    public virtual bool ExecuteActionButton(bool _pressed)
    {   if (Globals.CurrentProfile.CurrentLevelPlaying.CurrentWorld == GamePlayManager.World.Nick && _main.CurrentPlayState == GamePlayStates.Starting)
        {
            this.Avatar.transform.GetComponent<AnimEvents>().Holster();
        }
        if (_pressed)
        {
            action_button_state = 1;
            switch (CurrentState)
            {
                case PlayerState.SHOOTOUT:
                    ExecuteShoot();
                    break;
                default:
                    return
                    ExecuteBash() ||
                    ExecutePunch() ||
                    ExecuteHotDogJump() ||
                    ExecuteShoot()||
                    ExecuteRoll()||
                    ExecuteVineFlip();
            }
            return true;

        }
        action_button_state = 0;

        return ExecuteVineDrop();
    }

    /// <summary>
    /// True for 0.5 s of game time after the last roll start. Because rollTime starts at 0, it is
    /// also true during the first 0.5 s of game time.
    /// </summary>
    public bool Rolling
    {
        get { return Time.time - rollTime <= rollTimer; }
    }

    /// <summary>
    /// Rolls only when grounded in a lava world with fireballs active ahead of the avatar. For
    /// example, with MaxFireBallX at 800 and the avatar at x = 500, it rolls. The roll restarts
    /// from time 0 and the walk is queued behind it. Returns true only when a roll starts.
    /// </summary>
    public virtual bool ExecuteRoll()
    {
        if (Rolling)
        {return false;}

        else if (IsGrounded && Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingALavaWorld)
        {
            if (Globals.CurrentProfile.CurrentLevelPlaying.FireballCount > 0 && Enemy_Fireball.MaxFireBallX > Avatar.transform.position.x)
            {
                rollTime = Time.time;
                Avatar.animation["Roll"].time = 0.0f;
                Avatar.animation["Roll"].wrapMode = WrapMode.Default;
                Avatar.animation.Play("Roll");
                Avatar.animation.PlayQueued(Globals.CurrentProfile.CurrentLevelPlaying.WalkAnim);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// When a shot is allowed, it blends ShootFast to full weight over 0.1 s, records the shot time
    /// for the cooldown and spawns the bullet 0.075 s later through Invoke. It always returns
    /// false.
    /// </summary>
    public virtual bool ExecuteShoot()
    {

        if (CanCharacterShoot)
        {
            if (Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld)
            {
                Avatar.animation.Blend("ShootFast", 1.0f, 0.1f);
            }
            else
            {
                Avatar.animation.Blend("ShootFast", 1.0f, 0.1f);
            }
     
            shotTime = Time.time;
            Invoke("InstantiateBullet", 0.075f);
        }
        return false;
    }

    protected virtual string BulletType
    {
        get { return _bulletType; }
    }

    /// <summary>
    /// Loads the bullet prefab from the BulletType resource path on each shot. The bullet spawns 50
    /// units right of and 40 units above the avatar at a fixed z of -358, receives the avatar and
    /// its spawn point, and the shot count goes up by one.
    /// </summary>
    public virtual void InstantiateBullet()
    {
        GameObject _bullet = (GameObject)Instantiate((GameObject)Resources.Load(BulletType));
        Vector3 _pos = Avatar.transform.position;
        _pos.x += 50;
        _pos.y += 40;
        _pos.z = -358;
        _bullet.transform.position = _pos;
        _bullet.GetComponent<Player_Bullet>().CurrentPlayer = Avatar;
        _bullet.GetComponent<Player_Bullet>().spawnPos = _pos;
        CurrentShotCount += 1;
    }

    public virtual bool ExecuteHotDogJump()
    { return false; }

    /// <summary>
    /// A new bash is allowed 1.0 s after the last one, while IsBashing stays true until 1.5 s. A
    /// second bash can therefore start while the first still counts as active.
    /// </summary>
    protected virtual float rebashTimer
    {
        get
        {
            return 1.0f;
        }
    }
    protected virtual float bashEndTimer
    {
        get
        {
            return 1.5f;
        }
    }

    /// <summary>
    /// True once at least rebashTimer seconds have passed since bashTime. With bashTime at 0, that
    /// is any game time from 1.0 s on.
    /// </summary>
    public virtual bool ReBashable
    {
        get { return Time.time - bashTime >= rebashTimer; }
    }

    /// <summary>
    /// True within bashEndTimer seconds of the last bash unless jumping. ExecuteWalk uses it to
    /// queue the walk instead of cutting the bash short.
    /// </summary>
    public virtual bool IsBashing
    {
        get { return Time.time - bashTime <= bashEndTimer && !IsJumping; }
    }

    /// <summary>
    /// Bashes only when re-bash is allowed, the state is PLAYING or STUCK, the action is RUNNING
    /// and the world is not icy. The clip restarts from its beginning with the walk queued after
    /// it, and 10000 damage goes to the current enemy. It returns true only if that damage kills
    /// the enemy, so a bash with no kill lets ExecuteActionButton go on.
    /// </summary>
    public virtual bool ExecuteBash()
    {

        if (ReBashable)
        {
            PlayerState _charstate = CurrentState;
            if (_charstate == PlayerState.PLAYING || _charstate == PlayerState.STUCK)
            {
                PlayerActionState _playerstate = CurrentAction;
                if (_playerstate == PlayerActionState.RUNNING && !Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld)
                {
                    bashTime = Time.time;
                    Avatar.animation["Bash"].wrapMode = WrapMode.Default;
                    Avatar.animation.Stop("Bash");
                    Avatar.animation.Stop(Globals.CurrentProfile.CurrentLevelPlaying.WalkAnim);
                    Avatar.animation.CrossFade("Bash");
                    Avatar.animation.PlayQueued(Globals.CurrentProfile.CurrentLevelPlaying.WalkAnim);
                    return this.ConveyDamageToEnemy(10000);
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Does nothing without a current enemy. When the enemy's TakeDamage reports a kill, the player
    /// returns to PLAYING, the camera speed factor becomes 1 minus RecoverySpeed (0.9 with no
    /// bonus) and the enemy reference is cleared.
    /// </summary>
    public virtual bool ConveyDamageToEnemy(int _howMuch)
    {
        if (CurrentEnemyFighting != null)
        {
            if (CurrentEnemyFighting.GetComponent<EnemyBaseScript>().TakeDamage(_howMuch))
            {
                Debug.Log("PLAYING because of ConveyDamageToEnemy");
                CurrentState = PlayerState.PLAYING;
                Globals.CurrentProfile.CurrentLevelPlaying.CameraSpeedFactor = 1.0f - RecoverySpeed;
                CurrentEnemyFighting = null;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Applies PunchStrength to the current enemy and goes back to the walk only when that kills
    /// it.
    /// </summary>
    public virtual bool HandlePunchLanded()
    {
        if (this.ConveyDamageToEnemy(PunchStrength))
        {
            Avatar.animation.CrossFade(Globals.CurrentProfile.CurrentLevelPlaying.WalkAnim);
            return true;
        }
        return false;
    }
    #endregion

    #region Character State Variables
    /// <summary>
    /// The state flags below compare CurrentState or CurrentAction with one value. Their setters
    /// write that value only when given true and ignore false, so leaving a state takes an
    /// assignment of some other state.
    /// </summary>
    public bool IsStuck
    {
        get { return CurrentState == PlayerState.STUCK; }
        set 
        {
            if (value) { CurrentState = PlayerState.STUCK; }
        }
    }
    public bool IsAvalanched
    {
        get { return CurrentState == PlayerState.AVALANCHED; }
        set
        {
            if (value) { CurrentState = PlayerState.AVALANCHED; 
            }
        }
    }
    public bool IsIceHit
    {
        get { return CurrentState == PlayerState.ICEHIT; }
        set
        {
            if (value) { CurrentState = PlayerState.ICEHIT; }
        }
    }
    public bool IsShootout
    {
        get { return CurrentState == PlayerState.SHOOTOUT; }
        set
        {
            if (value) { CurrentState = PlayerState.SHOOTOUT; }
        }
    }
    /// <summary>
    /// Reads the same RUNNING action as IsWalking, so grounded and walking cannot be told apart
    /// here.
    /// </summary>
    public bool IsGrounded
    {
        get { return CurrentAction == PlayerActionState.RUNNING; }
        set
        {
            if (value) { CurrentAction = PlayerActionState.RUNNING; }
        }
    }

    public bool IsGrabbed
    {
        get { return CurrentState == PlayerState.GRABBED; }
        set { 
            if (value) { CurrentState = PlayerState.GRABBED; }
        }
    }

    public bool IsPlanted
    {
        get { return CurrentState == PlayerState.PLANTED; }
        set
        {
            if (value) { CurrentState = PlayerState.PLANTED; }
        }
    }

    public bool IsTripped
    {
        get { return CurrentState == PlayerState.TRIPPED; }
        set
        {
            if (value) { CurrentState = PlayerState.TRIPPED; }
        }
    }
    public bool IsJumping
    {
        get { return CurrentAction == PlayerActionState.JUMPING; }
        set
        {
            if (value) { CurrentAction = PlayerActionState.JUMPING; }
        }
    }

    /// <summary>
    /// A request to fall is ignored while avalanched or ice-hit, which keeps those states' own
    /// motion.
    /// </summary>
    public bool IsFalling
    {
        get { return CurrentAction == PlayerActionState.FALLING; }
        set
        {
            if (value && !IsAvalanched && !IsIceHit) { CurrentAction = PlayerActionState.FALLING; }
        }

    }

    /// <summary>
    /// Runs the velocity clamp at most every 0.1 s of game time, and only in the scene named
    /// "_Play".
    /// </summary>
    void FixedUpdate()
    {
        if (Time.time - fixedTime >= .1f && Application.loadedLevelName == "_Play")
        {
            fixedTime = Time.time;
            CheckPlayerVelocity();
        }
    }

    /// <summary>
    /// Globals.playerVelMax acts as a lower bound on vertical velocity. If it were -900 and the
    /// avatar fell at -1200, the y velocity would be raised to -900 while x and z stay as they
    /// were.
    /// </summary>
    void CheckPlayerVelocity()
    {
        _playerVelocity = Avatar.rigidbody.velocity;
        if (_playerVelocity.y < Globals.playerVelMax)
        {
            _playerVelocity.y = Globals.playerVelMax;
            Avatar.rigidbody.velocity = _playerVelocity;
        }
    }

    /// <summary>
    /// Protocol 1 knocks the avatar back with spin, 4 sets DYING with the fireball sound, and 5
    /// plays the robot sound. Each of these and any unknown number then removes Collisions, stops
    /// all coroutines and sets health to 0, and the method returns 0. Protocol 15 acts only on a
    /// living player in a shootout who is not already dying: it flings the current profile's player
    /// avatar. It returns 1 without touching health.
    /// </summary>
    public virtual int ExecuteDeath(int _deathProtocol)
    {
        int _protocalHandled = 0;
        switch (_deathProtocol)
        {
            case 1:
                Avatar.rigidbody.velocity = new Vector3(-500, 700, 0);
                Avatar.rigidbody.freezeRotation = false;
                Avatar.rigidbody.angularVelocity = new Vector3(0, 0, 200);
                break;
            case 4:
                CurrentAction = PlayerActionState.DYING;
                MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.DeathFireballSound);
                break;
            case 5:
                MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.DeathRobotSound);
                break;
            case 15:
                if (!IsPlayerDead && CurrentState == PlayerState.SHOOTOUT && CurrentAction != PlayerActionState.DYING)
                {
                    MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.DeathRobotSound);
                    GameObject player = Globals.CurrentProfile.CurrentPlayer.Avatar;
                    player.animation.CrossFade("Flail");
                    player.rigidbody.constraints = RigidbodyConstraints.None;
                    player.rigidbody.velocity = new Vector3(35, 750, -200);
                    player.rigidbody.angularVelocity = new Vector3(-100, 0, 0);
                    player.rigidbody.useGravity = true;
                }
                return 1;
        }
        if (_protocalHandled == 0)
        {
            if (Avatar.GetComponent<Collisions>() != null) { Destroy(Avatar.GetComponent<Collisions>()); }
            StopAllCoroutines();
            heath_points = 0.0f;
        }
        return _protocalHandled;
    }
    /// <summary>
    /// Health at or below 0. Only ExecuteDeath(int) sets health to 0 here, and Reset_HealthPoints
    /// brings it back to 10.
    /// </summary>
    public virtual bool IsPlayerDead
    {
        get { return heath_points <= 0.0f; }
    }

    #endregion

    #region Collision Response
    /// <summary>
    /// Slides onto the gator, resets jumps, stops the avatar and switches the touched gator into
    /// its Rider state. It always returns false.
    /// </summary>
    public virtual bool ExecuteGatorHit(Collider other)
    {
        Avatar.animation.CrossFade("Slide");
        Reset_Number_Of_Jumps();
        Avatar.rigidbody.velocity = Vector3.zero;
        other.collider.gameObject.GetComponent<Enemy_LavaGator>().eState = Enemy_LavaGator.EnemyState.Rider;

        return false;
    }
    /// <summary>
    /// GATORBITE blocks jumping, and GRABBEDBYGATOR replaces the action. The avatar is parented to
    /// the gator transform, and its local position there is recorded so GatorFood can pin it for
    /// 0.5 s. Physics is frozen and the gator's parent is marked as having eaten the player.
    /// </summary>
    public virtual bool ExecuteGatorBite(Transform _gator)
    {
        CurrentState = PlayerState.GATORBITE;
        CurrentAction = PlayerActionState.GRABBEDBYGATOR;
        MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.DeathGatorSound);
        Avatar.animation.Play("Flail");

        Avatar.transform.parent = _gator;
        bitePosition = Avatar.transform.localPosition;
        StartCoroutine(GatorFood());
        IsJumping = false;
        IsFalling = false;
        Avatar.rigidbody.useGravity = false;
        Avatar.rigidbody.velocity = Vector3.zero;
        Avatar.rigidbody.angularVelocity = Vector3.zero;
        Avatar.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
        _gator.GetComponent<Enemy_LavaGatorMouth>().gatorParent.GetComponent<Enemy_LavaGator>().atePlayer = true;
        return false;
    }
    /// <summary>
    /// Writes the recorded local position back each step for 0.5 s of game time, so the avatar
    /// moves with the gator's mouth.
    /// </summary>
    public IEnumerator GatorFood()
    {
        float gatorTime = Time.time;

        do
        {
            yield return new WaitForSeconds(Time.deltaTime);
            Avatar.transform.localPosition = bitePosition;
        } while (Time.time - gatorTime < .5f);
    }
    /// <summary>
    /// Clears hasJumped and the grab vines, and restores PLAYING unless the player is STUCK, in a
    /// shootout, grabbed, ice-hit, tripped, planted or avalanched. On ice it resets the horizontal
    /// jump speed and resumes the slide sound only when that is not already playing during PLAY
    /// with Slide running. A landing from a fall fires a cached jump at once. Otherwise an impact
    /// above 700 plays a roll before walking. This overload does not reset the jump count.
    /// </summary>
    public virtual bool ExecuteGroundHit(float _y)
    {
        hasJumped = false;
        EngagedGrabVines = 0;
        if (CurrentState != PlayerState.STUCK && CurrentState != PlayerState.SHOOTOUT &&
            CurrentState != PlayerState.GRABBED && CurrentState != PlayerState.ICEHIT &&
            CurrentState != PlayerState.TRIPPED && CurrentState != PlayerState.PLANTED && CurrentState != PlayerState.AVALANCHED) { CurrentState = PlayerState.PLAYING; }
        if (Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld && !IsAvalanched)
        {
            Globals.CurrentProfile.CurrentLevelPlaying.xJumpSpeedCurrent = Globals.CurrentProfile.CurrentLevelPlaying.xJumpSpeedStart;
            if (MenuPlay.SFX_Sounds_NoPitch3 != null && !MenuPlay.SFX_Sounds_NoPitch3.isPlaying
                && Main.gState == Main.GameState.PLAY && Avatar.animation.IsPlaying("Slide"))
            {

                MenuPlay.SFX_Sounds_NoPitch3.Play();
            }
        }
        if (IsFalling)
        {
            bashTime = 0.0f;
            IsGrounded = true;

            switch (CurrentState)
            {
                case PlayerState.SHOOTOUT:
                    Avatar.animation.CrossFade("BattleReady");
                    break;
                case PlayerState.AVALANCHED:
                    Avatar.animation.Play("Slide");
                    Avatar.rigidbody.velocity = Vector3.zero;
                    break;
                case PlayerState.GRABBED:
                case PlayerState.PLANTED:
                case PlayerState.TRIPPED:
                    break;
                default:
                    // A jump pressed too early is fired here. It can only succeed if the jump
                    // count was already reset, which the Collision overload does before calling
                    // this.
                    if (JumpButtonCached)
                    {
                        ExecuteAJump(true);
                    }
                    // HARD LAND
                    else
                    {
                        if (_y > 700)
                        {
                            Avatar.animation["Roll"].time = 0.0f;
                            Avatar.animation.Play("Roll");
                            MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.RollSound);
                        }
                        ExecuteWalk();
                    }

                    break;
            }
        }
        return true;
        
    }

    /// <summary>
    /// Resets jumps first so a cached jump can fire on landing, then passes the collision's
    /// relative vertical speed as the impact. For example, 800 triggers the hard-landing roll.
    /// </summary>
    public virtual bool ExecuteGroundHit(Collision _collision)
    {
        Reset_Number_Of_Jumps();

        return ExecuteGroundHit(_collision.relativeVelocity.y);
    }
    /// <summary>
    /// Only plays the fireball sound and returns false.
    /// </summary>
    public virtual bool ExecuteFireHit()
    {
        MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.DeathFireballSound);
        return false;
    }

    /// <summary>
    /// Sets ICEHIT in both state fields, plays IceHit and turns gravity on. The current enemy is
    /// captured now and disengaged 1.5 s later, even if the enemy changes in between.
    /// </summary>
    public virtual bool ExecuteIceHit()
    {
        IsJumping = false;
        IsFalling = false;
        IsIceHit = true;
        CurrentAction = PlayerActionState.ICEHIT;
        Avatar.animation.Play("IceHit");
        Avatar.rigidbody.useGravity = true;

        StartCoroutine(WaitToDisengage(CurrentEnemyFighting, 1.5f));

        return false;
    }

    public IEnumerator WaitToDisengage(GameObject _enemy, float _time)
    {
        yield return new WaitForSeconds(_time);
        Globals.CurrentProfile.CurrentLevelPlaying.ExecuteDisengageEnemy(_enemy);
    }
    /// <summary>
    /// checks to see if the player is immune to the string object
    /// </summary>
    public bool IsImmuneToObstacle(string what_)
    {
        bool _result = false;
        // An empty name is never immune and rolls no chance.
        if (what_ == string.Empty) { return false; }
        float _playerResistantTo = 0.0f;
        // Keys are compared in lowercase, matching how AddSetBonus stores them, so "Fire" and
        // "fire" find the same bonus.
        if (SetBonuses.ContainsKey(what_.ToLower()))
        {
            _playerResistantTo = (float)SetBonuses[what_.ToLower()];
        }

        // The resistance value is a probability. A bonus total of 0.3 gives a 30% chance of
        // immunity per check. With no bonus key the chance is 0, and no roll passes.
        float _generatedChance = UnityEngine.Random.Range(0f,1f);

        if (_generatedChance < _playerResistantTo)
        {
            SuitAuraPlay();
            _result = true;
            return _result;
        }

        return _result;
    }
    /// <summary>
    /// Plays the suit aura and spawns the pooled "SuitActivated" effect 200 units above
    /// Globals.lScreenCoords. The pool takes it back after 2 s.
    /// </summary>
    private void SuitAuraPlay()
    {
        suitAura.Play();
        Vector3 _sparkPos = Globals.lScreenCoords;
        Quaternion _sparkRotation = Quaternion.identity;

        _sparkPos.y += 200;

        var briefFx = PoolManager.Pools["FXPool"].Spawn("SuitActivated", _sparkPos, _sparkRotation);

        PoolManager.Pools["FXPool"].Despawn(briefFx, 2f);
    }
    #endregion

    #region New CloePlayer Generation


    /// <summary>
    /// The bonus name is lowercased and an empty name adds nothing. The five built-in names add to
    /// their fields, with punchstrength and jumpcount floored per item, so 1.7 adds 1 and two items
    /// of 0.5 each add 0. Any other name is summed into SetBonuses: two items with "fire" 0.2 give
    /// 0.4, read as a 40% immunity chance.
    /// </summary>
    public virtual void AddSetBonus(StoreItem item_)
    {
        string key = item_.SetBonus.ToLower();
        if (key == string.Empty) { return; }
        float _bonus = item_.SetCount;
        switch (key)
        {
            case ("airtime") : { set_bonus_airtime += _bonus; break;}
            case ("punchstrength") : { set_bonus_punchstrength += (int)System.Math.Floor(_bonus); break;}
            case ("jumpcount") : { set_bonus_jump_count += (int)System.Math.Floor(_bonus); break;}
            case ("zoomfactor") : { set_bonus_zoomoffset += _bonus; break;}
            case ("recovery") : { set_bonus_fogofdeathrecovery += _bonus; break;}
            default:
                if (SetBonuses.ContainsKey(item_.SetBonus.ToLower()))
                {
                    _bonus += (float)SetBonuses[item_.SetBonus.ToLower()];
                }

                SetBonuses[item_.SetBonus.ToLower()] = _bonus;
                break;

        }        
    }
    protected Vector3 ice_rotation { get { return new Vector3(330, 90, 0); } }
    #endregion

    #region Character Animations
    public virtual bool PlayKnockBackAnimation()
    { return true; }
    public virtual bool PlayEndingAnimation()
    {
        this.Avatar.animation.CrossFade("EndAnim");
        return true;
    }
    /// <summary>
    /// Starts Celeb1 only if it is not already playing, so repeated calls do not restart it. It
    /// always returns true.
    /// </summary>
    public virtual bool PlayCelebrationAnimation()
    {
        if (Avatar.animation.IsPlaying("Celeb1")) { return true; }
        Avatar.animation.CrossFade("Celeb1");
        return true;
    }
    public virtual bool PlayFireKnockBack()
    {
        return true;
    }

    /// <summary>
    /// Reports whether the Roll clip is playing, which can differ from Rolling's 0.5 s timer.
    /// Setting it has no effect.
    /// </summary>
    public virtual bool isRolling
    {
        get { return Avatar.animation.IsPlaying("Roll"); }
        set { }
    }

    #endregion

    #region OEBs
    /// <summary>
    /// Knocks the avatar back and up at (-175, 700), unfreezes rotation and disables the collider,
    /// so the avatar no longer collides after the hit. It returns 0.
    /// </summary>
    public virtual int Handle_PlayerHitByFireBall()
    {
        PlayFireKnockBack();
        Avatar.rigidbody.velocity = new Vector3(-175, 700, 0);
        Avatar.rigidbody.freezeRotation = false;
        Avatar.collider.enabled = false;
        return 0;
    }
    #endregion
}
