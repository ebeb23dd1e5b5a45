/*
 * Spins about world Y at rotY degrees per second, independent of frame rate.
 */
using UnityEngine;

public class RotateEGhost : MonoBehaviour 
{
	public float rotY;
	
	void Update ()
	{
		transform.Rotate(Vector3.up * rotY * Time.deltaTime, Space.World);
	}
}
