using UnityEngine;

/// <summary>
/// Floats a power-up up and down about startPos. A zero startPos leaves the object where it is.
/// </summary>
public class FloatStuff : MonoBehaviour {
	
	public Vector3 startPos;
	
	const float floatHeight = 5f;
	const float floatSpeed = 2f;
	
	void Update()
	{
		if (startPos == Vector3.zero) return;
		transform.position = startPos + Vector3.up * (Mathf.Sin(Time.time * floatSpeed) * floatHeight);
	}
}
