using UnityEngine;

public class ScreenShatter : MonoBehaviour {
	public Camera MainCamA, MainCamB, UICam, ShatterCam;
	public Material targetMaterial;
	public GameObject ShatterObject;
	public GameObject HintsAndTips; //Added from baseGUI
	public RenderTexture renderTexture;
	private Texture2D sourceRender;
	private Texture2D destinationRender;
	public bool shatter, reset;
	public float aspect = 1.333f;
	
	
	//Reset for when the player wins/loses the race
	public void ResetCameras()
	{
		shatter = false;
		reset = false;
		MainCamA.targetTexture = null;
		MainCamB.targetTexture = null;
		UICam.targetTexture = null;
		ShatterCam.enabled = false;
		aspect = 1.333f;
		MainCamA.aspect = MainCamB.aspect = UICam.aspect = aspect;
		
	}

	// Update is called once per frame
	void Update () {
		if( shatter ) {
			ShatterCameras();
		}
	}
	
	/// <summary>
	/// Each camera draws once into the shared render texture, freezing the current frame for the
	/// shatter effect.
	/// </summary>
	public void ShatterCameras() {
		Debug.LogError("Shatter");
		ShatterObject.SetActive(true);
		HintsAndTips.SetActive(true);
		// Cleared first so Update does not capture the frame again on the next frame.
		shatter = false;
		MainCamA.targetTexture = renderTexture;  //Renders to a separate target texture, different from the camera's
		MainCamA.Render();	
		MainCamB.targetTexture = renderTexture;
		MainCamB.Render();
		UICam.targetTexture = renderTexture;
		UICam.Render();
		ShatterCam.enabled = true;
		aspect = 1.4685f;
		MainCamA.aspect = MainCamB.aspect = UICam.aspect = aspect;
		
	}
}
