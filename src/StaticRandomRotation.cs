/*
 * On Start, adds a random yaw of 0.1 to 359.9 degrees to the world rotation and, when rotateX is
 * set, subtracts 0.1 to 15 degrees from x.
 */
using UnityEngine;

public class StaticRandomRotation : MonoBehaviour {
	
	Vector3 staticRot = Vector3.zero;
	public bool rotateX = false;
	public bool rotateY = true;
	
	// Use this for initialization
	void Start () {
		
		staticRot = transform.eulerAngles;
		staticRot.y += Random.Range(0.1f,359.9f);
		if(rotateX) staticRot.x += Random.Range(-0.1f,-15f);
		
		transform.rotation = Quaternion.Euler(staticRot);
	}
	
}
