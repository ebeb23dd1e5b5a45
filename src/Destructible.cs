using UnityEngine;

/// <summary>
/// Pooled breakable piece (crate, tombstone); it is pooled like any World piece.
/// </summary>
public class Destructible : World
{
}
