using UnityEngine;

/// <summary>
/// On the starburst shown when a crate holds a piece of junk: holds the junk at its centre.
/// </summary>
public class CrateJunk : MonoBehaviour {
	
	public void SetCrateJunk(GameObject _junk)
	{
		_junk.transform.parent = transform;
		_junk.transform.localPosition = Vector3.zero;
	}
}
