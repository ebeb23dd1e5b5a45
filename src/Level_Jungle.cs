/*
 * Sets up the jungle world: vine and tree prefabs, vine sounds, and characters with vine triggers
 * on and guns hidden. MoveCharacter takes over for the vine jump, swing, grab, planted and tripped
 * states. For each, it chooses whether the camera, the player and the fog of death move and how
 * far the fog advances; any other state goes to the base movement. MoveCamera follows the player
 * on x only with Lerp, more slowly while a vine is held, and publishes the result in
 * Globals.cameraPosX.
 */
using UnityEngine;
public class Level_Jungle : GameLevel
{
	int chickenCount = 0;

	float lerpCamTime;

	public Level_Jungle() {}

	override public string PrefabNamePrefix
	{
		get { return "Jungle"; }
	}

	public override int CurrentWorld => WorldTypes.JUNGLE;
	
	

		#region Game Start
	public override bool PlaceCharactersIntoTheLevel()
	{
		bool result = base.PlaceCharactersIntoTheLevel();

		// Vine triggers are enabled and guns hidden on all three characters, after the base
		// placement has run.
		Globals.CurrentProfile.Nick.VineTriggerOn = true;
		Globals.CurrentProfile.Eman.VineTriggerOn = true;
		Globals.CurrentProfile.Jane.VineTriggerOn = true;

		Globals.CurrentProfile.Nick.GunIsShowing = false;
		Globals.CurrentProfile.Eman.GunIsShowing = false;
		Globals.CurrentProfile.Jane.GunIsShowing = false;
		
		return result;
	}
		#endregion

		#region Sounds
	public override void CreateSoundArrays()
	{
		//clear all sounds
		ClearAllSoundArrays();
		
		//footsteps
		CreateFootstepArray();
		CreateSelectPlayerArray();
		
		//roll/dash
		CreateRollSoundArray();
		
		//Flips
		CreateFlipSoundArray();
		
		//world specific
		CreateDestroyTreeSoundArray();
		
		// Loaded after the shared arrays are built. If the clip is missing, Resources.Load gives
		// null and grabVineSound ends up null.
		grabVineSound = Resources.Load("_Sounds/_Jungle_VineSwing_Grab") as AudioClip;
	}
		#endregion




		#region Import Prefabs
	
		#region load dynamic level
	public override string ParseNumberForGameObjectPath( int what_)
	{
		string path = string.Empty;
		
		switch(what_)
		{
		case 0x06: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Tree"; break;
		case 0x07: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "TripVine"; break;
		case 0x08: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "SwingVine"; break;
		// 0x0a is a grab vine here, not a coin. 0x0b is the small coin and 0x0c the large one.
		case 0x0a: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "GrabVine"; break;
		case 0x0b: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "CoinSmall";   break;
		case 0x0c: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "CoinLarge";   break;
		default: path = base.ParseNumberForGameObjectPath(what_); break;
		}
		return path;
	}

	public override void PlaceGameObject( int what_, GameObject o_, int index, int col, int row)
	{

		switch(what_)
		{
		//start
		case 0x02: 		o_.transform.rotation = Quaternion.Euler(0, 180, 0); 
						// The start piece is shifted one column right.
						AssignObjecti(o_, col+1, row, 0, -8, 0, index); 
						break;
		//level
		case 0x03: 		o_.transform.rotation = Quaternion.Euler(0, 0, 0); 
						AssignObjecti(o_, col, row, 0, -8, 0, index); 
						break;
		//finish
		case 0x04: 		AssignObjecti(o_, col, row, 0, -8, 0, index); 
						break;

			
		//tree
		case 0x06: 		AssignObjecti(o_, col, row, 0, -29, 0, index); 
						break;
		
		//trip vine hanging sideways
		case 0x07: 		AssignObjecti(o_, col, row, -180, -13, 0, index); 
						break;

		
		//trip vine zipline
		case 0x08: 		o_.transform.rotation = Quaternion.Euler(0, -90, 0);
						// The zipline vine is placed one column left, with offsets of 38 and 25.
						AssignObjecti(o_, col-1, row, 38, 25, 0, index); 
						break;
		
		//grab vine zipline
		case 0x0a: 		o_.transform.rotation = Quaternion.Euler(0, 270, 0);
						AssignObjecti(o_, col, row, 0, 48, 0, index); 
						break;
			
		//coin small
		case 0x0b: 		o_.transform.rotation = Quaternion.Euler(0, 270, 0);
						AssignCollectiblei(o_, col, row, 0, -10, 0, index); 						
						break;
		
		//coin large
		case 0x0c: 		o_.transform.rotation = Quaternion.Euler(0, 270, 0);
						AssignCollectiblei(o_, col, row, 0, -10, 0, index); 						
						break;

			
			//Zombie billboard
		case 0x21: 		o_.transform.rotation = Quaternion.Euler(0, 180, 0);		//flip to face camera
						o_.GetComponent<Enemy_Checkpoint>().SetOutline (Globals.CurrentProfile.OwnsJungleCheckpoints);
						AssignObjecti(o_, col, row, 0, -26.14f, -2f, index); 		//put under ground		
						break;

		default: base.PlaceGameObject(what_, o_, index, col, row); break;
		}

	}
	
