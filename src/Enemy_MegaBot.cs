using UnityEngine;

/// <summary>
/// The Mech world's big robot. When it comes on screen it holds the player in a shootout, walks
/// towards the player and fires one shot after shotDelay. A player who gets close enough stops the
/// shot (StopShootingTriggerHelper), but a closer one is caught by its spin (SpinAttackTriggerHelper).
/// </summary>
public class Enemy_MegaBot : EnemyBaseScript {
	
	public float shotDelay = 4.0f;
	public float walkSpeed = 3.0f;
	
	bool walking;
	
	public override void TriggerActivate()
	{
		if (hit || walking || Globals.CurrentProfile.CurrentPlayer.IsPlayerDead) { return; }
		
		Globals.CurrentProfile.CurrentLevelPlaying.ExecuteEngageEnemy(gameObject);
		walking = true;
		Invoke("Shoot", shotDelay);
	}
	
	void Update()
	{
		if (walking) { Move(); }
	}
	
	/// <summary>
	/// One frame of walking left, at the level's pace units (speed × 38 per second).
	/// </summary>
	public override void Move()
	{
		Vector3 pos = transform.position;
		pos.x -= walkSpeed * Time.deltaTime * 38.0f;
		transform.position = pos;
	}
	
	/// <summary>
	/// A dead bot takes no more damage, so a hit on its head after death does not count again.
	/// </summary>
	public override bool TakeDamage(int _howMuch)
	{
		if (hit) { return false; }
		return base.TakeDamage(_howMuch);
	}
	
	/// <summary>
	/// The shot kills a player still in the shootout (death protocol 15) unless the robot suit
	/// protects them.
	/// </summary>
	void Shoot()
	{
		if (hit || Globals.CurrentProfile.CurrentPlayer.IsImmuneToObstacle("robot")) { return; }
		
		animation.CrossFade("Shoot");
		MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(attackSound[0]);
		Globals.CurrentProfile.CurrentLevelPlaying.ExecuteDeath(15);
	}
	
	public void MegaSpinAttack()
	{
		if (hit) { return; }
		
		CancelInvoke("Shoot");
		walking = false;
		animation.CrossFade("Spin");
		if (!Globals.CurrentProfile.CurrentPlayer.IsImmuneToObstacle("robot"))
		{
			// Death protocol 5 plays the robot death sound and ends the run.
			Globals.CurrentProfile.CurrentLevelPlaying.ExecuteDeath(5);
		}
	}
	
	public override void Die(bool _LogDeath)
	{
		CancelInvoke("Shoot");
		walking = false;
		
		// Puts the gun away and lets the player run on.
		DisengageIfFighting();
		
		base.Die(_LogDeath);
		if (_LogDeath) { Globals.CurrentProfile.CurrentPlayer.NumberOfMegabotsPlayerHasDestroyed++; }
		animation.CrossFade("Die");
	}
	
	public override void Reset(bool show)
	{
		CancelInvoke("Shoot");
		walking = false;
		base.Reset(show);
	}
}
