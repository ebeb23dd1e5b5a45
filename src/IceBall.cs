/*
 * Drives a pooled ball that only runs in ice worlds. It launches rightward at 600 units per second
 * and notes when the player has got past it. It returns to its start position once it is far ahead
 * of, or far below, the avatar.
 */
using UnityEngine;

public class IceBall : World
{
	Vector3 mVel;
	
	public bool initBall;
	
	bool activated;
	bool avoided;
	
	public override void ProcessInUpdate()
	{
		// Runs once per activation: activated and initBall stay true until ReturnToPool clears
		// them.
		if(!activated && !initBall && Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld)
		{
			activated = true;
			avoided = false;
			
			go.active = true;
			initBall = true;
			mVel = new Vector3(600,0,0);
			mRigid.velocity = mVel;
		}
		
		if(!activated && !initBall && Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld)
		{
			if(Globals.playerPosX - mTrans.position.x > 500)
			{
				mRigid.useGravity = true;
				
				activated = true;
			
				go.active = true;
				initBall = true;
				mVel = new Vector3(600 * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor,0,0);
				mRigid.velocity = mVel;	
			}
		}
		
		if(Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld && activated)
		{
			// Pools the ball when it is more than 1000 units ahead of the avatar in x, or the
			// avatar is more than 800 units above it.
			if(Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x - mTrans.position.x < -1000 || Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y - mTrans.position.y > 800)
				ReturnToPool();
		}
		
		// Counts as avoided when the ball is over 100 units ahead of the avatar and within 200
		// units of it vertically.
		if(!avoided && activated)
		{
			if(mTrans.position.x - Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x > 100)
			{
				if(mTrans.position.y - Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y < 200)
				{
					if(mTrans.position.y - Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y > -200)
					{
						avoided = true;
					}
				}
			}
		}
	}
				
	void ReturnToPool()
	{
		go.active = false;
		activated = false;
		initBall = false;
		AssignedFlag(false);
		mTrans.position = startPos;
	}
}
