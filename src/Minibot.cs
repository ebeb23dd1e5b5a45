/*
 * Pooled bot updater: enables its collider on the first update, returns to the pool once the
 * camera is over 800 units past it in x, and lowers sound pitch while the collider is off.
 */
using UnityEngine;

public class MiniBot : World
{
	
	float animTimer;
	float animTime;
	bool init;
	
	public float pitch = 1;
	
	public override void ProcessInUpdate()
	{
		if(!init)
		{
			init = true;
			mColl.enabled = true;
		}

		if(Globals.cameraPosX - mTrans.position.x > 800)
		{
			ReturnToPool();
			return;
		}

		if(!mColl.enabled)
		{
			PitchSound();
		}
		mAudio.volume = Globals.CurrentProfile.SoundEffectsVolume;

	}
	
	/// <summary>
	/// Falls 0.75 per second, from 1 to the -3 floor in about 5.3 s.
	/// </summary>
	void PitchSound()
	{
		pitch -= 0.75f*Time.deltaTime;
		if(pitch <= -3)
			pitch = -3;
		mAudio.pitch = pitch;
	}
	
	void ReturnToPool()
	{
		go.SetActiveRecursively(false);
		AssignedFlag(false);
		mTrans.position = startPos;
		mAnim["RunnerRangebotDeath"].time = 0;
		mAnim.Play("Take 001");
		
		pitch = 1;
		init = false;
	}
}
