/*
 * Runs the tutorial level on top of the graveyard level's prefabs and placement, adding on-screen
 * help prompts for the player's current fight state. Engaging an enemy shows punch, jump or bash
 * hints, and a successful action or a disengage hides them again. The fog of death never moves,
 * and power-ups are stripped and parked out of view. Collecting every coin awards a mortarboard
 * and equips hair items on Nick and Jane. The world description is picked at random once and
 * cached, and clearing the level empties that cache.
 */
using UnityEngine;
public class Level_Intro : Level_Grave
{
	private string _worldDescription = string.Empty;
	private string[] Descriptions = new string[] {
		"Zombification Education -- Learn or Perish!",
		"I never know what to say in these moments...",
		"A bird in the hand is worth two in the bush.",
		"Heavens to mercatroid even... Exit stage right.",
		"Zombification Education -- Even the best have to start somewhere.",
		"Zombification Elucidation -- As clear as tutoring can get.",
		"Zombification Edification -- Higher learning starts here!",
		"Zombification Exasperation -- Don't give up now!",
		"Zombification Expostulation -- Hey, it's only a game!",
		"Zombification Adjudication -- Judge not, lest ye be judged!",
		"Zombification Bifurcation -- Twice the zombie, twice the fun!",
		"Zombification Adulation -- Don't you just love zombies?",
		"Zombification Conglomeration -- Let's get it together.",
	};
	
	
		public Level_Intro(){}

	public override int MoveFogOfDeath(float deltaStep)
	{
		return 0;
	}

	public override bool ExecuteEngageEnemy(GameObject _enemy)
	{
		bool success = base.ExecuteEngageEnemy(_enemy);

		// Prompts follow the player's state after the base engage. States other than GRABBED and
		// STUCK leave the prompts as they were.
		switch (Globals.CurrentProfile.CurrentPlayer.CurrentState)
		{
		case PlayerState.GRABBED: 	Main.ShowActionHelpText(true, "Punch! Punch!"); 
									Main.ShowJumpHelpText(false, string.Empty);
									break;
		case PlayerState.STUCK:		
									// A Wall1 obstacle gets only the hold-to-jump hint; other
									// stuck obstacles get both the jump and the bash hints.
									if(_enemy.tag == "Wall1")
									{
										Main.ShowJumpHelpText(true, "Hold to Jump Higher!");
									}
									else
									{
										Main.ShowJumpHelpText(true, "Jump! Jump!");
										Main.ShowActionHelpText(true, "Bash! Bash!"); 
									}
									break;
		}
		return success;
	}
	

	public override bool ExecuteActionButton (bool _pressed)
	{
		bool fightingWall1 = false;

		// Read before the base call, so the tag describes the enemy being fought when the button
		// was pressed. The null check covers a press with no enemy engaged.
		if(Globals.CurrentProfile.CurrentPlayer.CurrentEnemyFighting != null)
		{
			fightingWall1 = (Globals.CurrentProfile.CurrentPlayer.CurrentEnemyFighting.tag == "Wall1");
		}

		bool success = base.ExecuteActionButton(_pressed);
		if (success)
		{
			Main.ShowActionHelpText(false, "Bash! Bash!");
			// Against Wall1 the jump hint stays visible, since that is the hint shown for Wall1 on
			// engage.
			if(!fightingWall1) Main.ShowJumpHelpText(false, "Jump! Jump!");
		}
		return success;
	}
	
	#region Control Panel
	override public string WorldDescriptionText
	{
		get
		{ 
			if (_worldDescription == string.Empty)
				_worldDescription = Descriptions [Random.Range (0, Descriptions.Length)];

			return _worldDescription;
	}
	}
	#endregion
	
	#region Safe Thing
	public override bool DoesPlayerGetTheSafe() 
	{ 
		return false;
	}
	#endregion

