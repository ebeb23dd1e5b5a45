/*
 * Configures the ice world: prefab paths and placement for crumbling platforms, boulders, the
 * avalanche and rotate-player pieces, plus physics for a tilted camera. Platform pieces placed
 * before the first 0x04 piece are shifted by ox and oy, and lookingForEndPlatform records when
 * that shift ends. When CameraRotation is non-zero, gravity gains a sideways push and the walk
 * animation becomes Slide. PlaceCharactersIntoTheLevel sets that rotation from checkpoint
 * progress. The fog offsets follow the static avalanche flag and the level's ice-ball count, and
 * UnloadLevel resets the statics this world touches.
 */
using UnityEngine;
using System.Collections.Generic;
public class Level_Ice : GameLevel
{

		#region Member Variables

	private int currentColumn = 0;
	
	private List<GameObject> start_ = new List<GameObject>();
	/// <summary>
	/// True until the first 0x04 piece is placed. While it is true, pieces 0x02 to 0x04 get the
	/// ox/oy offset.
	/// </summary>
	private bool lookingForEndPlatform = true;


	/// <summary>
	/// Added to the early platform pieces; ox is also added to every rotate-player piece.
	/// </summary>
	private float oy = 1400;
	private float ox = -360;
		#endregion

		#region virtual overrides
	public Level_Ice() {}

	override public string PrefabNamePrefix
	{
		get { return "Ice"; }
	}

	public override int CurrentWorld => WorldTypes.ICE;

		#endregion

		#region Level establishment methods

		#region GameLevel overrides
	protected override bool ApplyNewGravity()
	{
		// With a tilted camera, gravity is (100, -1100, 0), pushing bodies along +x as well as
		// down. Untilted, the base gravity is restored.
		if (CameraRotation != 0)
		{
			Physics.gravity = new Vector3(100, -1100, 0); 
		}
		else
		{
			Physics.gravity = base.Gravity;
		}

		return true;
	}
	
	public override float LeftWorldTriggerOriginalOffset
	{
		get
		{
			return -600f;
		}
	}
	
	
	public override string WalkAnim
	{
		get
		{
			if (CameraRotation == 0) return "Run";
			return "Slide";
		}
	}
	
	public override string EndPieceLeft
	{
		// Built from the level currently being played, not from this object's own prefix.
		get { return "BrokenPlatform_"+Globals.CurrentProfile.CurrentLevelPlaying.PrefabNamePrefix + "_End_Left"; }
	}
	
	public override string EndPieceRight
	{
		get { return "BrokenPlatform_"+Globals.CurrentProfile.CurrentLevelPlaying.PrefabNamePrefix + "_End_Right"; }
	}

		#endregion
		#endregion




			#region Audio
	public override void CreateSoundArrays()
	{
		//clear all sounds
		ClearAllSoundArrays();

		//footsteps
		CreateFootstepArray();
		CreateSelectPlayerArray();
		
		//roll/dash
		CreateRollSoundArray();
		
		//world specific
		CreateDestroyFenceSoundArray();
	}
			#endregion


	void PrintArray(List<GameObject> l_, int j)
	{
		int ix = 0;
		
		for (int i = 0; i < l_.Count; i++ )
		{
			if (j == 0)
			{
				start_.Add(l_[i]);
			}
			else 
			{
				if (l_[i] != start_[ix])
				{
				}
			}
			ix++;
		}
	}


		#region Load Level Properties
	public override string ParseNumberForGameObjectPath( int what_)
	{
		string path = string.Empty;
		
		switch(what_)
		{
		case 0x01: path = string.Empty; break;
		case 0x06: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Crumbler1"; break;
		case 0x07: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Crumbler2"; break;
		case 0x08: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Crumbler3"; break;
		case 0x0c: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Cluster";   break;
		case 0x0d: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Ball_Lg";   break;
		case 0x0e: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Ball_Sm";   break;
		case 0x0f: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "RotatePlayer";   break;
		case 0x10: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Avalanche";   break;
		default:   path = base.ParseNumberForGameObjectPath(what_); break;
		}
		return path;
	}
		#endregion

		#region Placer
	public override bool MarkEntireLevelHasBeenCleared()
	{
		// Goggles are flagged as achieved before the base marks the level cleared, whatever the
		// base returns.
		Globals.CurrentProfile.GogglesHaveBeenAchived = true;
		return base.MarkEntireLevelHasBeenCleared();
	}
	
