using UnityEngine;

/// <summary>
/// Pooled ice-world avalanche; it is pooled like any World piece.
/// </summary>
public class Avalanche : World
{
}
