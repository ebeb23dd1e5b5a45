using UnityEngine;

/// <summary>
/// A chicken coin. It leaves once taken.
/// </summary>
public class Collectible_Chicken : CollectibleBaseScript {
	
	/// <summary>
	/// Puts the chicken back where it was placed.
	/// </summary>
	public void OnEnable()
	{
		transform.position = OriginalPosition;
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