	public override int MoveCamera(GameObject _cam, bool _moveX, bool _moveY, bool _moveZ)
	{
		//get the player

		Vector3 cameraPos;
		Vector3 playerPos_ = Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position;
		
		// The y and z of this position are used as they are; only x is clamped and smoothed below.
		cameraPos = GetCameraPostionFromCharacterPosition (playerPos_);
		
		//very first time we init
		if ((LastCheckPointIndexCleared == 0) && (SyncedWithCamera == false))
		{
			//keep the camera ahead of player to load assets
			cameraPos.x = Mathf.Max(cameraPos.x, LastSavePoint.x + Globals.xCamOffset); 
			
			// Set once, so the save-point clamp applies only on the first camera move of a fresh
			// start.
			SyncedWithCamera = true;
		}
		
		// All branches chase the point above, 56 units ahead of the player or, on the very first
		// frame, of the save point. Vine jumping and normal play use t = deltaTime*10, which closes
		// about 1/6 of the gap per frame at 60 fps. Swinging uses a factor of 1, about 1/60, so the
		// camera lags behind the swing.
		if (Globals.CurrentProfile.CurrentPlayer.vineJumped)
		{
			cameraPos.x = Mathf.Lerp(_cam.transform.position.x, cameraPos.x, Time.deltaTime * 10.0f);
		}
		else if (Globals.CurrentProfile.CurrentPlayer.vineEngaged)
		{
			cameraPos.x = Mathf.Lerp(_cam.transform.position.x, cameraPos.x, Time.deltaTime * 1.0f);
		}
		else
		{
			cameraPos.x = Mathf.Lerp(_cam.transform.position.x, cameraPos.x, Time.deltaTime * 10.0f);
		}

		// Stores the smoothed x in a global for other code to read.
		Globals.cameraPosX = cameraPos.x;
		
		_cam.transform.position = cameraPos;
		return 0;
	}

	public override int MoveCharacter(GameObject _cam, GamePlayStates _state)
	{
		float deltaStep = CurrentLevelSpeed * Time.deltaTime * 38.0f;
		float deltaStepOffset = deltaStep * CameraSpeedFactor;
		
		bool doMoveCharacter = false;
		bool doMoveCamera = false;
		bool doMoveEnemies = false;
		
		// The default fog step is 275 per second, about 4.58 per frame at 60 fps. Swinging lowers
		// it to 125 (about 2.08) and planted to 150 (2.5).
		float deathOffset = Time.deltaTime * 275.0f;
		
		switch(Globals.CurrentProfile.CurrentPlayer.CurrentState)
		{
		case PlayerState.VINEJUMP:	doMoveCharacter = true;	doMoveCamera = true; doMoveEnemies = true;			break;
		case PlayerState.VINESWING:	doMoveCharacter = false; deathOffset = Time.deltaTime * 125.0f; doMoveCamera = true; doMoveEnemies = true;	break;
		case PlayerState.PLANTED:	doMoveCharacter = false; deathOffset = Time.deltaTime * 150.0f; doMoveCamera = true; doMoveEnemies = true;	break;
		// A tripped player still moves, but the fog gets a zero step.
		case PlayerState.TRIPPED:	doMoveCharacter = true;	doMoveCamera = true; doMoveEnemies = true; deathOffset = 0.0f;	break;
		// Grabbing a vine moves only the camera; the fog is not advanced at all.
		case PlayerState.VINEGRAB:	doMoveCharacter = false; doMoveCamera = true;	break;
		// Any other state returns the base movement result directly.
		default:					return base.MoveCharacter(_cam, _state);
		}

		// The camera moves before the player, so it follows the player's position from before this
		// frame's move.
		if (doMoveCamera) MoveCamera(_cam, true, false, true);
		if (doMoveCharacter) deltaStepOffset = MoveCurrentPlayer(_cam);
		if (doMoveEnemies) MoveFogOfDeath(deathOffset); 

		// A negative death check stops here with -1, so no further assets are built that frame.
		if (CheckDeathOfPlayer() < 0) return -1;
		BuildNextAssets();
		
		return 0;
}
		#endregion

		#endregion

}
