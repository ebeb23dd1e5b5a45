using UnityEngine;

/// <summary>
/// On each collider of a swing vine: leads the world triggers and the player from that part to the
/// vine itself (vineParent, whose Enemy_SwingVine is swingVine).
/// </summary>
public class Enemy_SwingVineHelper : MonoBehaviour {
	
	public GameObject vineParent;
	
	public Enemy_SwingVine swingVine
	{
		get { return vineParent.GetComponent<Enemy_SwingVine>(); }
	}
	
	public void TriggerActivate()
	{
		swingVine.TriggerActivate();
	}
}
