using UnityEngine;

/// <summary>
/// The medium lava gator: swims like the large one, and leaps once out of the lava when it comes
/// within 190 of the player.
/// </summary>
public class Enemy_LavaGatorMED : Enemy_LavaGator {
	
	public float leapSpeed = 400.0f;
	
	float leapVelocity;
	bool leapt;
	
	public override void Move()
	{
		base.Move();
		
		if (!leapt && NearPlayer)
		{
			leapt = true;
			leapVelocity = leapSpeed;
		}
		
		// The leap rises and falls back under its own gravity, ending where it began.
		if (leapt && leapVelocity > -leapSpeed)
		{
			Vector3 pos = transform.position;
			pos.y += leapVelocity * Time.deltaTime;
			leapVelocity -= 2 * leapSpeed * Time.deltaTime;
			transform.position = pos;
		}
	}
	
	public override void Reset(bool show)
	{
		leapt = false;
		base.Reset(show);
	}
}
