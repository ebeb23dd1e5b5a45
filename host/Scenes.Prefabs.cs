// The play scene's level pieces as the editor's prefabs would hold them (registered for Resources.Load), and its CoinPool and FXPool spawn pools.
using System;
using PathologicalGames;
using UnityEngine;
using State = Main.GameState;

public static partial class Scenes
{
	static readonly string[] worlds = { "Grave", "Mech", "Ice", "Jungle", "Lava", "Bonus" };
	/// <summary>Each world's coin kind, as Main's trigger handler and CollectibleBaseScript tell them.</summary>
	static readonly string[] coins = { "Firefly", "Gear", "Ruby", "Chicken", "Crystal", "Star" };

	/// <summary>Registers every prefab the level data places or the game loads while playing, and builds the spawn pools.</summary>
	static partial void Prefabs()
	{
		for (int w = 0; w < worlds.Length; w++)
		{
			string dir = "_WorldPrefabs/_" + worlds[w] + "/_" + worlds[w];
			Prefab(dir + "End_Left", "GroundEnd", false);
			Prefab(dir + "Mid", "Ground", false);
			Prefab(dir + "End_Right", "GroundEnd", false);
			Prefab(dir + "Finish", "Ground", false);
			Prefab(dir + "Finish_End", "Goal", false);
			Prefab(dir + "Environment", null, null);
			Prefab(dir + "Backdrop", null, null);
			foreach (string size in new[] { "Large", "Small" })
			{
				bool chicken = coins[w] == "Chicken";
				GameObject coin = Prefab(dir + "Coin" + size, coins[w] + size, true, chicken ? typeof(Collectible_Chicken) : typeof(CollectibleBaseScript));
				coin.GetComponent<BaseObjectScript>().CoinValue = size == "Large" ? 5 : 1;
				if (chicken) continue;
				Part(coin, "_Solid", null, null);
				Part(coin, "_Outline", null, null).SetActive(false);
			}
		}
		foreach (string w in new[] { "Grave", "Mech", "Lava" }) Enemy<Enemy_Wall>("_WorldPrefabs/_" + w + "/_" + w + "Wall", "Wall1", State.STUCK, 1000000);
		foreach (string w in new[] { "Grave", "Bonus" }) Enemy<EnemyBaseScript>("_WorldPrefabs/_" + w + "/_" + w + "Fence", "Fence", State.STUCK, 1);
		foreach (string w in new[] { "Grave", "Jungle", "Lava" }) Enemy<EnemyBaseScript>("_WorldPrefabs/_" + w + "/_" + w + "Tree", "Tree", State.STUCK, 1);

		// Grave: a zombie's arms reaching out of its tomb; the arms are the piece the level places and resets
		GameObject arms = Enemy<Enemy_ZombieArms>("_WorldPrefabs/_Grave/_GraveZombieTomb", "ZombieArms", State.GRABBED, 6).gameObject;
		Part(arms, "Arm", null, true, typeof(ZombieArmCollisions)).GetComponent<ZombieArmCollisions>().armNum = 1;
		Setup<EnemyBaseScript>(Part(arms, "Tombstone", "Tombstone", true, typeof(EnemyBaseScript)), State.STUCK, 1);

		// Mech: the laser fence, the MegaBot with its head and its two trigger zones, the MiniBot
		Part(Enemy<EnemyBaseScript>("_WorldPrefabs/_Mech/_MechFence", "Fence", State.STUCK, 1).gameObject, "Laser", "Lazer", true);
		Enemy_MegaBot bot = Enemy<Enemy_MegaBot>("_WorldPrefabs/_Mech/_MechMegaBot", "MegaBot", State.SHOOTOUT, 1000);
		Part(bot.gameObject, "Head", "MegaHead", true);
		Part(bot.gameObject, "SpinAttack", null, true, typeof(SpinAttackTriggerHelper)).GetComponent<SpinAttackTriggerHelper>().mBot = bot;
		Part(bot.gameObject, "StopShooting", null, true, typeof(StopShootingTriggerHelper)).GetComponent<StopShootingTriggerHelper>().mBot = bot;
		Enemy<EnemyBaseScript>("_WorldPrefabs/_Mech/_MechMiniBot", "MiniBot", State.STUCK, 1);

		// Ice: the crumbling ledge, the cluster, the two ice balls, the tilt trigger and the avalanche
		for (int i = 1; i <= 3; i++) Prefab("_WorldPrefabs/_Ice/_IceCrumbler" + i, "Ground", false);
		Enemy<Enemy_IceCluster>("_WorldPrefabs/_Ice/_IceCluster", "IceCluster", State.STUCK, 4000);
		foreach (string size in new[] { "Lg", "Sm" })
		{
			GameObject ball = Enemy<Enemy_IceBall>("_WorldPrefabs/_Ice/_IceBall_" + size, "IceBall", State.ICEHIT, 1, typeof(Rigidbody), typeof(IceBallCollisions)).gameObject;
			ball.GetComponent<IceBallCollisions>().iceBallLarge = size == "Lg";
			ball.GetComponent<IceBallCollisions>().iceBallSmall = size == "Sm";
		}
		Enemy<IceRotatePlayer>("_WorldPrefabs/_Ice/_IceRotatePlayer", "RotatePlayer", State.PLAY, 1);
		Enemy<Enemy_IceAvalanche>("_WorldPrefabs/_Ice/_IceAvalanche", "Avalanche", State.DRIFTED, 1, typeof(Rigidbody));

		// Jungle: the trip vine with its man-eating plant, the swing vine, the grab vine
		GameObject trip = Enemy<EnemyBaseScript>("_WorldPrefabs/_Jungle/_JungleTripVine", "CarniVine", State.TRIPPED, 1).gameObject;
		Setup<Enemy_CarniPlant>(Part(trip, "CarniPlant", "CarniPlant", true, typeof(Enemy_CarniPlant), typeof(Animation)), State.PLANTED, 6);
		GameObject vine = Enemy<Enemy_SwingVine>("_WorldPrefabs/_Jungle/_JungleSwingVine", "SwingVine", State.VINESWING, 1, typeof(Enemy_SwingVineHelper)).gameObject;
		vine.GetComponent<Enemy_SwingVineHelper>().vineParent = vine;
		Part(vine, "Vine", "SwingVine", true, typeof(Enemy_SwingVineHelper)).GetComponent<Enemy_SwingVineHelper>().vineParent = vine;
		Prefab("_WorldPrefabs/_Jungle/_JungleGrabVine", "GrabVine", true, typeof(BaseObjectScript));

		// Lava: the lava pit, the fireball and the three gators with their biting mouths
		Lava lava = Prefab("_WorldPrefabs/_Lava/_LavaFence", "Lava", true, typeof(BaseObjectScript), typeof(Lava)).GetComponent<Lava>();
		lava.lava1 = Part(lava.gameObject, "Lava1", null, null, typeof(MeshRenderer)).GetComponent<Renderer>();
		lava.lava2 = Part(lava.gameObject, "Lava2", null, null, typeof(MeshRenderer)).GetComponent<Renderer>();
		Enemy<Enemy_Fireball>("_WorldPrefabs/_Lava/_LavaFireball", "Fireball", State.FIREHIT, 1);
		Gator<Enemy_LavaGator>("Large", "GatorLG");
		Gator<Enemy_LavaGatorMED>("Medium", "GatorMED");
		Gator<Enemy_LavaGatorSM>("Small", "GatorSM");

		// shared: crate, checkpoints, crate rewards, bullets
		GameObject crate = Prefab("_WorldPrefabs/_Shared/_Crate", "Crate", true, typeof(CollectibleBaseScript));
		foreach (string w in worlds) Part(crate, w, null, null);
		Part(crate, "Outline", null, null).SetActive(false);
		Prefab("_WorldPrefabs/_Shared/_CheckPoint", "Checkpoint", true, typeof(Enemy_Checkpoint));
		Part(Prefab("_WorldPrefabs/_Shared/_Checkpoint_PowerUp", "Checkpoint", true, typeof(Enemy_Checkpoint)), "Outline", null, null).SetActive(false);
		Prefab("_WorldPrefabs/_Shared/Starburst", null, null, typeof(CrateJunk), typeof(RotateStarburst), typeof(KillGameObject));
		Prefab("_WorldPrefabs/_Shared/Mortarboard", null, null);
		foreach (string part in new[] { "eFeet", "eLegs", "eChest", "eHands", "eHead", "Junkman_Voltron" }) Prefab("_WorldPrefabs/_Shared/_Eparts/" + part, null, null);
		GameObject burst = Prefab("_WorldPrefabs/_Shared/BulletDeathFX", null, null, typeof(KillGameObject));
		foreach (string bullet in new[] { "Bullet", "Bullet_Eman_1" })
		{
			Player_Bullet b = Prefab("_WorldPrefabs/_Shared/" + bullet, "Bullet", true, typeof(Rigidbody), typeof(Player_Bullet), typeof(BulletCollisions)).GetComponent<Player_Bullet>();
			b.bulletDeathFX = burst;
			b.shootSound = Sounds(1);
			b.mechHitSounds = b.iceHitSounds = Sounds(4);
			if (bullet != "Bullet") b.bulletStrength = 10000;
		}

		// the pools: the coin-value text for a coin (up to 25), a crate of coins (15, 30) or a piece of junk, and the suit's spark
		SpawnPool coinPool = Add<SpawnPool>("CoinPool", null);
		for (int v = 1; v <= 30; v++) coinPool.prefabs[v.ToString()] = Asset(v.ToString());
		for (int i = 0; i <= StoreJunk.storeItems.GetUpperBound(0); i++)
		{
			Prefab(StoreJunk.storeItems[i, 4], null, null);
			if (!coinPool.prefabs.ContainsKey(StoreJunk.storeItems[i, 2])) coinPool.prefabs[StoreJunk.storeItems[i, 2]] = Asset(StoreJunk.storeItems[i, 2]);
		}
		Add<SpawnPool>("FXPool", null).prefabs["SuitActivated"] = Asset("SuitActivated");
	}

