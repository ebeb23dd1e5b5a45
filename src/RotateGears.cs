/*
 * Spins this object about world Z at a fixed -100 degrees per second.
 */
using UnityEngine;

public class RotateGears : MonoBehaviour 
{
	void Update () 
	{
		transform.Rotate(Vector3.forward * Time.deltaTime * -100, Space.World);
	}
}
