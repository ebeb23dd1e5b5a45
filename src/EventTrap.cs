using UnityEngine;

public class EventTrap : MonoBehaviour {
	
	void Start () {
		// The handler is added on Start and removed on OnDestroy.
		Collisions.onCollisionEnter += CollisionTrap;
	}
	
	void OnDestroy () {
		Collisions.onCollisionEnter -= CollisionTrap;
	}
	
	void CollisionTrap(Collision collision)
	{
	}
}