	/// <summary>A prefab under its path: named as the file, with its tag, a box collider (solid or trigger; none when null) and components.</summary>
	static GameObject Prefab(string path, string tag, bool? trigger, params Type[] components)
	{
		GameObject go = Obj(path.Substring(path.LastIndexOf('/') + 1), null, components);
		Collide(go, tag, trigger);
		Resources.Register(path, go);
		return go;
	}

	/// <summary>A child of a prefab, itself part of the asset.</summary>
	static GameObject Part(GameObject parent, string name, string tag, bool? trigger, params Type[] components)
	{
		GameObject go = Obj(name, parent.transform, components);
		Collide(go, tag, trigger);
		Engine.MakeAsset(go);
		return go;
	}

	static void Collide(GameObject go, string tag, bool? trigger)
	{
		if (tag != null) go.tag = tag;
		if (trigger.HasValue) go.AddComponent<BoxCollider>().isTrigger = trigger.Value;
	}

	static Transform Asset(string name)
	{
		GameObject go = Obj(name, null);
		Engine.MakeAsset(go);
		return go.transform;
	}

	static AudioClip[] Sounds(int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++) clips[i] = new AudioClip { name = "blank" };
		return clips;
	}

	static T Enemy<T>(string path, string tag, State effect, int hitPoints, params Type[] more) where T : EnemyBaseScript
	{
		Type[] components = new Type[more.Length + 2];
		components[0] = typeof(T);
		components[1] = typeof(Animation);
		more.CopyTo(components, 2);
		return Setup<T>(Prefab(path, tag, true, components), effect, hitPoints);
	}

	/// <summary>An enemy's inspector fields: the game state it puts the player in, its hit points and its attack sound.</summary>
	static T Setup<T>(GameObject go, State effect, int hitPoints) where T : EnemyBaseScript
	{
		T enemy = go.GetComponent<T>();
		enemy.EnemyEffectOnGamePlay = effect;
		enemy.HitPoints = hitPoints;
		enemy.attackSound = Sounds(1);
		return enemy;
	}

	/// <summary>A lava gator: a solid body to ride, and a mouth whose bite engages the player.</summary>
	static void Gator<T>(string size, string tag) where T : Enemy_LavaGator
	{
		GameObject gator = Prefab("_WorldPrefabs/_Lava/_LavaGator" + size, tag, false, typeof(T), typeof(Animation));
		Setup<Enemy_LavaGatorMouth>(Part(gator, "Mouth", "GatorMouth", true, typeof(Enemy_LavaGatorMouth)), State.GATORBITE, 1).gatorParent = gator;
	}
}
