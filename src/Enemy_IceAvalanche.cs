using UnityEngine;

/// <summary>
/// The avalanche machine up the slope: once the level draws it, its snow comes down (shaking the
/// camera) and buries a player it reaches in a snow drift.
/// </summary>
public class Enemy_IceAvalanche : EnemyBaseScript {
	
	/// <summary>
	/// True while any avalanche is coming down; the ice level raises its fog for it.
	/// </summary>
	public static bool avalanches = false;
	
	public float shakeMagnitude = 3.0f;
	
	public override void Activate()
	{
		avalanches = true;
		CameraBehavior.magnitude = shakeMagnitude;
		
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;
	}
	
	/// <summary>
	/// The snow has reached the player: it settles where it is and is returned as the enemy the
	/// player is now fighting.
	/// </summary>
	public GameObject SnowDrift()
	{
		CameraBehavior.magnitude = 0;
		
		rigidbody.velocity = Vector3.zero;
		rigidbody.isKinematic = true;
		
		return gameObject;
	}
	
	public override void Reset(bool show)
	{
		avalanches = false;
		CameraBehavior.magnitude = 0;
		
		rigidbody.velocity = Vector3.zero;
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
		
		base.Reset(show);
	}
}
