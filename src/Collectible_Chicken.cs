using UnityEngine;

/// <summary>
/// A chicken coin. It wanders to and fro about where it was placed and leaves once taken.
/// </summary>
public class Collectible_Chicken : CollectibleBaseScript {
	
	const float wanderRange = 30f;
	const float wanderSpeed = 20f;
	float wander;
	
	/// <summary>
	/// Starts the wander again from the placed position.
	/// </summary>
	public void OnEnable()
	{
		wander = wanderRange;
		transform.position = OriginalPosition;
	}
	
	void Update()
	{
		wander += wanderSpeed * Time.deltaTime;
		transform.position = OriginalPosition + Vector3.right * (Mathf.PingPong(wander, 2 * wanderRange) - wanderRange);
	}
	
	/// <summary>
	/// A chicken taken in this clear run does not come back when the level draws it again.
	/// </summary>
	public override void Activate()
	{
		if (hit) { gameObject.SetActive(false); }
	}
	
	public override void Collect()
	{
		hit = true;
		Globals.CurrentProfile.CurrentPlayer.NumberOfChickensPlayerHasCollected++;
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// A chicken taken in this clear run stays away.
	/// </summary>
	public override void Reset(bool show)
	{
		hit = Globals.CurrentProfile.CurrentLevelPlaying.IsCoinAlreadyCollected(CollectableIndex);
		transform.position = OriginalPosition;
		gameObject.SetActive(show && !hit);
	}
}
