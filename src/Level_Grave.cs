/*
 * Maps the numeric codes of a graveyard layout to prefab paths and places each spawned object with
 * its own rotation and offsets. ParseNumberForGameObjectPath builds most paths by reading the
 * overridable PrefabNamePrefix, while crates and checkpoints come from the shared folder.
 * PlaceGameObject then positions scenery through AssignObjecti and pickups through
 * AssignCollectiblei. Codes not handled in either method fall through to the base level.
 */
using UnityEngine;
public class Level_Grave : GameLevel
{
	public Level_Grave() {}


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
		CreateDestroyTreeSoundArray();
		CreateDestroyTombSoundArray();
	}
			#endregion

			#region prefix
	override public string PrefabNamePrefix
	{
		get { return "Grave"; }
	}
			#endregion


			#region names
	public override int CurrentWorld => WorldTypes.GRAVE;
			#endregion

			#region Load Level Properties

	public override string ParseNumberForGameObjectPath( int what_)
	{
		string path = string.Empty;

		switch (what_)
		{

			//guaid
		case 0x06: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Fence";       break;
		case 0x07: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "ZombieTomb";  break;
		case 0x08: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Tree";        break;
		case 0x09: path  = "_WorldPrefabs/_Shared/_Crate";										           break;
		case 0x0a: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "CoinLarge";   break;
		case 0x0b: path  = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "CoinSmall";   break;
		case 0x20: path  = "_WorldPrefabs/_Shared/_CheckPoint";											   break;

		// Codes without a case here, such as the 0x21 checkpoint billboard placed below, get their
		// path from the base level.
		default: path = base.ParseNumberForGameObjectPath(what_); break;
		}
		return path;
	}

	public override void PlaceGameObject(int what_, GameObject o_, int index, int col, int row)
	{
		switch(what_)
		{
			// 0x00 is an empty cell and nothing is positioned.
			case 0x00: break;
			
			// The start piece is turned 180 degrees and shifted 38 along x. Level pieces (0x03)
			// have their rotation reset to zero.
			case 0x02: 		o_.transform.rotation = Quaternion.Euler(0, 180, 0); 
							AssignObjecti(o_, col, row, 38, -8, 0, index); 
							break;
			case 0x03: 		o_.transform.rotation = Quaternion.Euler(0, 0, 0); 
							AssignObjecti(o_, col, row, 0, -8, 0, index); 
							break;
			case 0x04: 		AssignObjecti(o_, col, row, 0, -8, 0, index); 
							break;
			case 0x05: 		AssignObjecti(o_, col, row, 0, -8, 0, index); 
							break;
				
				//guaid
			case 0x06: 		AssignObjecti(o_, col   , row+0, 0, +15-8, 0, index); 	
							break;
			case 0x07: 		AssignObjecti(o_, col   , row+0, 0, 0, 0, index); 	
							break;
			case 0x08: 		AssignObjecti(o_, col   , row+0, 0, 2, 0, index); 	
							break;
				
				//crate
			case 0x09: 		AssignCollectiblei(o_, col, row, 0, 0, 0, index); 						
							break;
				
				//final, wings, moneybag, safe
			case 0x0c: 		
			// 0x0c and 0x0d are accepted but not positioned, so these objects keep the transform
			// they were created with.
			case 0x0d: 		
							break;
				
			// Coins are turned 270 degrees about y and registered as collectibles, the same way
			// crates are.
			case 0x0a: 		o_.transform.rotation = Quaternion.Euler(0, 270, 0); 
							AssignCollectiblei(o_, col, row, 0, 0, 0, index); 						
							break;
				
			case 0x0b: 		o_.transform.rotation = Quaternion.Euler(0, 270, 0); 
							AssignCollectiblei(o_, col, row, 0, 0, 0, index); 						
							break;
				
				
				//Zombie billboard
			case 0x20: 		o_.transform.rotation = Quaternion.Euler(0, 180, 0);		//flip to face camera
							AssignObjecti(o_, col, row, 0, -26.14f, -2f, index); 		//put under ground		
							break;
			case 0x21: 		o_.transform.rotation = Quaternion.Euler(0, 180, 0);		//flip to face camera
							// The outline follows whether the profile owns graveyard checkpoints.
							// The prefab must carry an Enemy_Checkpoint component, or GetComponent
							// returns null before the call.
							o_.GetComponent<Enemy_Checkpoint>().SetOutline (Globals.CurrentProfile.OwnsGraveCheckpoints);
							AssignObjecti(o_, col, row, 0, -26.14f, -2f, index); 		//put under ground		
							break;
				
				
			default: base.PlaceGameObject(what_, o_, index, col, row); break;
		}
	}
			#endregion

}
