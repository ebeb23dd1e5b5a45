using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Holds two quality flags; it has no behaviour of its own.
/// </summary>
public class ParticleCheck : MonoBehaviour {
	
	public bool hiDef, loDef;

	// Use this for initialization
	void Start () {
	}
}
