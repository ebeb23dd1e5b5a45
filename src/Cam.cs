using UnityEngine;

/// <summary>
/// Pooled camera piece.
/// </summary>
public class Cam : World
{
	public float lerpTimer;
}
