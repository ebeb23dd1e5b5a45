using UnityEngine;

/// <summary>
/// Pooled checkpoint (its "_Tech" renderer cached by GoEx.InitCheckpoint); it is pooled like any
/// World piece.
/// </summary>
public class Checkpoint : World
{
}
