using UnityEngine;

/// <summary>
/// A coin or crate the level data places. A taken coin shows its "_Outline" instead of its
/// "_Solid"; a broken crate shows its "Outline" instead of the world's crate.
/// </summary>
public class CollectibleBaseScript : BaseObjectScript {
	
	/// <summary>
	/// Shows the piece as the level remembers it: taken in this clear run or not.
	/// </summary>
	public override void Reset(bool show)
	{
		base.Reset(show);
		GameLevel level = Globals.CurrentProfile.CurrentLevelPlaying;
		if (tag == "Crate")
		{
			hit = level.IsCrateAlreadyCollected(CollectableIndex);
			transform.Find(level.PrefabNamePrefix).gameObject.SetActive(!hit);
			transform.Find("Outline").gameObject.SetActive(hit);
		}
		else
		{
			hit = level.IsCoinAlreadyCollected(CollectableIndex);
			transform.Find("_Solid").gameObject.SetActive(!hit);
			transform.Find("_Outline").gameObject.SetActive(hit);
		}
		collider.enabled = !hit;
	}
	
	/// <summary>
	/// Adds the taken coin to the player's count for its kind.
	/// </summary>
	public virtual void Collect()
	{
		GamePlayer player = Globals.CurrentProfile.CurrentPlayer;
		switch (tag)
		{
			case "FireflyLarge":
			case "FireflySmall":
				player.NumberOfFirefliesPlayerHasCollected++;
				break;
			case "GearLarge":
			case "GearSmall":
				player.NumberOfGearsPlayerHasCollected++;
				break;
			case "RubyLarge":
			case "RubySmall":
				player.NumberOfRubiesPlayerHasCollected++;
				break;
			case "CrystalLarge":
			case "CrystalSmall":
				player.NumberOfGeodesPlayerHasCollected++;
				break;
		}
	}
}
