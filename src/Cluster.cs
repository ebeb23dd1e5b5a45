using UnityEngine;

/// <summary>
/// Pooled ice boulder cluster (pieces cached by GoEx.InitCluster); it is pooled like any World piece.
/// </summary>
public class Cluster : World
{
}
