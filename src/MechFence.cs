/*
 * Each update keeps the audio volume in step with the profile setting. On first activation it
 * poses the object at its first animation frame, and after 1.25 seconds it plays the sound and the
 * "Take 001" clip once. Once the camera is more than 800 units past the object, it resets and
 * deactivates itself.
 */
using UnityEngine;

public class MechFence : World
{
	public bool hasSpawned;
	float spawnTime;
	bool hasPlayed;
	float spawnTimer = 1.25f;
	
	public override void ProcessInUpdate()
	{
		mAudio.volume = Globals.CurrentProfile.SoundEffectsVolume;
		
		if (!hasSpawned)
		{
			mColl.enabled = true;
			// Rewind, Play, Sample and Stop leave the object posed at its first frame without the
			// clip running.
			mAnim.Rewind();
			mAnim.Play();
			mAnim.Sample();
			mAnim.Stop();
			mAnim.enabled = true;
			hasSpawned = true;
			spawnTime = Time.time;
		}
		
		if ((Time.time - spawnTime) >= spawnTimer && !hasPlayed)
		{
			mAudio.Play();
			hasPlayed = true;
			mAnim.Play("Take 001");
		}
		
		//If camera has gone past this, recycle and return to the pool as we no longer need it.
		if ( (Globals.cameraPosX - mTrans.position.x) > 800)
		{
			ReturnToPool();
		}
	}

	void ColliderSwitch()
	{
	}
	
	void ReturnToPool()
	{
		mAnim.Rewind();
		mAnim.Play();
		mAnim.Sample();
		mAnim.Stop();
		
		AssignedFlag(false);
		mTrans.position = startPos;
		hasSpawned = false;
		hasPlayed = false;
		go.SetActiveRecursively(false);
	}
}
