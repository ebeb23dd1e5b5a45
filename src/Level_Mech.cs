/*
 * Sets up the mech world: it loads robot death sounds, maps codes 7 and 8 to MegaBot and MiniBot
 * prefabs under the Mech prefix, and places objects by code, falling back to GameLevel for the
 * rest. Characters are placed with guns showing, while StartGamePlay hides the current player's
 * gun. Clearing the whole world also sets the profile's wings flag.
 */
using UnityEngine;

public class Level_Mech : GameLevel
{	
    public override void CreateSoundArrays()
    {
        base.ClearAllSoundArrays();
        base.CreateFootstepArray();
        base.CreateSelectPlayerArray();
        base.CreateRollSoundArray();
        base.CreateDeathRobotSoundArray();        
        base.CreateDeathFireballSoundArray();
        base.CreateDestroyFenceSoundArray();
        base.CreateDestroyTreeSoundArray();
    }
    
    public override string ParseNumberForGameObjectPath(int what_)
    {
        string FullPath = string.Empty;
        switch (what_)
        {
            // With the Mech prefix this gives _WorldPrefabs/_Mech/_MechMegaBot; code 8 likewise
            // gives _MechMiniBot.
            case 7: FullPath = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "MegaBot"; break;
            case 8: FullPath = "_WorldPrefabs/_" + PrefabNamePrefix + "/_" + PrefabNamePrefix + "MiniBot"; break;
            default: FullPath = base.ParseNumberForGameObjectPath(what_); break;
        }
        return FullPath;
    }
    public override string PrefabNamePrefix
    {
        get { return "Mech"; }
    }
    
    public override int CurrentWorld
    {
        get { return WorldTypes.MECH; }
    }
    
    public override bool MarkEntireLevelHasBeenCleared()
    {
        // Set before the base call, so the flag is recorded even if the base returns false.
        Globals.CurrentProfile.WingsHaveBeenAchived = true;
        return base.MarkEntireLevelHasBeenCleared();
    }
    
    public override bool StartGamePlay()
    {
        // Skips the base call and always returns true; the only effect is on the current player's
        // gun flag.
        Globals.CurrentProfile.CurrentPlayer.GunIsShowing = false;
        return true;
    }
    
    public override bool PlaceCharactersIntoTheLevel()
    {
        // The base placement runs first, then all three characters get their guns shown, the
        // opposite of Level_Lava.
        bool ret = base.PlaceCharactersIntoTheLevel();
        Globals.CurrentProfile.Nick.GunIsShowing = true;            
        Globals.CurrentProfile.Eman.GunIsShowing = true;            
        Globals.CurrentProfile.Jane.GunIsShowing = true;
        return ret;
    }
    public override void PlaceGameObject(int what_, GameObject o_, int index, int col, int row)
    {
        switch (what_)
        {
            case 2: 
                o_.transform.rotation = Quaternion.Euler(0, 270.0f, 0); 
                // -1 marks an unset start line, so only the first code-2 object placed sets
                // StartLineX and StartLineY; later ones are still placed but do not move the
                // start.
                Vector3 startPos = AssignObjecti(o_, col, row, 0.0f, 0.0f, 0.0f, index).transform.position; 
                if (StartLineX == -1) 
                {
                    StartLineX = startPos.x; 
                    StartLineY = startPos.y; 
                }
                break;
            case 3: 
                o_.transform.rotation = Quaternion.Euler(0, 270.0f, 0); 
                AssignObjecti(o_, col, row, 0.0f, 0.0f, 0.0f, index); 
                break;
            case 4: 
                o_.transform.rotation = Quaternion.Euler(0, 90.0f, 0); 
                // Code 4 shifts one column left and faces 90 instead of 270.
                AssignObjecti(o_, col - 1.0f, row, 0.0f, 0.0f, 0.0f, index); 
                break;
            case 5: 
                o_.transform.rotation = Quaternion.Euler(0, 270.0f, 0); 
                AssignObjecti(o_, col, row, 0.0f, 0.0f, 0.0f, index); 
                break;
            
            // LAVA
            case 6: 
                // Mech lava sits at -31, lower than the -26 Level_Lava uses for the same code.
                AssignObjecti(o_, col, row, 0.0f, -31.0f, 0.0f, index); 
                break;
            
            case 7: 
                AssignObjecti(o_, col, row, 0.0f, -25.0f, 0.0f, index); 
                break;
            case 8: 
                AssignObjecti(o_, col, row, 0.0f, -26.0f, 0.0f, index); 
                break;
            
            // FINISH
            case 31: 
                o_.transform.rotation = Quaternion.Euler(0, 270.0f, 0); 
                // Unlike in the lava world, the finish stays on its own column; its placed world
                // position becomes the finish line.
                Vector3 finishPos = AssignObjecti(o_, col, row, 0.0f, 0.0f, 0.0f, index).transform.position; 
                FinishLineX = finishPos.x; 
                FinishLineY = finishPos.y; 
            break;
            
            // CHECKPOINT
            case 33: 
                o_.transform.rotation = Quaternion.Euler(0, 180.0f, 0); 
                // The outline follows ownership of mech checkpoints; the offsets match the lava
                // checkpoint.
                o_.GetComponent<Enemy_Checkpoint>().SetOutline(Globals.CurrentProfile.OwnsMechCheckpoints); 
                AssignObjecti(o_, col, row, 0.0f, -26.14f, -2.0f, index); 
            break;
            
            default:
                base.PlaceGameObject(what_, o_, index, col, row);
                break;
        }
    }
}
