/*
 * Runs a pooled swinging vine each frame. On its first update it shows itself with Vine01 hidden.
 * Once the player is near, it swings and shows Vine01. It toggles its four colliders by distance
 * and returns to the pool after the camera passes.
 */
using UnityEngine;

public class SwingVine : World 
{
	int i;
	bool init = false;
	
	public override void ProcessInUpdate()
	{
		if(init == false)
		{
			go.SetActiveRecursively(true);
			Transform vine = mTrans.FindChild("Vine01");
			vine.renderer.enabled = false;
			init = true;
			
			mAnim["Take 001"].time = 1.1f;
			go.SampleAnimation(mAnim.clip, 0);
		}
		
		// The reach scales with the level's speed factor, so a factor of 1.2 gives 600 units. A
		// vine already behind the player gives a negative gap, which also passes.
		if(mTrans.position.x - Globals.playerPosX < 500 * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor)
		{
			mAnim.Play("Take 001");
			Transform vine = mTrans.FindChild("Vine01");
			vine.renderer.enabled = true;
		}
		
		ColliderSwitch();
		
		// go back to pool
		if (Globals.cameraPosX - mTrans.position.x > 800.0f) {
			ReturnToPool();
		}
	}
	
	void ColliderSwitch()
	{
		if(mTrans.position.x > Globals.playerPosX - 500 && mTrans.position.x < Globals.playerPosX + 500)
		{
			for( i = 0; i < 4; i++)
			{
				colliders[i].enabled = true;
			}
		}
		else
		{
			for( i = 0; i < 4; i++)
			{
				colliders[i].enabled = false;
			}
		}
	}
	
	void ReturnToPool()
	{
		go.SetActiveRecursively(false);
		AssignedFlag(false);
		mTrans.position = startPos;
		// Clearing init makes the next reuse of this pooled object repeat the first-update setup.
		init = false;
		mAnim.Stop();
	}
}