	#region Checkpoints are handled specially...
	public override void PlacePowerUpItems()
	{
		// Wings and goggles are removed from all three characters.
		Globals.CurrentProfile.Nick.WingsAreEquipped = false;
		Globals.CurrentProfile.Eman.WingsAreEquipped = false;
		Globals.CurrentProfile.Jane.WingsAreEquipped = false;
		
		Globals.CurrentProfile.Nick.GogglesAreEquipped = false;
		Globals.CurrentProfile.Eman.GogglesAreEquipped = false;
		Globals.CurrentProfile.Jane.GogglesAreEquipped = false;
		
		PowerUp_Wings = null;
		PowerUp_Goggles = null;
		PowerUp_MoneyBag = null;
		PowerUp_Safe = null;
		PowerUp_Flag = null;
		
		
		// All five objects must exist in the scene. GameObject.Find returns null for a missing
		// name, and the lines below dereference each result.
		PowerUp_Wings = GameObject.Find("_PowerUp_Wings");
		PowerUp_Goggles = GameObject.Find("_PowerUp_Goggles");
		PowerUp_MoneyBag = GameObject.Find("_PowerUp_MoneyBag");
		PowerUp_Safe = GameObject.Find("_PowerUp_Safe");
		PowerUp_Flag = GameObject.Find("_PowerUp_Flag");
		
		
		
		// Parked 50000 units below their parent, not destroyed, and their effects are switched off
		// next.
		PowerUp_Wings.transform.localPosition = new Vector3(0, -50000, 0);
		PowerUp_Goggles.transform.localPosition = new Vector3(0, -50000, 0);
		PowerUp_MoneyBag.transform.localPosition = new Vector3(0, -50000, 0);
		PowerUp_Safe.transform.localPosition = new Vector3(0, -50000, 0);
		PowerUp_Flag.transform.localPosition = new Vector3(0, -50000, 0);
		
		
		PowerUp_Wings.GetComponent<PowerUpFX>().EnablePowerUp(false);
		PowerUp_Goggles.GetComponent<PowerUpFX>().EnablePowerUp(false);
		PowerUp_MoneyBag.GetComponent<PowerUpFX>().EnablePowerUp(false);
		PowerUp_Safe.GetComponent<PowerUpFX>().EnablePowerUp(false);
		PowerUp_Flag.GetComponent<PowerUpFX>().EnablePowerUp(false);
		
		
		
	}
	
	public override bool MarkEntireLevelHasBeenCleared() 
	{ 
		// With PossibleNumberOfCratesCollectedForThisLevel fixed at 0, only the coins decide: at
		// least 111 must be collected. Until then the method returns false and grants nothing.
		if ((NumberOfCratesCollectedForThisLevel >= PossibleNumberOfCratesCollectedForThisLevel) && 
			(NumberOfCoinsCollectedForThisLevel >= PossibleNumberOfCoinsCollectedForThisLevel))
		{
			// Emptying the cache makes WorldDescriptionText draw a fresh line on its next read.
			_worldDescription = string.Empty;
			Globals.CurrentProfile.MortarboardAcheived = true;
			Globals.CurrentProfile.Nick.CurrentOutfit.EquipItem("HAIR", 310001);
			Globals.CurrentProfile.Jane.CurrentOutfit.EquipItem("HAIR", 510001);
			Globals.CurrentProfile.CurrentPlayer.DressAvatar();
			
			
			// A Starburst is spawned and handed a newly spawned Mortarboard through its CrateJunk
			// component. Both prefabs are loaded from Resources.
			GameObject s = Object.Instantiate(Resources.Load("_WorldPrefabs/_Shared/Starburst")) as GameObject;
			s.GetComponent<CrateJunk>().SetCrateJunk(Object.Instantiate(Resources.Load("_WorldPrefabs/_Shared/Mortarboard")) as GameObject);
			return true;
		}
		return false;
	}
	#endregion
	
		#region LevelLogicHooks
	public override bool ExecuteDisengageEnemy(GameObject _enemy)
	{
		Main.ShowActionHelpText(false, "Bash! Bash!");
		Main.ShowJumpHelpText(false, "Jump! Jump!");

		return base.ExecuteDisengageEnemy (_enemy);
	}
	
	
	/// <summary>
	/// The fixed total that MarkEntireLevelHasBeenCleared compares collected coins against.
	/// </summary>
	public override int PossibleNumberOfCoinsCollectedForThisLevel => 111;

	public override int PossibleNumberOfCratesCollectedForThisLevel => 0;

		#endregion
		
}
