using UnityEngine;

/// <summary>
/// Pooled bullet; it is pooled like any World piece.
/// </summary>
public class Bullet : World
{
}
