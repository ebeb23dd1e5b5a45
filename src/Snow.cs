/*
 * Moves a pooled snow flake down and to the right each frame, scaled by vFactor. It returns the
 * flake to the pool once the camera is more than 2000 units past it or it falls below y -2500.
 */
using UnityEngine;

public class Snow : World {
	bool init;
	public override void ProcessInUpdate()
	{
		if (!init)
		{
			init = true;
			go.active = true;
			
		}
		if (Globals.cameraPosX - mTrans.position.x > 2000 || mTrans.position.y < -2500)
		{
			ReturnToPool();
			
		}
		Snowfall();
		
	}
	
	void Snowfall()
	{
		pos = mTrans.position;
		pos.y -= 500 * Time.deltaTime * vFactor;
		pos.x += 100 * Time.deltaTime * vFactor;
		mTrans.position = pos;
	
	}
	
	void ReturnToPool()
	{
		go.active = false;
		AssignedFlag(false);
		mTrans.position = startPos;
		
	}
	
}
