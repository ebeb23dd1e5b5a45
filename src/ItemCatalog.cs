/*
 * Builds an in-memory catalog of equippable store items and junk items from static string tables,
 * keyed by item id, and answers lookups by category, set, icon or id, filtered by a character code
 * through a divisibility test. LoadItems loads the Nick, Jane and Eman tables in turn and then the
 * junk table; each row is parsed into a StoreItem or JunkItem and stored under its Id. The file
 * also holds per-profile collectible counters kept in PlayerPrefs and static relays for Unity
 * trigger and collision events. It also holds the Eman, Jane and Nick subclasses of GamePlayer
 * that tune jumping, punching and shooting, and the bullet behaviour that damages enemies and
 * gives its shot back to the shooter when it dies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class ItemCatalog
{
    /// <summary>
    /// Each counter goes up once per row parsed from that character's table, so loading the same
    /// table twice doubles it while EquipmentList keeps one entry per Id.
    /// </summary>
    public int NumberOfEmanEquipments;
    public int NumberOfNickEquipments;
    public int NumberOfJaneEquipments;
    /// <summary>
    /// Keys are the int item Id and values are StoreItem; a later row with the same Id replaces the
    /// earlier one, so ids stay unique across all three character tables.
    /// </summary>
    public Hashtable EquipmentList = new Hashtable();
    public Hashtable JunkList = new Hashtable();

    public ItemCatalog()
    {
    }

    /// <summary>
    /// The set name is compared exactly, with no case folding, while SetBonus is stored lowercased
    /// when loaded, so setName_ must be lowercase to match. The SortedList orders results by Id
    /// ascending.
    /// </summary>
    public SortedList GetCharacterItemListBySet(string setName_, int playerCharacterType_)
    {
        SortedList sortedList_ = new SortedList();
        foreach (DictionaryEntry dictionaryEntry in EquipmentList)
        {
            StoreItem item = (StoreItem)dictionaryEntry.Value;
            // A character code of 0 throws DivideByZeroException here. Example: an item with
            // Character 6 is returned for code 2 or 3 but not for code 4, since 6 % 4 is 2.
            if (item.Character % playerCharacterType_ == 0 && item.SetBonus == setName_)
            {
                sortedList_.Add(item.Id, item);
            }
        }
        return sortedList_;
    }
    /// <summary>
    /// Same filter as the set query, but the category match ignores case, so "Head" and "head" find
    /// the same items.
    /// </summary>
    public SortedList GetCharacterItemList(string category, int playerCharacterType_)
    {
        SortedList sortedList_ = new SortedList();
        foreach (DictionaryEntry dictionaryEntry in EquipmentList)
        {
            StoreItem item = (StoreItem)dictionaryEntry.Value;
            if (item.ListCategory.ToLower() == category.ToLower() && item.Character % playerCharacterType_ == 0)
            {
                sortedList_.Add(item.Id, item);
            }
        }
        return sortedList_;
    }

    /// <summary>
    /// Copies every equipment entry, for every character, into a list sorted by Id.
    /// </summary>
    public SortedList GetAllItemsInCatalog()
    {
        SortedList sortedList_ = new SortedList();
        foreach (DictionaryEntry dictionaryEntry in EquipmentList)
        {
            StoreItem item = (StoreItem)dictionaryEntry.Value;
            sortedList_.Add(item.Id, item);
        }
        return sortedList_;
    }

    public int NumberOfTotalPiecesOfJunkInCatalog
    {
        get
        {
            return JunkList.Count;
        }
    }

    /// <summary>
    /// Each row holds title, description, coin value, icon, prefab path, rarity and id, in columns
    /// 0 to 6. A coin value or id that is not an integer throws FormatException and stops the rest
    /// of the load.
    /// </summary>
    private void LoadJunkCatalogFromStaticArray()
    {

        string[,] storeItems = StoreJunk.storeItems;
        if (storeItems == null)
            return;
        for (int i = 0; i <= storeItems.GetUpperBound(0); i++)
        {
            JunkItem junkItem = new JunkItem();
            junkItem.Title = storeItems[i, 0];
            junkItem.Description = storeItems[i, 1];
            junkItem.CoinValue = int.Parse(storeItems[i, 2]);
            junkItem.Icon = storeItems[i, 3];
            junkItem.PrefabPath = storeItems[i, 4];
            
            int rarity = 0;
            // An unreadable rarity falls back to 25 instead of throwing, unlike the other numeric
            // columns.
            if (int.TryParse(storeItems[i, 5], out rarity))
            {
                junkItem.Rarity = int.Parse(storeItems[i, 5]);
            }
            else
            {
                junkItem.Rarity = 25;
            }
            junkItem.Id = int.Parse(storeItems[i, 6]);           
            // Indexer assignment rather than Add, so a repeated Id overwrites instead of throwing.
            JunkList[junkItem.Id] = junkItem;
        }
    }
    /// <summary>
    /// LoadItemCatalogFromDisk returns false, so the static table is what fills the catalog.
    /// </summary>
    public virtual void LoadItemCatalog(int _playerCatalog)
    {

        if (!LoadItemCatalogFromDisk(_playerCatalog))
        {
            LoadItemCatalogFromStaticArray(_playerCatalog);
        }
    }

    private bool LoadItemCatalogFromDisk(int _playerCatalog)
    {
        return false;
    }


    /// <summary>
    /// Searches Globals.CurrentItemCatalog rather than this instance, and returns the first match
    /// in Hashtable order, which is not by Id. The icon name is compared ignoring case.
    /// </summary>
    public StoreItem GetItemFromIcon(string _icon, int _characterCode)
    {
        foreach (DictionaryEntry item in Globals.CurrentItemCatalog.EquipmentList)
        {
            if (((StoreItem)(item.Value)).Icon.ToLower() == _icon.ToLower())
            {
                // The equality test runs first, so an exact match on code 0 succeeds; any other
                // item checked with code 0 reaches the modulo and throws.
                if (_characterCode == ((StoreItem)(item.Value)).Character || ((StoreItem)(item.Value)).Character % _characterCode == 0)//sets and generic items belong to everybody...
                {
                    return (StoreItem)item.Value;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns 0 for an unknown id, so a missing junk item is indistinguishable from one worth no
    /// coins.
    /// </summary>
    public int GetJunkMoneyValueFromIndex(int _itemID)
    {
        if (JunkList.Contains(_itemID))
        {
            return ((JunkItem)JunkList[_itemID]).CoinValue;
        }

        return 0;
    }

    /// <summary>
    /// Returns null for an unknown id; callers must check before reading fields.
    /// </summary>
    public JunkItem GetJunkFromIndex(int _itemID)
    {
        if (JunkList.Contains(_itemID))
        {
            return ((JunkItem)JunkList[_itemID]);
        }

        return null;
    }

    /// <summary>
    /// Returns an empty string rather than null when the id is not in EquipmentList.
    /// </summary>
    public string GetItemPathFromIndex(int _itemID)
    {
        if (EquipmentList.Contains(_itemID))
        {
            return ((StoreItem)EquipmentList[_itemID]).Prefab;
        }

        return string.Empty;
    }
    public string GetItemIcon(int _itemID)
    {
        if (EquipmentList.Contains(_itemID))
        {
            return ((StoreItem)EquipmentList[_itemID]).Icon;
        }
        return string.Empty;
    }

    /// <summary>
    /// The case labels require GamePlayer.CharacterType members to be compile-time constants. Any
    /// other code returns null, and the caller logs it and loads nothing.
    /// </summary>
    protected string[,] GetStaticStoreItems(int _playerCatalog)
    {
        switch (_playerCatalog)
        {

            case GamePlayer.CharacterType.Nick:
                return StoreNick.storeItems;
            case GamePlayer.CharacterType.Jane:
                return StoreJane.storeItems;
            case GamePlayer.CharacterType.Eman:
                return StoreEman.storeItems;
            default:
                return null;
        }
    }

    /// <summary>
    /// Each row is expected to have at least 15 columns; column 11 is not read. A non-numeric
    /// price, id or enabled flag throws FormatException and leaves the catalog partly filled.
    /// </summary>
    private void LoadItemCatalogFromStaticArray(int _playerCatalog)
    {

        string[,] storeItems = GetStaticStoreItems(_playerCatalog);
        if (storeItems == null)
        {
            Globals.DebuggerLog("Save name not found to load item catalog:" + _playerCatalog);
            return;
        }
        
        for (int i = 0; i <= storeItems.GetUpperBound(0); i++)
        {
            StoreItem item = new StoreItem();
            // An empty character column defaults to the catalog being loaded. For example, a blank
            // cell in the Jane table makes the item Jane-only under the divisibility filter.
            item.Character = int.Parse((storeItems[i, 0] == string.Empty ? _playerCatalog.ToString() : storeItems[i, 0]));
            item.ListCategory = storeItems[i, 1];
            item.BodyPart = storeItems[i, 2];
            item.Title = storeItems[i, 3];
            item.Description = storeItems[i, 4];
            item.SetBonusDescription = storeItems[i, 5];
            // When the set-count cell is empty, SetCount keeps its default of 0.
            if (string.Empty != storeItems[i, 6])
            {
                item.SetCount = float.Parse(storeItems[i, 6]);
            }
            // Lowercased here so set queries can compare exactly.
            item.SetBonus = storeItems[i, 7].ToLower();
            item.Price = int.Parse(storeItems[i, 8]);
            item.Icon = storeItems[i, 9];
            item.Prefab = storeItems[i, 10];

            // Maps text to a number with "true" as 0 and "false" as 1, after lowercasing, so
            // "TRUE" becomes 0. A cell that is already numeric passes through as is.
            item.Enabled = int.Parse(storeItems[i, 12].ToLower().Replace("true", "0").Replace("false", "1"));

            item.Type = storeItems[i, 13];
            item.Id = int.Parse(storeItems[i, 14]);

            // Counts rows per table, not distinct items; an overwritten Id still adds one.
            switch (_playerCatalog)
            {

                case GamePlayer.CharacterType.Nick:
                    NumberOfNickEquipments += 1;
                    break;

                case GamePlayer.CharacterType.Jane:
                    NumberOfJaneEquipments += 1;
                    break;

                case GamePlayer.CharacterType.Eman:
                    NumberOfEmanEquipments += 1;
                    break;
            }

            EquipmentList[item.Id] = item;

        }
    }
    /// <summary>
    /// Gives the same count as GetCharacterItemList(...).Count but reads
    /// Globals.CurrentItemCatalog, and a _player of 0 throws DivideByZeroException.
    /// </summary>
    public int GetNumberOfItemsInCatalog(string _catagory, int _player)
    {
        int count = 0;
        foreach (DictionaryEntry item in Globals.CurrentItemCatalog.EquipmentList)
        {
            if (((StoreItem)(item.Value)).ListCategory.ToLower() == _catagory.ToLower() && ((StoreItem)(item.Value)).Character % _player == 0)
            {
                count++;
            }
        }

        return count;
    }
    /// <summary>
    /// These category names are lowercase static fields, not constants, so they cannot be used as
    /// switch case labels.
    /// </summary>
    public class ItemCategory
    {
        public static string HEAD = "head";
        public static string HAIR = "hair";
        public static string FACE = "face";
        public static string CHEST = "chest";
        public static string LEGS = "legs";
        public static string HANDS = "hands";
        public static string FEET = "feet";
        public static string MISC = "misc";
        public static string PET = "pet";
        public static string GUN = "gun";
    }

    /// <summary>
    /// Order matters for shared ids: if two tables contain the same Id, the item from the later
    /// table (Eman after Jane after Nick) is the one kept.
    /// </summary>
    public void LoadItems()
    {
        LoadItemCatalog(GamePlayer.CharacterType.Nick);

        LoadItemCatalog(GamePlayer.CharacterType.Jane);

        LoadItemCatalog(GamePlayer.CharacterType.Eman);

        LoadJunkCatalogFromStaticArray();



    }



}

public class JunkItem
{
    public string Title = string.Empty;
    public string Description = string.Empty;
    public int CoinValue = 0;
    public string Icon = string.Empty;
    public string PrefabPath = string.Empty;
    public int Id = 0;
    public int Rarity;
    public JunkItem()
    {
    }
    public void LoadItem(string _profileID, string _playerType)
    {

    }

    public void SaveItem()
    {

    }

    public override string ToString()
    {
        return String.Format("[JunkItem]");
    }

}

/// <summary>
/// Every counter is stored in PlayerPrefs under a fixed prefix plus the profile id, so
/// MyGameProfile must be set before any property is read or written. Unread keys return
/// PlayerPrefs' default of 0.
/// </summary>
public class PlayerAchievements
{
    public GameProfile MyGameProfile;

    public PlayerAchievements()
    {
    }
    public int FireFliesCollected
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetInt("FirefliesCollected" + MyGameProfile.ProfileID);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("FirefliesCollected" + MyGameProfile.ProfileID, value);
        }
    }

    public int CratesCollected
    {
        get
        {
            // The key text must stay exactly as written to keep reading values already saved under
            // it.
            return UnityEngine.PlayerPrefs.GetInt("CreatesCollected" + MyGameProfile.ProfileID);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("CreatesCollected" + MyGameProfile.ProfileID, value);
        }
    }

    public int GearsCollected
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetInt("GearsCollected" + MyGameProfile.ProfileID);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("GearsCollected" + MyGameProfile.ProfileID, value);
        }
    }

    public int ChickensCollected
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetInt("ChickensCollected" + MyGameProfile.ProfileID);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("ChickensCollected" + MyGameProfile.ProfileID, value);
        }
    }

    public void LoadAcheivements()
    {
    }
}

/// <summary>
/// The events are static, so every subscriber hears collisions from every PlayerCollisions instance
/// in the scene, and handlers must check the collider or collision themselves.
/// </summary>
public class PlayerCollisions : UnityEngine.MonoBehaviour
{
    public delegate void TriggerHandler(UnityEngine.Collider collider);
    public delegate void CollisionHandler(UnityEngine.Collision collision);

    public static event TriggerHandler onTriggerEnter;
    public static event TriggerHandler onTriggerExit;
    public static event CollisionHandler onCollisionEnter;
    public static event CollisionHandler onCollisionExit;

    public void OnTriggerEnter(UnityEngine.Collider collider)
    {
        // An event is raised only when it has a handler.
        if (onTriggerEnter != null) onTriggerEnter(collider);
    }

    public void OnTriggerExit(UnityEngine.Collider collider)
    {
        if (onTriggerExit != null) onTriggerExit(collider);
    }

    public void OnCollisionEnter(UnityEngine.Collision collision)
    {
        if (onCollisionEnter != null) onCollisionEnter(collision);
    }

    public void OnCollisionExit(UnityEngine.Collision collision)
    {
        if (onCollisionExit != null) onCollisionExit(collision);
    }

    private void Start()
    {
        // Gives the collision events a handler; each instance's Start adds one, and its OnDestroy
        // takes it away again.
        onCollisionEnter += new CollisionHandler(CollisionTrap);
        onCollisionExit += new CollisionHandler(CollisionTrap);
    }

    private void OnDestroy()
    {
        // Removal with a new delegate works because delegates compare equal by target and method,
        // so this instance's own handler is the one taken away.
        onCollisionEnter -= new CollisionHandler(CollisionTrap);
        onCollisionExit -= new CollisionHandler(CollisionTrap);
    }

    private void CollisionTrap(UnityEngine.Collision collision)
    {
    }
}

public class PlayerEman : GamePlayer
{
    public UnityEngine.GameObject shootFX;
    public UnityEngine.GameObject blastFX;
    public UnityEngine.Transform bulletSpawnLeft;
    public UnityEngine.AudioClip JumpSound;
    protected bool JumpSoundPlaying = false;
    public UnityEngine.ParticleSystem RocketExhaust;
    private bool blasting = false;
    private static readonly UnityEngine.WaitForSeconds delay1 = new UnityEngine.WaitForSeconds(.75f);
    private static readonly UnityEngine.WaitForSeconds delay2 = new UnityEngine.WaitForSeconds(1.5f);

    /// <summary>
    /// Puts both shooting clips on layer 1 and limits them to the spine subtree. This lets the
    /// upper body play the shot over the running animation on the base layer.
    /// </summary>
    private void Start()
    {
        Avatar.animation["SlideShoot"].AddMixingTransform(Avatar.transform.Find(my_mix_path_shooting_left));
        Avatar.animation["SlideShoot"].layer = 1;
        Avatar.animation["SlideShoot"].wrapMode = UnityEngine.WrapMode.Default;
        Avatar.animation["Shoot"].AddMixingTransform(Avatar.transform.Find(my_mix_path_shooting));
        Avatar.animation["Shoot"].layer = 1;
        Avatar.animation["Shoot"].wrapMode = UnityEngine.WrapMode.Default;
    }

    public override int WhoAmI
    {
        get
        {
            return (int)Main.PlayerType.EMAN;
        }
    }

    public override string PlayerSaveName
    {
        get
        {
            return "_PlayerEman";
        }
    }

    protected override string my_mix_path_shooting
    {
        get
        {
            return "eMan/eMan Pelvis/eMan Spine/eMan Spine1";
        }
    }

    private string my_mix_path_shooting_left
    {
        get
        {
            return "eMan/eMan Pelvis/eMan Spine/eMan Spine1";
        }
    }

    protected override UnityEngine.Renderer my_body_object
    {
        get
        {
            return Avatar.transform.Find("eMan_Default").GetComponent<UnityEngine.Renderer>();
        }
    }

    /// <summary>
    /// Goggles are allowed only while no zoom-offset set bonus is active; wings likewise only while
    /// no extra-jump bonus is active.
    /// </summary>
    public override bool CanCharacterEquipGoggles
    {
        get
        {
            return set_bonus_zoomoffset == 0;
        }
    }
    public override bool CanCharacterEquipWings
    {
        get
        {
            return set_bonus_jump_count == 0;
        }
    }
    /// <summary>
    /// Clears JumpButtonCached before switching the wings object on or off.
    /// </summary>
    public override bool WingsAreEquipped
    {
        get
        {
            return wings.gameObject.active;
        }
        set
        {
            JumpButtonCached = false;
            wings.gameObject.SetActive(value);
        }
    }
    /// <summary>
    /// Always reports false, and the setter forces the base value to false whatever is passed.
    /// </summary>
    public override bool GogglesAreEquipped
    {
        get
        {
            return false;
        }
        set
        {
            base.GogglesAreEquipped = false;
        }
    }

    /// <summary>
    /// The gun counts as showing for any punch bonus of 0 or more; the setter ignores its value.
    /// </summary>
    public override bool GunIsShowing
    {
        get
        {
            return set_bonus_punchstrength >= 0;
        }
        set
        {
        }
    }

    protected override void ResetAvatarForPlayingLevel()
    {
        base.ResetAvatarForPlayingLevel();

        if (RocketExhaust != null)
        {
            RocketExhaust.Stop();
            RocketExhaust.Clear();
            MenuPlay.SFX_Sounds_NoPitch2.Stop();
        }
    }

    /// <summary>
    /// Returns true on every path. While jumping, the exhaust and jump sound start once per jump,
    /// guarded by JumpSoundPlaying; otherwise both are stopped and the guard is reset for the next
    /// jump.
    /// </summary>
    public override bool ProcessCharacterJumping()
    {

        if (IsJumping)
        {
            if (!JumpSoundPlaying)
            {
                if (RocketExhaust != null)
                {
                    RocketExhaust.Play();
                }
                JumpSoundPlaying = true;
                MenuPlay.SFX_Sounds_NoPitch2.clip = JumpSound;
                MenuPlay.SFX_Sounds_NoPitch2.Play();
            }

            // time_jump_was_fired > 0 stops a fall from being forced before any jump has been
            // fired. After that, the hang time ends the jump, for example 0.5 s after a jump fired
            // at 10.0 s.
            if (UnityEngine.Time.time - time_jump_was_fired > jump_hang_time && time_jump_was_fired > 0)
            {
                ExecuteAFall(false);
            }

            return true;
        }
        else
        {
            MenuPlay.SFX_Sounds_NoPitch2.Stop();
            JumpSoundPlaying = false;
            if (RocketExhaust != null)
            {
                RocketExhaust.Stop();
            }
            if (!IsFalling)
            {                
                // A grounded player whose vertical speed drops below the level's initial fall
                // speed starts falling, unless stuck.
                if (Avatar.rigidbody.velocity.y < Globals.CurrentProfile.CurrentLevelPlaying.InitFallVelocity && !IsStuck)
                {
                    ExecuteAFall(true);
                    return true;
                }
            }

            return true;
        }
    }

    protected override float rebashTimer
    {
        get
        {
            return 0.75f;
        }
    }

    protected override float bashEndTimer
    {
        get
        {
            return 1f;
        }
    }

    /// <summary>
    /// True only in a lava world that has fireballs, while the player is still left of the furthest
    /// fireball's x position.
    /// </summary>
    private bool FireballsPresent
    {
        get
        {
            return Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingALavaWorld && Globals.CurrentProfile.CurrentLevelPlaying.FireballCount > 0 && (Enemy_Fireball.MaxFireBallX > Avatar.transform.position.x);
        }
	}

    /// <summary>
    /// Eman bashes only with no punch bonus, while running and not already bashing, and never in an
    /// ice world or near fireballs. In that case CanCharacterShoot refuses ordinary shots outside
    /// shootouts, so the bash takes their place.
    /// </summary>
    public override bool ExecuteBash()
    {
        if (ReBashable)
        {
            if (CurrentState == PlayerState.PLAYING ||
                CurrentState == PlayerState.STUCK)
            {
                if (CurrentAction == PlayerActionState.RUNNING && !IsBashing && !FireballsPresent
                    && !Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld)
                {                    
                    if (set_bonus_punchstrength == 0)
                    {
                        StartCoroutine(BrokenBlaster());
                        return ConveyDamageToEnemy(1000);
                    }

                }
            }
        }

        return false;
    }

    /// <summary>
    /// Restarts the shot clip from time 0 so repeated shots replay it, and records shotTime for the
    /// cooldown in CanCharacterShoot. The bullet is spawned 0.075 s later by name through Invoke.
    /// Always returns false.
    /// </summary>
    public override bool ExecuteShoot()
    {
        if (CanCharacterShoot)
        {
            if (Avatar.animation.IsPlaying("Slide") || Avatar.animation.IsPlaying("BattleReady"))
            {
                Avatar.animation["SlideShoot"].time = 0;
                Avatar.animation.Blend("SlideShoot", 1, 0.2f);
            }
            else
            {
                Avatar.animation["Shoot"].time = 0;
                Avatar.animation.Blend("Shoot", 1, 0.2f);
            }
            shotTime = UnityEngine.Time.time;
            Invoke("InstantiateBullet", .075f);
            MenuPlay.SFX_Sounds_NoPitch.PlayOneShot((UnityEngine.Resources.Load("_Sounds/_Shared_Gun_Fire") as UnityEngine.AudioClip));

        }

        return false;
    }

    /// <summary>
    /// Needs the cooldown to have passed, the gun showing, the finish line not crossed and no vines
    /// held. It then allows a shot in a shootout, or else with a punch bonus or in an ice world
    /// while the game state is PLAY or STUCK.
    /// </summary>
    public override bool CanCharacterShoot
    {
        get
        {
            return (UnityEngine.Time.time - shotTime > ShotTimer && GunIsShowing && !CrossedFinishLine
                && EngagedGrabVines == 0 && (IsShootout || (
                (set_bonus_punchstrength > 0 || Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld)
                && (Main.gState == Main.GameState.PLAY || Main.gState == Main.GameState.STUCK))));
        }
    }

    /// <summary>
    /// Example: with a punch bonus of 2, the name becomes _bulletType + "_Eman_2". A negative bonus
    /// gives an empty string.
    /// </summary>
    protected override string BulletType
    {
        get
        {
            if (set_bonus_punchstrength == 0)
            {
                return _bulletType;
            }
            else if (set_bonus_punchstrength > 0)
            {
                return _bulletType + "_Eman_" + set_bonus_punchstrength;
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Sets bashTime, plays the shot clip and sound, and shows shootFX for 0.75 s through the
    /// shared delay1.
    /// </summary>
    private IEnumerator BrokenBlaster()
    {
        bashTime = UnityEngine.Time.time;
        Avatar.animation["Shoot"].time = 0.0f;
        Avatar.animation.Blend("Shoot");
        MenuPlay.SFX_Sounds_NoPitch.PlayOneShot((UnityEngine.Resources.Load("_Sounds/_Char_JunkMan_EnergizedFist") as UnityEngine.AudioClip));
        shootFX.SetActive(true);
        yield return delay1;
        shootFX.SetActive(false);
    }

	/// <summary>
	/// Works only while grabbed or planted. Unity runs MegaBlast synchronously up to its first
	/// yield, so blasting is already true when this returns and a second punch during the blast is
	/// ignored.
	/// </summary>
	protected override bool ExecutePunch()
	{		
        if (CurrentState == PlayerState.GRABBED || CurrentState == PlayerState.PLANTED)
        {
            if (!blasting)
            {
                Avatar.animation.Play("GeoSphere");
                Avatar.animation.CrossFadeQueued("Run", .03f, UnityEngine.QueueMode.CompleteOthers);
                MenuPlay.SFX_Sounds_NoPitch.PlayOneShot((UnityEngine.Resources.Load("_Sounds/_Char_JunkMan_MegaBlast") as UnityEngine.AudioClip));
                StartCoroutine(MegaBlast());
            }
        }

        return false;
    }

    /// <summary>
    /// The whole blast takes 2.25 s: damage lands after 0.75 s, and the effect is stopped and
    /// cleared 1.5 s later before the player walks again. The WaitForSeconds objects are static and
    /// shared by all instances.
    /// </summary>
    private IEnumerator MegaBlast()
    {
        blasting = true;
        yield return delay1;
        bashTime= UnityEngine.Time.time;
        blastFX.SetActive(true);
        ConveyDamageToEnemy(1000);
        yield return delay2;
        blastFX.particleSystem.Stop();
        blastFX.particleSystem.Clear();
        blastFX.SetActive(false);
        blasting = false;
        ExecuteWalk();
    }
    protected override string jump_animation_name
    {
        get { return "Jump"; }
    }

    /// <summary>
    /// Base jump time plus the air-time bonus: 0.35 s for Eman, compared with 0.5 s for Jane and
    /// 0.4 s for Nick.
    /// </summary>
    public override float JumpTimer
    {
        get
        {
            return 0.35f + set_bonus_airtime;
        }
    }

    /// <summary>
    /// Base punch of 1 plus the set bonus; Jane's base is 3 and Nick's is 4.
    /// </summary>
    public override int PunchStrength
    {
        get
        {
            return 1 + set_bonus_punchstrength;
        }
    }

    public override bool Animations_Portal_StartIn()
    {
       return base.Animations_Portal_StartIn();
    }
}
public class PlayerJane : GamePlayer
{
    public override int WhoAmI
    {
        get
        {
            return (int)Main.PlayerType.JANE;
        }
    }

    public override string PlayerSaveName
    {
        get
        {
            return "_PlayerJane";
        }
    }
    /// <summary>
    /// Jane recovers 0.05 faster than the base value.
    /// </summary>
    public override float RecoverySpeed
    {
        get
        {
            return base.RecoverySpeed + 0.05f;
        }
    }

    protected override string my_mix_path_shooting
    {
        get
        {
            return "Jake/Jake Pelvis/Jake Spine/Jake Spine1";
        }
    }

    public override int PunchStrength
    {
        get
        {
            return 3 + set_bonus_punchstrength;
        }
    }

    public override float JumpTimer
    {
        get
        {
            return 0.5f + set_bonus_airtime;
        }
    }
}
public class PlayerNick : GamePlayer
{
    public override int WhoAmI
    {
        get
        {
            return (int)Main.PlayerType.NICK;
        }
    }

    public override string PlayerSaveName
    {
        get
        {
            return "_PlayerNick";
        }
    }

    protected override string my_mix_path_shooting
    {
        get
        {
            return "Jake 1/Jake Pelvis/Jake Spine/Jake Spine1";
        }
    }

    public override int PunchStrength
    {
        get
        {
            return 4 + set_bonus_punchstrength;
        }
    }

    public override float JumpTimer
    {
        get
        {
            return 0.4f + set_bonus_airtime;
        }
    }


}
/// <summary>
/// CurrentPlayer must be set before the bullet dies, because KillThis reads its GamePlayer to
/// return the shot.
/// </summary>
public class Player_Bullet : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject CurrentPlayer;
    public int bulletStrength = 200;
    public UnityEngine.Vector3 spawnPos;
    public float bulletSpeed = 600;
    private bool hit;
    public UnityEngine.GameObject bulletDeathFX;
    private UnityEngine.Vector3 bulletAngle;
    public UnityEngine.AudioClip[] shootSound;
    public UnityEngine.AudioClip[] mechHitSounds;
    public UnityEngine.AudioClip[] iceHitSounds;
    private float startTime;

    private void Start()
    {
        startTime = UnityEngine.Time.time;
         // Random.Range with int arguments excludes the upper bound, so every clip in shootSound
         // can be picked.
         MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(shootSound[UnityEngine.Random.Range(0,shootSound.Length)]);
        // Ice worlds speed bullets up, for example from 600 to 800; the velocity follows the
        // bullet's local right axis.
        if (Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld) bulletSpeed += 200;
        base.rigidbody.rotation = base.transform.rotation;
        base.rigidbody.velocity = base.transform.right * bulletSpeed;
    }
    private void Update()
    {
        // A bullet that hits nothing is removed 1.5 s after it spawns.
        if (UnityEngine.Time.time - startTime >= 1.5f)
        {
            KillThis();
        }
    }

    /// <summary>
    /// Decrements the shooter's CurrentShotCount, which frees a shot slot, then spawns the death
    /// effect and destroys the bullet.
    /// </summary>
    private void KillThis()
    {
        CurrentPlayer.GetComponent<GamePlayer>().CurrentShotCount--;
        UnityEngine.Object.Instantiate(bulletDeathFX, base.transform.position, base.transform.rotation);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    private void OnTriggerEnter(UnityEngine.Collider other)
    {
        // hit stops a bullet from dealing damage twice, or dying twice, before it is destroyed; a
        // strong bullet passing through an IceCluster does not set it.
        if (!hit)
        {
            switch (other.tag)
            {
                case "MegaBot":
                    hit = true;
                    if (other.transform.GetComponent<Enemy_MegaBot>().TakeDamage(bulletStrength))
                    {
                        Globals.CurrentProfile.CurrentPlayer.ExecuteWalk();
                    }
                    // Range(1, 4) picks index 1, 2 or 3, so mechHitSounds needs at least four
                    // clips; index 0 is reserved for head hits.
                    MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(mechHitSounds[UnityEngine.Random.Range(1, 4)]);
                    if (bulletStrength < 5000) KillThis();
                    break;

                case "MegaHead":
                    hit = true;
                    // Head hits deal double damage (200 becomes 400) to the Enemy_MegaBot on the
                    // parent object.
                    if (other.transform.parent.GetComponent<Enemy_MegaBot>().TakeDamage(bulletStrength * 2))
                    {
                        Globals.CurrentProfile.CurrentPlayer.ExecuteWalk();
                    }
                    MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(mechHitSounds[0]);
                    if (bulletStrength < 5000) KillThis();
                    break;

                case "IceCluster":
                    // Ice clusters take ten times the bullet strength, for example 2000 from a 200
                    // bullet.
                    if (other.transform.GetComponent<Enemy_IceCluster>().TakeDamage(bulletStrength * 10))
                    {
                        Globals.CurrentProfile.CurrentPlayer.ExecuteWalk();
                    }
                    MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(iceHitSounds[UnityEngine.Random.Range(0,4)]);
                    if (bulletStrength < 5000) { hit = true; KillThis(); }
                    break;

                case "WorldTrigger":
                    hit = true;
                    KillThis();
                    break;
                // These tags let the bullet pass with no effect.
                case "RotatePlayer":
                case "Checkpoint":
                case "EnemyGrave":
                case "ZombieArms":
                    break;
                default:
                    // Only bullets stronger than 5000 damage generic enemies here, and they keep
                    // flying after each hit.
                    if (bulletStrength > 5000 && other.transform.GetComponent<EnemyBaseScript>() != null)
                    {
                        hit = false;
                        if (other.transform.GetComponent<EnemyBaseScript>().TakeDamage(bulletStrength))
                        {
                            Globals.CurrentProfile.CurrentPlayer.ExecuteWalk();
                        }
                    }
                    
                    break;
            }
        }
    }
}
public class Playerolder : World
{
}
/// <summary>
/// Holds one catalog row as parsed by ItemCatalog. Enabled uses 0 for a "true" cell and 1 for
/// "false", and Character is matched by divisibility against a player's code.
/// </summary>
public class StoreItem
{
    public float SetCount = 0;
    public int Character = 1;
    public string ListCategory = string.Empty;
    public string BodyPart = string.Empty;
    public string Title = string.Empty;
    public string Description = string.Empty;
    public string SetBonusDescription = string.Empty;
    public string SetBonus = string.Empty;
    public int Price = 0;
    public string Icon = string.Empty;
    public string Prefab = string.Empty;
    public int Enabled = 0;
    public string Type = string.Empty;
    public int Id = 0;
    public StoreItem()
    {
    }
    public void LoadItem(string _profileID, string _playerType)
    {

    }

    public void SaveItem()
    {

    }

    /// <summary>
    /// The output joins body part, category, title, description, prefab and icon with colons.
    /// </summary>
    public override string ToString()
    {
        return String.Format("[StoreItem]{0}:{1}:{2}:{3}:{4}:{5}", BodyPart, ListCategory, Title, Description, Prefab, Icon);
    }
}
