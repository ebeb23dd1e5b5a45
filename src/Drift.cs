using UnityEngine;

/// <summary>
/// Pooled snow drift. MenuPlay sets shakeAmount (0 to 1) while the player shakes free.
/// </summary>
public class Drift : World
{
	public static float shakeAmount;
}
