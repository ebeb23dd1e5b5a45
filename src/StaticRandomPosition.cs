/*
 * On Start, shifts the object by a random whole x offset from -1000 to 999 and marks it and its
 * direct children static.
 */
using UnityEngine;

public class StaticRandomPosition : MonoBehaviour {
	
	Vector3 staticPos = Vector3.zero;
	
	void Start () {
		
		staticPos = transform.position;
		staticPos.x += Random.Range(-1000,1000);
		transform.position = staticPos;
		
		gameObject.isStatic = true;
		foreach(Transform child in transform)
		{
			child.gameObject.isStatic = true;
		}
	}
}
