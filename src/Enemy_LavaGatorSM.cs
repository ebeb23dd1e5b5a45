using UnityEngine;

/// <summary>
/// The small lava gator swims in front of the player's lane and cannot be ridden; within 190 of
/// the player it lunges into the lane to bite.
/// </summary>
public class Enemy_LavaGatorSM : Enemy_LavaGator {
	
	public override void Move()
	{
		if (eState == EnemyState.Rider) { eState = EnemyState.Swim; }
		
		base.Move();
		
		if (NearPlayer)
		{
			// The player's lane is at z -358.
			Vector3 pos = transform.position;
			pos.z = Mathf.MoveTowards(pos.z, -358, 10 * Time.deltaTime * 38.0f);
			transform.position = pos;
		}
	}
}
