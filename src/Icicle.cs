/*
 * Drives a pooled icicle. It jitters along z around its assigned position until the avatar is
 * within 125 units. It then drops down and to the right. The icicle returns to the pool once the
 * camera is 800 units past it.
 */
using UnityEngine;

public class Icicle : World
{
	int i;
	
	public Quaternion initRot;
	
	Vector3 range = new Vector3(0,0,100);
	float speed = 7;
	
	Perlin noise;
	
	Vector3 newPos;
	
	bool fall;
	float startFallTime;
	bool init;
	
	float t;
	
	public override void ProcessInUpdate()
	{
		if(!init)
		{
			init = true;
			go.active = true;
			
			// Gets overwritten when Shake hands over to the fall, so the fall is timed from that
			// later moment.
			startFallTime = Time.time;
		}
		
		if(shake)
		{
			Shake();
		}
		
		if(fall)
		{
			Fall();
		}
			
		if(Globals.cameraPosX - mTrans.position.x > 800)
			ReturnToPool();
	}
	
	void Fall()
	{
		t = Time.time - startFallTime;
		
		// newPos carries over between frames, so each frame adds a step that grows with t squared
		// on top of the previous position.
		newPos.x += 25 * t * t * 0.5f;
		newPos.y += -50 * t * t * 0.5f;
		
		mTrans.position = newPos;
	}
	
	void Shake()
	{
		// range is zero on x and y, so the shake moves only along z, by up to 100 units.
		mTrans.position = assignPos + Vector3.Scale(SmoothRandom.GetVector3(speed), range);
		
		if(mTrans.position.x - Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x < 125)
		{
			shake = false;
			fall = true;
			newPos = mTrans.position;
			
			startFallTime = Time.time;
		}
	}
	
	void ReturnToPool()
	{
		shake = false;
		fall = false;
		
		go.active = false;
		AssignedFlag(false);
		
		mTrans.position = startPos;
	}
}
