using UnityEngine;

/// <summary>
/// Base of the scripts on an enemy's parts.
/// </summary>
public class EnemyObject : MonoBehaviour {
	
}
