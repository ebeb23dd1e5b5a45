using UnityEngine;

/// <summary>
/// Pooled backdrop piece laid along the level; it is pooled like any World piece.
/// </summary>
public class Background : World
{
}
