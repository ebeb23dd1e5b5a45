using UnityEngine;

/// <summary>
/// Re-raises this enemy head's trigger entries as a static event, passing the GameObject that
/// received them.
/// </summary>
public class EnemyHeadCollisions : MonoBehaviour {
	
	public delegate void TriggerHandler(Collider collider, GameObject go);
	public static event TriggerHandler onTriggerEnter;
	
	public void OnTriggerEnter(Collider collider) { if (onTriggerEnter != null) onTriggerEnter(collider, this.gameObject); }
}
