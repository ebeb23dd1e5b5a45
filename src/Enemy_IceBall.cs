using UnityEngine;

/// <summary>
/// An ice ball resting where the level placed it until the left world trigger passes it; then it
/// tumbles after the player (IceBallCollisions keeps it rolling and bouncing) and hurts only while
/// tumbling.
/// </summary>
public class Enemy_IceBall : EnemyBaseScript {
	
	public bool tumbling;
	
	bool avoided;
	
	public void BeginTumble()
	{
		if (tumbling) { return; }
		
		tumbling = true;
		avoided = false;
		Globals.CurrentProfile.CurrentLevelPlaying.IceBallCount++;
		
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;
		rigidbody.velocity = new Vector3(600 * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor, 0, 0);
	}
	
	/// <summary>
	/// Counts the ball as avoided once it is over 100 past the player within 200 above or below.
	/// </summary>
	void Update()
	{
		if (tumbling && !avoided)
		{
			Vector3 player = Globals.CurrentProfile.CurrentPlayer.WorldPosition;
			if (transform.position.x - player.x > 100 && Mathf.Abs(transform.position.y - player.y) < 200)
			{
				avoided = true;
				Globals.CurrentProfile.CurrentPlayer.NumberOfIceBallsPlayerHasAvoided++;
			}
		}
	}
	
	/// <summary>
	/// A ball that hit the player does not count as avoided.
	/// </summary>
	public override void Engage()
	{
		base.Engage();
		avoided = true;
	}
	
	public override void Reset(bool show)
	{
		if (tumbling) { Globals.CurrentProfile.CurrentLevelPlaying.IceBallCount--; }
		tumbling = false;
		
		rigidbody.velocity = Vector3.zero;
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
		
		base.Reset(show);
	}
}
