using UnityEngine;

public class ScalePositionHelpGfx : MonoBehaviour {
	
	public void SetHelpers(double _aspect)
	{
		int adjustXPos = 0;
		
		// Mirrors the helper to the side it already sits on; an x of exactly 0 goes to the left.
		if(transform.localPosition.x > 0) 
		{
			adjustXPos = 1;
		}
		else
		{
			adjustXPos = -1;
		}

		Vector3 pos = this.transform.localPosition;

		Vector3 scale =  new Vector3(1,1,1);
			
		// The aspect is rounded to three places and compared as text, so only these exact strings
		// match. iScreens passes the ratio already rounded to two places, so 4:3 arrives as 1.33.
		string knownAspect = System.Math.Round( _aspect, 3 ).ToString();
		
		switch(knownAspect) 
		{
			case "1.33":	//for 1.33
				pos.x = 256*adjustXPos;

				scale.y = 1;
				
				Debug.Log("IPADS or Editor");
				break;
			
			case "1.5":	//for 1.5
				pos.x = 285*adjustXPos;
				
				scale.y = 1.111f;
				
				Debug.Log("IPHONE 4");
				break;
				
			case "1.6":		//for 1.6
				pos.x = 305*adjustXPos;
				
				scale.y = 1.2f;
				
				Debug.Log("WXGA");
				break;
			
			case "1.66":	//for 1.66;
			case "1.67":	//for 1.67
				pos.x = 318*adjustXPos;
				
				scale.y = 1.25f;
				
				Debug.Log("WVGA");
				break;
			
			//New Nexus 4 is 1280x720
			//Note, the new nexus is just 16:9
			//This is same as IPHONE 5
			case "1.77":	//for 1.77
			case "1.78":	//for 1.78
				pos.x = 340*adjustXPos;
				
				scale.y = 1.333f;
				
				Debug.Log("IPHONE 5");
				break;
			
			// Any unlisted aspect keeps the 4:3 offset and a y scale of 1.
			default:
				pos.x = 256*adjustXPos;
				
				Debug.Log("DEFAULT");
				break;
		}
		
		Debug.Log(iScreens.aspect);
	
		transform.localPosition = pos;
		transform.localScale = scale;
	}
}
