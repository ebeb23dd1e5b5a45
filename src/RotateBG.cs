/*
 * Spins this object about its local Z axis at rotSpeed degrees per second.
 */
using UnityEngine;

public class RotateBG : MonoBehaviour 
{
	public float rotSpeed;
	
	void Update () 
	{
		transform.Rotate(Vector3.forward * Time.deltaTime * rotSpeed);
	}
}
