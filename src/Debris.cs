using UnityEngine;

/// <summary>
/// Pooled debris of a smashed piece.
/// </summary>
public class Debris : World
{
	public bool exploding;
}
