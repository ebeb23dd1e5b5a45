using UnityEngine;

public class EventTrap : MonoBehaviour {
	
	void Start () {
		// The handler is added on Start and is not removed in the shown code.
		Collisions.onCollisionEnter += CollisionTrap;
	}
	
	void CollisionTrap(Collision collision)
	{
	}
}
