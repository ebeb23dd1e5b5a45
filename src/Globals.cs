/*
 * Holds game-wide static state: screen size, camera and player positions, tuning constants, flags
 * shared between scripts, the item catalog and the current profile. cameraPosX is read by the
 * pooling checks, which send objects more than 800 units behind it back to the pool.
 */
using UnityEngine;

public static class Globals {

	/// <summary>
	/// Accepts any value and does nothing with it, so calls to it produce no output.
	/// </summary>
	public static void DebuggerLog(object _s)
	{
	}

	public static float screenX = 1024;
	public static float screenY = 768;

    public enum Type { NORMAL, INFINITE }
    public static Type type = Type.NORMAL;
    public static float playerVelMax = -1200F;
    public const float    cameraResetSpeed = 5.0F;
    public const float    playerOffX = 100.0F;
    public const float    gStartX = 25F;
    public static float   gStartY = 0.0F;
    public static int     shotLimit = 4;
    public static float   initMenuOffset = 0F;
	public const float	yCamOffset = 56F;
	public const float	xCamOffset = 56F;
    public static float  cameraPosX;
    public static float  cameraPosZ;
    public static float  cameraPosY;
	public const float	CameraToUIRatioX = 1.75f;
    public static float posX;
    public static Vector3 pScreenCoords;
    public static Vector3 lScreenCoords;
    public static Vector3 playerPos;

    /// <summary>
    /// Reads the avatar's x from the current profile on every access and returns 0 when there is no
    /// current player; CurrentProfile itself must already be set.
    /// </summary>
    public static float playerPosX
    {
        get
        {
            if (CurrentProfile.CurrentPlayer != null)
            {
                return CurrentProfile.CurrentPlayer.Avatar.transform.position.x;
            }
            return 0;
        }
    }

    public static bool quitPressed = false;
    /// <summary>
    /// Set true when a gator picks up a rider and false when that gator returns to the pool.
    /// </summary>
    public static bool rideGator = false;

    public static ItemCatalog CurrentItemCatalog = new ItemCatalog();

    /// <summary>
    /// Stays null until SwitchCurrentGameProfile creates a profile.
    /// </summary>
    public static GameProfile CurrentProfile = null;
    public const string Prefix = "_";

    /// <summary>
    /// Creates a new profile only when there is none or its ID is below 1, then assigns the
    /// requested ID. Example: with a profile of ID 3, switching to 5 reuses the same object and
    /// only changes its ID; with ID 0, a fresh profile receives 5.
    /// </summary>
    public static GameProfile SwitchCurrentGameProfile(int _newProfile)
    {
        if (CurrentProfile == null || CurrentProfile.ProfileID < 1)
        {
            CurrentProfile = new GameProfile();
        }

        CurrentProfile.SetProfileID(_newProfile);
			
        return CurrentProfile;
    }

    public static bool groundCol = false;
    public static bool introCollider = false;

	public const bool DestroyingBlocks = true;

    public static Vector3 audioPanelInitPos;
    public const float RightWorldTriggerOriginalOffset = 425;

    public static bool achievesCounted = false;
    public static int achieveTotal = 0;
    public static int achieveCount = 0;

    public static bool levelLoaded = false;

    public static bool fadeOutLoadScene = false;

	public static bool killFPS = false;
}
