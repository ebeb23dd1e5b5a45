using UnityEngine;

/// <summary>
/// Re-raises this bullet's trigger entries as a static event.
/// </summary>
public class BulletCollisions : MonoBehaviour {
	
	public delegate void TriggerHandler(Collider collider);
	public static event TriggerHandler onTriggerEnter;
	
	public void OnTriggerEnter(Collider collider) { if (onTriggerEnter != null) onTriggerEnter(collider); }
}
