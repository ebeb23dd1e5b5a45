/*
 * Pooled world piece: on first update it activates its objects and plays its animation. Once the
 * camera is more than 1200 units past it, it resets and deactivates. Clearing thisInit makes the
 * next reuse run the setup again.
 */
using UnityEngine;

public class Ripple : World 
{
	bool thisInit;
	
	public override void ProcessInUpdate()
	{
		if(!thisInit)
		{
			go.active = true;
			ripple1.active = true;
			ripple2.active = true;
			
			ripple1.renderer.enabled = true;
			ripple2.renderer.enabled = true;
			
			thisInit = true;
			
			mAnim.Play();
		}
		
		if((Globals.cameraPosX - mTrans.position.x) > 1200)
		{
			ReturnToPool();
		}
	}
		
	void ReturnToPool()
	{
		AssignedFlag(false);
		mTrans.position = startPos;		
		mAnim.Stop();
		mAnim["Ripple"].time = 0;
		
		thisInit = false;
		
		go.active = false;
		ripple1.active = false;
		ripple2.active = false;
	}
}
