/*
 * Spins about world Y at rotY degrees per second, defaulting to 75.
 */
using UnityEngine;

public class RotateStuff : MonoBehaviour 
{
	
	public float rotY = 75f;
	
	void Update () 
	{
		transform.Rotate(Vector3.up * rotY * Time.deltaTime, Space.World);
	}
}
