using UnityEngine;

/// <summary>
/// The jungle's man-eating plant: it snaps at the player it catches and holds them until punched
/// to death.
/// </summary>
public class Enemy_CarniPlant : EnemyBaseScript {
	
	public override void Attack()
	{
		animation.CrossFade("Attack");
		MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(attackSound[0]);
	}
	
	public override void Die(bool _LogDeath)
	{
		DisengageIfFighting();
		
		base.Die(_LogDeath);
		if (_LogDeath) { Globals.CurrentProfile.CurrentPlayer.NumberOfCarniplantsPlayerHasKilled++; }
		
		animation.CrossFade("Die");
	}
	
	/// <summary>
	/// Rewinds the plant to its waiting pose.
	/// </summary>
	public override void Reset(bool show)
	{
		base.Reset(show);
		animation.Stop();
	}
}
