/*
 * Once at Start, tints the renderer's _echoRGBA colour with a grey level taken from world z.
 */
using UnityEngine;

public class StaticLighting : MonoBehaviour {
	
	public bool update = false;
	
	public float maxDist = 6000.0f;
	public float minDist = 9000.0f;
	public float factor = 1.5f;
	
	void Start(){ 
		
		SetLight();
	}
	
	void SetLight(){
		
		// With the defaults, z 0 gives -1.5*(-6000/9000) = 1.0, z 6000 gives 0, and any larger z
		// goes negative.
		float temp = -factor * ((transform.position.z - maxDist) / minDist);
		
		Color tempCol = new Color(temp, temp, temp, 1f);
				
		transform.renderer.material.SetColor("_echoRGBA", tempCol);
		
	} 
	
}
