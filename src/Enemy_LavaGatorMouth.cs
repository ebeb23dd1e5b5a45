using UnityEngine;

/// <summary>
/// The bite trigger in a lava gator's jaw; gatorParent is the gator it belongs to.
/// </summary>
public class Enemy_LavaGatorMouth : EnemyBaseScript {
	
	public GameObject gatorParent;
}
