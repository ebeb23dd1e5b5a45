using UnityEngine;

/// <summary>
/// Base of the level's enemies and obstacles: the game state it puts the player in when met, the
/// damage it takes before it dies, and its engage, attack and death.
/// </summary>
public class EnemyBaseScript : BaseObjectScript {
	
	public Main.GameState EnemyEffectOnGamePlay = Main.GameState.STUCK;
	public int HitPoints = 1;
	public AudioClip[] attackSound;
	
	protected int damageTaken;
	
	public virtual void Engage()
	{
		Attack();
	}
	
	/// <summary>
	/// Adds the damage and returns true once it reaches HitPoints and the enemy dies.
	/// </summary>
	public virtual bool TakeDamage(int _howMuch)
	{
		damageTaken += _howMuch;
		if (damageTaken < HitPoints) return false;
		Die(true);
		return true;
	}
	
	/// <summary>
	/// The right world trigger reached the enemy: it starts moving.
	/// </summary>
	public virtual void TriggerActivate()
	{
		Move();
	}
	
	public override void Reset(bool show)
	{
		base.Reset(show);
		damageTaken = 0;
		collider.enabled = true;
	}
	
	/// <summary>
	/// Marks the enemy hit and stops its collisions, plays the level's break sound for scenery and,
	/// when asked, adds the kill to the player's counts.
	/// </summary>
	public virtual void Die(bool _LogDeath)
	{
		hit = true;
		collider.enabled = false;
		GamePlayer player = Globals.CurrentProfile.CurrentPlayer;
		switch (tag)
		{
			case "Tombstone":
				MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.DestroyTombSound);
				if (_LogDeath) player.NumberOfTombstonesPlayerHasDestroyed++;
				break;
			case "Tree":
				MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.DestroyTreeSound);
				if (_LogDeath) player.NumberOfTreesPlayerHasDestroyed++;
				break;
			case "Fence":
				MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.DestroyFenceSound);
				if (_LogDeath) player.NumberOfFencesPlayerHasDestroyed++;
				break;
			case "MiniBot":
				MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(Globals.CurrentProfile.CurrentLevelPlaying.DeathRobotSound);
				if (_LogDeath) player.NumberOfMinibotsPlayerHasDestroyed++;
				break;
			case "ZombieArms":
				if (_LogDeath) player.NumberOfZombieArmsPlayerHasKilled++;
				break;
		}
		if (_LogDeath) player.LogEnemyDeath(tag);
	}
	
	/// <summary>
	/// Lets the player go on if it is this enemy they are fighting.
	/// </summary>
	protected void DisengageIfFighting()
	{
		if (Globals.CurrentProfile.CurrentPlayer.CurrentEnemyFighting == gameObject)
		{
			Globals.CurrentProfile.CurrentLevelPlaying.ExecuteDisengageEnemy(gameObject);
		}
	}
	
	public virtual void Move()
	{
	}
	
	public virtual void Attack()
	{
	}
}
