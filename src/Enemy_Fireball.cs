using UnityEngine;

/// <summary>
/// A lava world fireball: launched when the right world trigger reaches it, it flies left at the
/// height it was placed. A rolling player can pass under it.
/// </summary>
public class Enemy_Fireball : EnemyBaseScript {
	
	/// <summary>
	/// The x of the furthest fireball in flight; the player may roll while behind it.
	/// </summary>
	public static float MaxFireBallX = 0;
	
	public float speed = 10.0f;
	
	bool flying;
	bool avoided;
	
	public override void TriggerActivate()
	{
		if (flying || hit) { return; }
		
		flying = true;
		avoided = false;
		if (Globals.CurrentProfile.CurrentLevelPlaying.FireballCount == 0 || transform.position.x > MaxFireBallX)
		{
			MaxFireBallX = transform.position.x;
		}
		Globals.CurrentProfile.CurrentLevelPlaying.FireballCount++;
	}
	
	/// <summary>
	/// It flies only while a player is in the level.
	/// </summary>
	void Update()
	{
		if (flying && Globals.CurrentProfile.CurrentPlayer != null) { Move(); }
	}
	
	/// <summary>
	/// One frame of flight at speed × 38 units a second. Once it is behind the player it counts as
	/// avoided and no longer as a live fireball.
	/// </summary>
	public override void Move()
	{
		Vector3 pos = transform.position;
		bool furthest = (MaxFireBallX == pos.x);
		pos.x -= speed * Time.deltaTime * 38.0f * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor;
		transform.position = pos;
		if (furthest) { MaxFireBallX = pos.x; }
		
		if (!avoided && pos.x < Globals.CurrentProfile.CurrentPlayer.WorldPosition.x)
		{
			avoided = true;
			Globals.CurrentProfile.CurrentLevelPlaying.FireballCount--;
			if (!hit) { Globals.CurrentProfile.CurrentPlayer.NumberOfFireballsPlayerHasAvoided++; }
		}
	}
	
	/// <summary>
	/// A fireball that hit the player does not count as avoided.
	/// </summary>
	public override void Engage()
	{
		base.Engage();
		hit = true;
	}
	
	public override void Reset(bool show)
	{
		flying = false;
		base.Reset(show);
	}
}
