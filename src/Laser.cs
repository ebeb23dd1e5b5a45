/*
 * Moves a pooled laser rightward while stretching its beam. The beam grows from 100 to at least
 * 500 in scale. The laser returns to the pool once it is far enough ahead of the avatar.
 */
using UnityEngine;

public class Laser : World
{
	private float posY;
	private Vector3 moveY;
	
	private bool init;
	
	public override void ProcessInUpdate()
	{
		if(!init)
		{
			init = true;
			go.active = true;
			mColl.enabled = true;
		}
		
		// A laser sitting at the world origin is treated as invalid and pooled at once.
		if(mTrans.position == Vector3.zero)
		{
			ReturnToPool();
			Globals.DebuggerLog("WTF");
		}
		
		MoveBullet();
		
		// Grows the beam by 2000 per second, so from the reset value of 100 it passes 500 after
		// about 0.2 s.
		if(lScale.y < 500)
			ScaleLaser();
		
		// Ice worlds let the laser travel 1000 units ahead of the avatar before pooling; other
		// worlds allow 500.
		if(mTrans.position.x - Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x > (Globals.CurrentProfile.CurrentLevelPlaying.IsPlayingAnIceWorld ? 1000 : 500))
			ReturnToPool();
	}
	
	void ScaleLaser()
	{
		lScale.y += 2000 * Time.deltaTime;
		
		laserScale = lScale;
		laserBeam.localScale = lScale;
	}
	
	public void MoveBullet()
	{
		pos = mTrans.position;
		
		pos.x += 1000 * Time.deltaTime * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor;
		
		mTrans.position = pos;
	}
	
	void ReturnToPool()
	{
		go.active = false;
		AssignedFlag(false);
		
		mTrans.position = startPos;
		
		init = false;
		
		// Restores the beam's starting length so the next use grows again from 100.
		lScale.y = 100;
		laserScale = lScale;
		laserBeam.localScale = lScale;
	}
}
