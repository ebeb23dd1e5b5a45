/*
 * Runs a bonus stage that builds its own layout in memory instead of reading one. ParseLevelData
 * fills a byte grid with a start run, a row of level pieces, a finish run and randomly scattered
 * coins. It counts the coins it places, and that count becomes the level's possible coin total.
 * PlaceGameObject and ParseNumberForGameObjectPath then turn grid codes into objects, drawing a
 * random world's coin prefab for each coin. The fog of death never moves, and the level speed
 * drops from 20 to 4 once the finish line is crossed.
 */
using UnityEngine;
public class Level_Bonus : GameLevel
{
	/// <summary>
	/// Coins placed by the last ParseLevelData call. It is reset to zero at the start of that call,
	/// so regenerating the layout does not add to an older total.
	/// </summary>
	protected int howManyCollectablesWhereGenerated;

	/// <summary>
	/// Cached after the first read so WorldDescriptionText keeps returning the same line.
	/// </summary>
	private string _worldDescription = string.Empty;
	private string[] Descriptions = new string[] {
		"Bona Fide Bonus Bonanza! -- Grab-n-Go Bro!",
	};

		public Level_Bonus(){}

	/// <summary>
	/// Returning 0 without calling the base keeps the fog of death from advancing in this stage.
	/// </summary>
	public override int MoveFogOfDeath(float deltaStep)
	{
		return 0;
	}

		public override bool ExecuteActionButton (bool _pressed)
	{
		bool success = base.ExecuteActionButton(_pressed);
		if (success)
		{
			Main.ShowActionHelpText(false, "Bash! Bash!");
			Main.ShowJumpHelpText(false, "Jump! Jump!");
		}
		return success;
	}

		#region sound logic
public override void CreateSoundArrays()
	{
		//clear all sounds
		ClearAllSoundArrays();

		//footsteps
		CreateFootstepArray();
		CreateSelectPlayerArray();
		
		//roll/dash
		CreateRollSoundArray();

		//death
		CreateDeathRobotSoundArray();
		CreateDeathFireballSoundArray();

		//world specific
		CreateDestroyFenceSoundArray();
		CreateDestroyTreeSoundArray();
	}
		#endregion

		#region prefix
override public string PrefabNamePrefix
	{
		get { return "Bonus"; }
	}
		#endregion


		#region input manager
override public bool ExecuteJumpButton(bool _pressed)
	{
		bool result = base.ExecuteJumpButton(_pressed);

		// After every jump press the jump count is reset while the player is short of the finish
		// line; past it the count is no longer reset.
		if(!Globals.CurrentProfile.CurrentPlayer.CrossedFinishLine)
		{
			Globals.CurrentProfile.CurrentPlayer.ResetJumpCount(true);
		}
		return result;
	}
		#endregion

		#region Collectables

		/// <summary>
		/// Reads 0 until ParseLevelData has run, because the field starts at its default.
		/// </summary>
		public override int PossibleNumberOfCoinsCollectedForThisLevel => howManyCollectablesWhereGenerated;

		public override byte[] ParseLevelData(bool _what)
		{
			// The grid is read as rows of 1000 cells (cell = row * 1000 + column), giving 50 rows.
			// Row 49 (cells 49000 to 49999) carries the level pieces and rows 0 to 48 receive
			// coins. A cell left at 0x00 is empty.
			byte[] retArray = new byte[50000];

			// -1 marks the start line as unset, so PlaceGameObject records only the first start
			// piece it places.
			StartLineX = StartLineY = -1f;
			FinishLineX = 0f;
			FinishLineY = -111110f;

			int index = 0;

			howManyCollectablesWhereGenerated = 0;

			//start
			retArray [0] = 0x02;
			// Cells 1 to 16 become 0x03. The loop leaves index at 16, so cell 16 is then
			// overwritten with 0x04, giving 0x02, fifteen 0x03 cells and one 0x04 in row 0.
			for (int i = 1; i < 17; i++) {
					retArray [0 + i] = 0x03;
					index = i;
			}

			retArray [0 + index] = 0x04;


			//leveld
			for (int i = 18; i < (980 + 10); i++) {
				// Fills columns 18 to 989 of row 49.
				retArray [49000 + i] = 0x03;
			}

			//finish
			for (int i = 1; i < 20; i++) {
				// Columns 981 to 999 of row 49 become 0x05, overwriting the 0x03 cells 981 to 989.
				// Index ends at 19, so column 981 is then replaced by 0x1f.
				retArray [49000 + (1000 - i)] = 0x05;
				index = i;
			}

			retArray [49000 + (1000 - index)] = 0x1f;

			//guaid
			retArray [48979] = 0x06;


			// Only empty cells in columns 18 to 979 of rows 0 to 48 can get a coin. The guard at
			// row 48, column 979 is set first, so that cell is skipped.
			for (int i = 0; i < 49; i++) {
				for (int j = 18; j < 980; j++) {
					
					int currentIndex = i*1000+j;
				
					if (retArray [currentIndex] == 0x00) {
						
						// Integer Random.Range excludes its upper bound, so a coin appears when
						// the draw is 1 or 2 and the chance grows with the row. Row 0 draws from 1
						// to 119, a 2 in 119 chance; row 48 draws from 1 to 23, a 2 in 23 chance.
						switch (Random.Range (1, 120-(i*2))) {
						case 0x01:
							retArray [currentIndex] = 0x0a;
							howManyCollectablesWhereGenerated++;
							break;
						case 0x02:
							retArray [currentIndex] = 0x0b;
							howManyCollectablesWhereGenerated++;
							break;
						default:
							break;
						}

					}
				}
			}
			

			return retArray;
		}
		#endregion

