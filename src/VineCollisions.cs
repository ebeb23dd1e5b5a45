/*
 * Forwards Unity trigger callbacks to static events, passing the object that received them so one
 * subscriber can serve every vine part. With no subscribers, a callback does nothing.
 */
using UnityEngine;

public class VineCollisions : MonoBehaviour {
	
	public delegate void TriggerHandler(Collider collider, GameObject go);
	public static event TriggerHandler onTriggerEnter;
	public static event TriggerHandler onTriggerExit;
	public static event TriggerHandler onTriggerStay;
	
	public void OnTriggerEnter(Collider collider) { if (onTriggerEnter != null) onTriggerEnter(collider, this.gameObject); }
	public void OnTriggerExit(Collider collider) { if (onTriggerExit != null) onTriggerExit(collider, this.gameObject); }
	public void OnTriggerStay(Collider collider) { if (onTriggerStay != null) onTriggerStay(collider, this.gameObject); }
}
