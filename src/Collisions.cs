using UnityEngine;

/// <summary>
/// Put on the player's avatar. Re-raises its trigger and collision callbacks as static events; the
/// trigger events pass the avatar that received them.
/// </summary>
public class Collisions : MonoBehaviour {
	
	public delegate void TriggerHandler(Collider collider, GameObject go);
	public delegate void CollisionHandler(Collision collision);
	public static event TriggerHandler onTriggerEnter;
	public static event TriggerHandler onTriggerExit;
	public static event CollisionHandler onCollisionEnter;
	public static event CollisionHandler onCollisionExit;
	
	public void OnTriggerEnter(Collider collider) { if (onTriggerEnter != null) onTriggerEnter(collider, this.gameObject); }
	public void OnTriggerExit(Collider collider) { if (onTriggerExit != null) onTriggerExit(collider, this.gameObject); }
	public void OnCollisionEnter(Collision collision) { if (onCollisionEnter != null) onCollisionEnter(collision); }
	public void OnCollisionExit(Collision collision) { if (onCollisionExit != null) onCollisionExit(collision); }
}
