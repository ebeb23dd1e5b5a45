using UnityEngine;

/// <summary>
/// Pooled lava embers effect; it is pooled like any World piece.
/// </summary>
public class Embers : World
{
}
