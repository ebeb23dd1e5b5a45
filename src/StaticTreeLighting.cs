/*
 * For about three seconds after Start, a coroutine keeps recolouring the renderer's _echoRGBA from
 * world z. It blends nearColor towards distColor by how far z lies between 10882 and 36880.
 */
using UnityEngine;
using System.Collections;

public class StaticTreeLighting : MonoBehaviour {
	
	public float percent;
	public Color difference;
	
	public float zPos;
	private float distPos = 36880.0f;	//NOTE: This is in global space, forward vector is Z-Axis.
	private float nearPos = 10882.0f;
	public float factor = 1.5f;
	public Color nearColor = new Color(1f, 0.82f, 0.63f);
	public Color distColor = new Color(0f, 1.41f, 1.30f);
	
	
	void Start () {
		
		StartCoroutine(SetLight());
		
	}
	
	IEnumerator SetLight()
	{
		Color _difference = distColor - nearColor;
		float _time = Time.time;
		
		do
		{
			// Waiting for the last frame's duration resumes roughly once per frame.
			yield return new WaitForSeconds(Time.deltaTime);
			
			zPos = transform.position.z - nearPos;
			// A z of 23881 gives 12999/25998 = 0.5, the halfway colour; a z below 10882 gives a
			// negative percent and goes past nearColor.
			percent = zPos / (distPos-nearPos);
							
			transform.renderer.material.SetColor("_echoRGBA", nearColor + _difference * percent);
		} 
		while(  (Time.time - _time) < 3.0f);
	}
	
}
