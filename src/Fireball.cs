using UnityEngine;

/// <summary>
/// Pooled lava-world fireball; it is pooled like any World piece.
/// </summary>
public class Fireball : World
{
}