		#region load level
		public override string ParseNumberForGameObjectPath( int what_)
		{
			string path = string.Empty;
			string prefix = "Grave"; // index of {1,2,3,4,5,6}

			// Drawn on every call, even for codes that are not coins, so each coin can come from a
			// different world. Range(1, 7) yields 1 to 6.
			switch(Random.Range(1, 7))
			{
				case 1: prefix = "Grave"; break;
				case 2: prefix = "Mech";  break;
				case 3: prefix = "Ice";   break;
				case 4: prefix = "Jungle";   break;
				case 5: prefix = "Lava";  break;
				case 6: prefix = "Bonus";  break;
				default: prefix = "Grave"; break;
			}


			switch(what_)
			{
			case 0x0a:	path	= "_WorldPrefabs/_" + prefix + "/_" + prefix + "CoinLarge";					break;
			case 0x0b:	path	= "_WorldPrefabs/_" + prefix + "/_" + prefix + "CoinSmall";					break;

			default: return base.ParseNumberForGameObjectPath(what_);
			}

			

			return path;
		}

		public override void PlaceGameObject( int what_, GameObject o_, int index, int col, int row)
		{
			switch(what_)
			{
			case 0x02:
				o_.transform.rotation = Quaternion.Euler(0, 180, 0);
				// The start piece is shifted one column right.
				Vector3 v3 = AssignObjecti(o_, col+1, row, 0, -8, 0, index).transform.position;
				
				if (StartLineX == -1)
				{
					StartLineX = v3.x;
					StartLineY = v3.y;
				}
				break;
				
				//guaid
			case 0x06: AssignObjecti(o_, col, row, 0, -31, 0, index); break;
				
			default: base.PlaceGameObject(what_, o_, index, col, row); break;
				
			}
			
		}

	#endregion


		#region Hub

		override public string WorldDescriptionText
		{
			get
			{
				if (_worldDescription == string.Empty)
				{
					_worldDescription = Descriptions [Random.Range (0, Descriptions.Length)];
				}			
				return _worldDescription;
			}
		}
	

		public override bool DoesPlayerGetTheSafe() 
		{ 
			return false;
		}

		//right next level to play in the world
		override public int NextLevelNumber
		{
			get
			{ 
				return Globals.CurrentProfile.LastLevelPlayed;
			}
		}


		#endregion



		#region MoveCharacter
		
		public override int MoveCharacter(GameObject _cam, GamePlayStates _state)
	{
		int ret = base.MoveCharacter(_cam, _state);

		// After crossing, speed is forced to 4, down from the 20 set in StartGamePlay. The check
		// runs after the base step on every move.
		if((Globals.CurrentProfile.CurrentPlayer.CrossedFinishLine) && (CurrentLevelSpeed != 4)) 
			CurrentLevelSpeed = 4;

		return ret;
	}



		#endregion

		#region CheckpointIssues
public override void PlacePowerUpItems()
		{
			// Only Nick and Jane get wings here.
			Globals.CurrentProfile.Nick.WingsAreEquipped = true;
			Globals.CurrentProfile.Jane.WingsAreEquipped = true;
			
		}

		public override bool MarkEntireLevelHasBeenCleared() 
		{ 
			return false;
		}
		#endregion


		#region LevelLogicHooks
	public override bool StartGamePlay()
	{	
		base.StartGamePlay ();

		Physics.gravity = new Vector3(0,-2500,0);

		CurrentLevelSpeed = 20.0f;

		
		return true;
	}
	
	public override bool ExecuteDisengageEnemy(GameObject _enemy)
	{
		Main.ShowActionHelpText(false, "Bash! Bash!");
		Main.ShowJumpHelpText(false, "Jump! Jump!");
		
		return base.ExecuteDisengageEnemy (_enemy);
	}
	
	
		public override int PossibleNumberOfCratesCollectedForThisLevel => 0;
		#endregion

}
