/*
 * Sets up the lava world: it chooses the sound sets, maps numeric level codes to prefab paths
 * under the Lava prefix, and places each spawned object by its code. Each placement sets a
 * rotation where needed, then passes the grid cell, sometimes shifted, and three per-type float
 * offsets to AssignObjecti or AssignCollectiblei. Codes that neither switch handles fall through
 * to GameLevel, so both overrides extend the base tables rather than replace them. Placing
 * characters hides all three guns. The finish code stores the placed finish position in
 * FinishLineX and FinishLineY.
 */
using UnityEngine;

public class Level_Lava : GameLevel
{
    /// <summary>
    /// Built into every lava prefab path; for example, code 7 resolves to
    /// _WorldPrefabs/_Lava/_LavaTree.
    /// </summary>
    public override string PrefabNamePrefix
    {
        get { return "Lava"; }
    }
    
    /// <summary>
    /// World id for this level.
    /// </summary>
    public override int CurrentWorld
    {
        get { return WorldTypes.LAVA; }
    }
    
    public override void CreateSoundArrays()
    {
        // Clears first so the lava set starts from empty arrays; the gator and fireball death
        // sounds set this list apart from Level_Mech's robot set.
        base.ClearAllSoundArrays();
        base.CreateFootstepArray();
        base.CreateSelectPlayerArray();
        base.CreateRollSoundArray();
        base.CreateDeathGatorSoundArray();        
        base.CreateDeathFireballSoundArray();
        base.CreateDestroyFenceSoundArray();
        base.CreateDestroyTreeSoundArray();
    }
    
    public override bool PlaceCharactersIntoTheLevel()
    {
        // The base placement runs first, so the three gun flags below are the final values for
        // this call, whatever the base set.
        bool ret = base.PlaceCharactersIntoTheLevel();
        Globals.CurrentProfile.Nick.GunIsShowing = false;            
        Globals.CurrentProfile.Eman.GunIsShowing = false;            
        Globals.CurrentProfile.Jane.GunIsShowing = false;            
        return ret;
    }
    
    public override string ParseNumberForGameObjectPath(int what_)
    {
        string FullPath = string.Empty;
        // Codes without a case here, such as lava 6, wall variants 2 to 5 and the collectibles,
        // take their path from GameLevel, though PlaceGameObject below still positions them.
        switch (what_)
        {
            // WALL
            case 1: FullPath = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Wall"; break;
            // TREE
            case 7: FullPath = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Tree"; break;
            // FIREBALL
            case 8: FullPath = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "Fireball"; break;
            
            // LAVA GATOR LARGE
            case 12: FullPath = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "GatorLarge"; break;
            // LAVA GATOR MEDIUM
            case 13: FullPath = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "GatorMedium"; break;
            // LAVA GATOR SMALL
            case 14: FullPath = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "GatorSmall"; break;
            
            default: FullPath = base.ParseNumberForGameObjectPath(what_); break;
        }
        return FullPath;
    }
    
    public override void PlaceGameObject(int what_, GameObject o_, int index, int col, int row)
    {
        switch (what_)
        {
            // TYPE_WALL 
            case 1: 
                // Plain walls get a -50 first offset and keep their rotation, unlike the rotated
                // wall variants.
                AssignObjecti(o_, col, row, -50.0f, 0.0f, 0.0f, index); 
                break;
            // WALL_CCW
            case 2: 
                // A yaw of -90 is the same as 270, the value used for WALL_CW and WALL_BOTTOM;
                // only WALL_TOP turns to 90.
                o_.transform.rotation = Quaternion.Euler(0, -90.0f, 0); 
                AssignObjecti(o_, col, row, 0.0f, 0.0f, 0.0f, index); 
                break;
            // WALL_CW
            case 3: 
                o_.transform.rotation = Quaternion.Euler(0, 270.0f, 0); 
                AssignObjecti(o_, col, row, 0.0f, 0.0f, 0.0f, index); 
                break;
            // WALL_TOP
            case 4: 
                o_.transform.rotation = Quaternion.Euler(0, 90.0f, 0); 
                // WALL_TOP, tree and fireball are all shifted one column left of their cell.
                AssignObjecti(o_, col - 1.0f, row, 0.0f, 0.0f, 0.0f, index); 
                break;
            // WALL_BOTTOM
            case 5: 
                o_.transform.rotation = Quaternion.Euler(0, 270.0f, 0); 
                AssignObjecti(o_, col, row, 0.0f, 0.0f, 0.0f, index); 
                break;
            
            // LAVA
            case 6: 
                AssignObjecti(o_, col, row, 0.0f, -26.0f, 0.0f, index); 
                break;
            
            // TREE
            case 7: 
                AssignObjecti(o_, col - 1.0f, row, 0.0f, 2.0f, 0.0f, index); 
                break;
            // FIREBALL
            case 8: 
                AssignObjecti(o_, col - 1.0f, row, 0.0f, 5.0f, 0.0f, index); 
                break;
            
            // HEALTH
            case 10: 
                o_.transform.rotation = Quaternion.Euler(0, 0.0f, 0);
                AssignCollectiblei(o_, col, row, 0.0f, 0.0f, 0.0f, index); 
                break;
            
            // ROCKET
            case 11: 
                o_.transform.rotation = Quaternion.Euler(0, 0.0f, 0);
                AssignCollectiblei(o_, col, row, 0.0f, 0.0f, 0.0f, index); 
                break;
            
            // LAVA GATOR LARGE
            case 12: 
                o_.transform.rotation = Quaternion.Euler(0, 0.0f, 0); 
                // Gators are placed ten columns left of their cell; for example, a large gator
                // coded at col 30 lands at col 20 with a -104 second offset, deeper than the -60
                // used for medium and small.
                AssignObjecti(o_, col - 10, row, 0.0f, -104.0f, 0.0f, index); 
                break;
            // LAVA GATOR MEDIUM
            case 13: 
                o_.transform.rotation = Quaternion.Euler(0, 0.0f, 0); 
                AssignObjecti(o_, col - 10, row, 0.0f, -60.0f, 0.0f, index); 
                break;
            // LAVA GATOR SMALL
            case 14: 
                o_.transform.rotation = Quaternion.Euler(0, 0.0f, 0); 
                // Only the small gator also gets a third offset, -80.
                AssignObjecti(o_, col - 10, row, 0.0f, -60.0f, -80.0f, index); 
                break;
            
            // FINISH
            case 31: 
                o_.transform.rotation = Quaternion.Euler(0, -90.0f, 0); 
                // The finish goes one column right of its cell, and its world position is read
                // back from the object that AssignObjecti returns.
                Vector3 finishPos = AssignObjecti(o_, col + 1, row, 0.0f, 0.0f, 0.0f, index).transform.position; 
                FinishLineX = finishPos.x; 
                FinishLineY = finishPos.y; 
                break;
            
            // CHECKPOINT
            case 33: 
                o_.transform.rotation = Quaternion.Euler(0, 180.0f, 0); 
                // The outline is set from whether the profile owns lava checkpoints, before the
                // object is assigned.
                o_.GetComponent<Enemy_Checkpoint>().SetOutline(Globals.CurrentProfile.OwnsLavaCheckpoints); 
                AssignObjecti(o_, col, row, 0.0f, -26.14f, -2.0f, index); 
                break;
            
            default: 
                // Any other code falls back to GameLevel's placement.
                base.PlaceGameObject(what_, o_, index, col, row); 
                break;
        }
    }
}
