/*
 * Spins about local Z by 25 degrees per unit of Main.deltaTime, not Time.deltaTime.
 */
using UnityEngine;

public class RotateStarburst : MonoBehaviour 
{
	float rotY = 25f;
	
	void Update () 
	{
		transform.Rotate(Vector3.forward * rotY * Main.deltaTime, Space.Self);
	}
}
