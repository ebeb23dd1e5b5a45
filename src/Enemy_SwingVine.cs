using UnityEngine;
using System.Collections;

/// <summary>
/// A swinging vine: it starts swinging as it comes on screen, can be grabbed once, and is taken
/// away once it is behind the camera and the player has let go of it.
/// </summary>
public class Enemy_SwingVine : EnemyBaseScript {
	
	public bool hasBeenGrabbedAlready;
	
	public override void TriggerActivate()
	{
		if (!animation.IsPlaying("Take 001"))
		{
			animation.Play("Take 001");
		}
	}
	
	public override void Engage()
	{
		base.Engage();
		hasBeenGrabbedAlready = true;
		Globals.CurrentProfile.CurrentPlayer.NumberOfVinesPlayerHasGrabbed++;
	}
	
	/// <summary>
	/// Run as a coroutine: waits while the player still swings on this vine, then hides it.
	/// </summary>
	public new IEnumerator Disappear()
	{
		while (Globals.CurrentProfile.CurrentPlayer.CurrentEnemyFighting == gameObject)
		{
			yield return null;
		}
		base.Disappear();
	}
	
	public override void Reset(bool show)
	{
		base.Reset(show);
		hasBeenGrabbedAlready = false;
		animation.Stop();
	}
}
