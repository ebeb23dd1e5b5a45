/*
 * Scrolls the textures of two lava renderers at different speeds by feeding offsets to their
 * shader's scroll property each frame.
 */
using UnityEngine;
 
public class Lava : MonoBehaviour {
   
	public Renderer lava1;
	public Renderer lava2;
	
	private Vector4 offset1 = Vector4.zero;
	private Vector4 offset2 = Vector4.zero;
	
	private float speed1 = 0.1f;
	private float speed2 = 0.5f;
	private float speed3 = 0.2f;
	private float speed4 = 0.6f;
	
	public void Update (){
		float a = Time.deltaTime;
		
		offset1.x -= speed1*a;
		offset1.y -= speed2*a;
		
		offset2.x -= speed3*a;
		offset2.y -= speed4*a;
		
		// Each offset wraps from below -1 back to 0; offset1.x, at 0.1 per second, wraps about
		// every 10 seconds.
		if(offset1.x < -1f) offset1.x = 0f;
		if(offset1.y < -1f) offset1.y = 0f;
		if(offset2.x < -1f) offset2.x = 0f;
		if(offset2.y < -1f) offset2.y = 0f;
		
		// Accessing .material gives each renderer its own material instance, so the two lava
		// surfaces scroll independently.
		lava1.material.SetVector("_echoScrollUV", offset1);
		lava2.material.SetVector("_echoScrollUV", offset2);
	}
}
