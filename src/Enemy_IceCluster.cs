using UnityEngine;

/// <summary>
/// A cluster of ice blocking the way: the player stops at it and must shoot it apart. Shattered,
/// it frees the player and is gone.
/// </summary>
public class Enemy_IceCluster : EnemyBaseScript {
	
	public override void Die(bool _LogDeath)
	{
		DisengageIfFighting();
		
		base.Die(_LogDeath);
		if (_LogDeath) { Globals.CurrentProfile.CurrentPlayer.NumberOfIceClustersPlayerHasDestroyed++; }
		
		Disappear();
	}
}
