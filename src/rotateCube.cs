/*
 * Spins this object about its local up axis at 50 degrees per second.
 */
using UnityEngine;

public class rotateCube : MonoBehaviour {

	void Update () {
		transform.Rotate( Vector3.up * Time.deltaTime *50f);
	}
}
