/*
 * Spins about world Z at rotZ degrees per second, defaulting to 75.
 */
using UnityEngine;

public class RotateZ : MonoBehaviour 
{
	public float rotZ = 75f;
	
	void Update () 
	{
		transform.Rotate(Vector3.forward * rotZ * Time.deltaTime, Space.World);
	}
}
