/*
 * One second after start, plays this object's Animation component, but only when the current
 * profile has EmanFound set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using PmTileSystem;

public class EmanStartup : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine(EmanIdle());
	}
	
	IEnumerator EmanIdle () {
		yield return new WaitForSeconds(1.0f);
		if(Globals.CurrentProfile.EmanFound) {
			transform.GetComponent<Animation>().Play();
		}
	}

	

}
