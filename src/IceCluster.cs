/*
 * Holds references to three cluster objects, a ruby and a clone slot; its trigger handler does
 * nothing.
 */
using UnityEngine;

public class IceCluster : MonoBehaviour {
	
	public GameObject cluster2;
	public GameObject cluster3;
	public GameObject cluster4;
	public GameObject ruby;
	
	private GameObject clone;
	
	
	void OnTriggerEnter(Collider other) {
		
	}		
}
