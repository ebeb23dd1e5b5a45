using UnityEngine;

public class LoadScene : MonoBehaviour 
{	
	/// <summary>
	/// The scene name comes from PlayerPrefs key "LoadScene", which must be set before this scene
	/// opens.
	/// </summary>
	void Start ()
    {
        Globals.DebuggerLog("Load New Scene");
        // unload all resources
        Resources.UnloadUnusedAssets();
        // load the level
        Application.LoadLevel(PlayerPrefs.GetString("LoadScene"));
    }
}
