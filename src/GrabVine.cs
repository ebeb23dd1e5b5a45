/*
 * Runs a pooled grab vine: the first update after spawning activates its whole hierarchy, and once
 * it is more than 800 units behind the camera it is deactivated, moved back to its start and
 * marked for reactivation on reuse.
 */
using UnityEngine;

public class GrabVine : World {
	public bool init = false;

	public override void ProcessInUpdate () 
	{
		if (!init)
		{
			go.SetActiveRecursively(true);
			init = true;
		}

		if (Globals.cameraPosX - mTrans.position.x > 800f)
		{
			ReturnToPool();
		}
	}
	
	/// <summary>
	/// Turns on the renderers and colliders of the vine and its children when the player is 15 to
	/// 75 units above the vine and within 75 units on x, all bounds exclusive. Example: a vine at
	/// (1000, 200) passes with the player at (950, 250) but not at (900, 250).
	/// </summary>
	void ColliderSwitch()
	{
		if (Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y > mTrans.position.y + 15)
		{
			if (Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.y < mTrans.position.y + 75)
			{
				if ( mTrans.position.x > Globals.playerPosX -75)
				{
					if (mTrans.position.x < Globals.playerPosX + 75)
					{

						foreach (Transform child in mTrans)
						{
							if (child.renderer)
							{
								child.gameObject.renderer.enabled = true;
							}

							if (child.collider)
							{
								child.collider.enabled = true;
							}
						}

						if (mRend)
						{
							mRend.enabled = true;
						}

						if (mColl)
						{
							mColl.enabled = true;
						}



					}
				}
			}
		}
	}
	
	void ReturnToPool()
	{
		go.SetActiveRecursively(false);
		AssignedFlag (false);
		mTrans.position = startPos;
		// Clearing init makes the next update after reuse reactivate the hierarchy.
		init = false;
		mAnim.Stop();
	}
}
