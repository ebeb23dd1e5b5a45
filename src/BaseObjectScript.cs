using UnityEngine;

/// <summary>
/// Base of every piece the level data places: its index in the level's lists, where it was placed,
/// its coin value and whether the player has already hit it.
/// </summary>
public class BaseObjectScript : MonoBehaviour {
	
	public int CollectableIndex;
	public Vector3 OriginalPosition;
	public int CoinValue = 1;
	public bool hit;
	
	/// <summary>
	/// Puts the piece back where the level placed it, unhit, shown or hidden.
	/// </summary>
	public virtual void Reset(bool show)
	{
		hit = false;
		transform.position = OriginalPosition;
		gameObject.SetActive(show);
	}
	
	/// <summary>
	/// Called when the level draws the piece as the camera nears it.
	/// </summary>
	public virtual void Activate()
	{
	}
	
	public virtual void Disappear()
	{
		gameObject.SetActive(false);
	}
	
	public virtual void FogOfDeathHit()
	{
		Disappear();
	}
}