	public override void PlaceGameObject( int what_, GameObject o_, int index, int col, int row)
	{
		currentColumn = col;

		switch(what_)
		{
		case 0x01: 		break;
		case 0x02: 		o_.transform.rotation = Quaternion.Euler(0, 90, 0); 
						// Start piece while the flag is still set: the x offset is 38 + (-360) =
						// -322 and the y offset is 3 + 1400 = 1403. Only the first start piece
						// seen while StartLineX is -1 sets the start line.
						Vector3 v3 = AssignObjecti(o_, col, row, 38+(lookingForEndPlatform?ox:0), 3+(lookingForEndPlatform?oy:0), 0, index).transform.position;
			
						if (StartLineX == -1)
						{
							StartLineX = v3.x;
							StartLineY = v3.y;
						}
						break;
			
		case 0x03: 		o_.transform.rotation = Quaternion.Euler(0, 90, 0); 
						AssignObjecti(o_, col, row,   0+(lookingForEndPlatform?ox:0), 3+(lookingForEndPlatform?oy:0), 0, index); 
						break;
			
		case 0x04: 		AssignObjecti(o_, col, row,  0+(lookingForEndPlatform?ox:0), 3+(lookingForEndPlatform?oy:0), 0, index); 
						// The end platform itself still gets the shifted offsets, then the flag is
						// cleared. Later 0x02 to 0x04 pieces use plain offsets, such as (0, 3).
						if (lookingForEndPlatform) lookingForEndPlatform = false;
						break;
			
		// Finish-run pieces never take the ox/oy shift.
		case 0x05: 		o_.transform.rotation = Quaternion.Euler(0, 90, 0); 
						AssignObjecti(o_, col, row, 0, 3, 0, index); 
						break;
			
						//guaid
						
		case 0x06: 		AssignObjecti(o_, col, row, 0, 3, 0, index); 	
						break;
			
		case 0x07: 		AssignObjecti(o_, col, row, 0, 3, 0, index); 	
						break;
			
		case 0x08: 		AssignObjecti(o_, col, row, 0, 3, 0, index); 	
						break;
			
			//crate
		case 0x09: 		o_.transform.rotation = Quaternion.Euler(0, 0, 30);
						AssignCollectiblei(o_, col, row, 0+5,  0, 0, index); 
						break;
			
		// Coins and crates are nudged 5 along x and tilted 30 degrees.
		case 0x0a: 		o_.transform.rotation = Quaternion.Euler(30, 270, 0);
						AssignCollectiblei(o_, col, row, 0+5, 0, 0, index);						
						break;
			
		case 0x0b: 		o_.transform.rotation = Quaternion.Euler(30, 270, 0);
						AssignCollectiblei(o_, col, row, 0+5, 0, 0, index); 						
						break;
			
			//boulder Cluster
		case 0x0c: 			
						o_.transform.rotation = Quaternion.Euler(0, 0, 0);
						AssignObjecti(o_, col-1, row, 0, 18, 0, index);
						break;
			
			//boulder large
		case 0x0d: 		o_.transform.rotation = Quaternion.Euler(0, 0, 0);
						// Large boulders are placed at row - 5 and small ones at row - 2, with
						// zero extra offset.
						AssignObjecti(o_, col, row-5, 0, 0, 0, index);
						break;
			
			//boulder small
		case 0x0e: 		o_.transform.rotation = Quaternion.Euler(0, 0, 0);
						AssignObjecti(o_, col, row-2, 0, 0, 0, index);
						break;
			
		// Always shifted by ox, whatever the flag says: the x offset is 40 - 360 = -320.
		case 0x0f: 		AssignObjecti(o_, col, row, 40+ox, 0, 0, index);
						break;
			
			//avalache machine
		case 0x10: 		
						o_.transform.rotation = Quaternion.Euler(0, 180, -25);
						// The avalanche machine is placed at row + 10 with a -100 x and 320 z
						// offset. It is turned 180 degrees about y and tilted -25 degrees about z.
						AssignObjecti(o_, col, row+10, -100, 0, 320, index);			

						break;
			
			//finish line
		case 0x1f:		o_.transform.rotation = Quaternion.Euler(0, 90, 0); 
						// Placed one column right. Unlike the start line, every finish piece
						// overwrites FinishLineX/Y, so the last one placed wins.
						Vector3 v4 = AssignObjecti(o_, col+1, row, 0, 3, 0, index).transform.position;
			
						FinishLineX = v4.x;
						FinishLineY = v4.y;
						break;

		case 0x21: 		o_.transform.rotation = Quaternion.Euler(0, 180, 0);
							o_.GetComponent<Enemy_Checkpoint>().SetOutline (Globals.CurrentProfile.OwnsIceCheckpoints);
						AssignObjecti(o_, col, row, 0, -26.14f, -2f, index); 
						break;			
		default: base.PlaceGameObject(what_, o_, index, col, row); break;
		}


	}
	

		#endregion

		#region Unload Level
	public override void UnloadLevel()
	{
		// Both values are static and so outlive the level. Clearing them before the base unload
		// keeps avalanche fog and the camera magnitude from carrying into the next level.
		Enemy_IceAvalanche.avalanches = false;
		
		CameraBehavior.magnitude = 0;
		
		base.UnloadLevel();
	}
		#endregion


		#region game start
	public override bool StartGamePlay()
	{	
		return true;
	}
	
	public override bool PlaceCharactersIntoTheLevel()
	{
		bool result = base.PlaceCharactersIntoTheLevel();

		// A fresh start keeps the camera level. Resuming from any cleared checkpoint starts at 30,
		// which ApplyNewGravity and WalkAnim read as tilted.
		if (LastCheckPointIndexCleared == 0) CameraRotation = 0;
		else CameraRotation = 30;

		//we use same camera rotation for the powerups, so this is placed here.
		Globals.CurrentProfile.Nick.StartCoroutine(RotateTheCamera());
		

		Globals.CurrentProfile.Nick.GunIsShowing = true;
		Globals.CurrentProfile.Eman.GunIsShowing = true;
		Globals.CurrentProfile.Jane.GunIsShowing = true;
		
		return result;
	}
		#endregion

		#region FOG
	override public float FOD_Offset_X
	{
		get { return _fodOffX; }
		// The setter adds 50, so assigning 100 reads back 150, and a compound assignment such as X
		// += 10 adds 60.
		set { _fodOffX = value + 50.0f; }
	}
	
	override public float FOD_Offset_Y
	{
		get 
		{
			// Either an active avalanche or any ice balls counted on the current level raises the
			// offset from 400 to 500.
			if (Enemy_IceAvalanche.avalanches)
				return 500; //higher, the more extreme fog

				else if (Globals.CurrentProfile.CurrentLevelPlaying.IceBallCount > 0) return 500;
				else return 400;
		}
	}
		#endregion
}
