using UnityEngine;

/// <summary>
/// Pooled bash effect.
/// </summary>
public class BashFX : World
{
	public bool exploding;
}
