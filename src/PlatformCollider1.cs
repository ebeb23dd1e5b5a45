/*
 * Makes any collider tagged Ground a trigger while it overlaps this trigger, and solid again when
 * it leaves.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class PlatformCollider1 : MonoBehaviour {

	void OnTriggerEnter (Collider _collider) {
		switch (_collider.tag) {
			case "Ground":
			_collider.isTrigger = true;
			break;
		}
	}

	void OnTriggerExit (Collider _collider) {
		switch (_collider.tag) {
			case "Ground":
			_collider.isTrigger = false;
			break;
		}
	}
	
}
