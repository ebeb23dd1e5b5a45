using UnityEngine;

/// <summary>
/// On the avatar; receives its animation events.
/// </summary>
public class AnimEvents : MonoBehaviour {
	
	/// <summary>
	/// Puts the avatar's gun away.
	/// </summary>
	public void Holster()
	{
		transform.Find("Gun").gameObject.SetActive(false);
	}
}
