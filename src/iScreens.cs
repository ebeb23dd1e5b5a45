/*
 * Measures the screen's proportions and keeps a Unity scene in one of the two landscape
 * orientations. Start schedules DetectRatio once after 0.1 seconds and CheckDeviceOrientation
 * every 0.2 seconds. DetectRatio stores the screen size and a rounded long-to-short ratio, passes
 * that ratio to two helper graphics when enabled, then sets shared static layout values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class iScreens : MonoBehaviour {

	public bool SetHelperGraphics;
	public bool CheckAspect;
	public ScalePositionHelpGfx jumpHelper;
	public ScalePositionHelpGfx bashHelper;
	public ResolutionCheck checkRes;
	
	public enum Device { EDITOR, IPHONE3, IPHONE4, IPHONE4S, IPHONE5, IPAD, IPAD2, IPAD3, UNKNOWN }

	public enum Aspect { IPAD, IPHONE, IPHONE5 }

	public enum Fidelity {HI, LO}
	
	public static Device device;
	
	public static float resX; 
	
	public static float resY;

	float aspectRatio;
	
	public static Aspect aspect;
	
	public static Fidelity fidelity;
	
	public static float threshold = 50f;
	
	static Dictionary<string, int> es;
	
	
	void DetectRatio(){
		resX = Screen.width;
		resY = Screen.height;
		
		if(resX > resY){
			// Dividing the longer side by the shorter keeps the ratio at or above 1 in either
			// orientation, so 768x1024 also gives 1024/768.
			aspectRatio = resX/resY;
		} else { 
			aspectRatio = resY/resX;
		}
	
		// Rounding to two decimals turns 1.3333 into 1.33, while 1280x800 gives exactly 1.6.
		aspectRatio = (float)System.Math.Round(aspectRatio, 2);
		
		if(SetHelperGraphics){
			jumpHelper.SetHelpers(aspectRatio);
			bashHelper.SetHelpers(aspectRatio);
		}
		
		SetResolution();
		
		// These layout values are assigned the same way whatever ratio was measured.
		aspect = Aspect.IPAD;
		Globals.screenX = 1024;
		Globals.screenY = 768;
  
		threshold = 100f;
		
			Debug.Log(aspectRatio);

	}
	
	void SetResolution(){

		if(SystemInfo.deviceModel.ToLower() == "motorola xoom"){
			Screen.SetResolution(1280, 800, true, 60);		
		}
		
		Debug.Log(SystemInfo.deviceModel.ToLower());
		
	}

	void Start () {

		// Invoke finds methods by name, so renaming either one silently stops it from running,
		// with no compile error.
		Invoke("DetectRatio", 0.1f);
		InvokeRepeating("CheckDeviceOrientation", 0.1f, 0.2f);
	}
	
	bool IsKindle{
		get{
			switch(SystemInfo.deviceModel){
			case "Amazon KFAPWA":
			case "Amazon KFAPWI":
			case "Amazon KFTHWA":
			case "Amazon KFTHWI":
			case "Amazon KFSOWI":
			case "Amazon KFJWA":
			case "Amazon KFJWI":
			case "Amazon KFFT":
				return true;
			default:
				return false;
			}
		}
	}
	
	void CheckKindleOrientation(){
		if(Input.deviceOrientation == DeviceOrientation.LandscapeRight){
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		} else if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft){
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
	}
	
	void CheckDeviceOrientation(){
		switch(Input.deviceOrientation){
		// Portrait and upside-down are folded into the two landscape sides, while face-up,
		// face-down and unknown readings leave the orientation unchanged.
		case DeviceOrientation.Portrait:
		case DeviceOrientation.LandscapeLeft:	
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			break;

		case DeviceOrientation.PortraitUpsideDown:	
		case DeviceOrientation.LandscapeRight:	
			Screen.orientation = ScreenOrientation.LandscapeRight;
			break;
		}
	}
	
	void Awake(){ 

		// A value of -1 leaves the frame rate at the platform's default.
		Application.targetFrameRate = -1;

	}

}
