using UnityEngine;

/// <summary>
/// Pooled enemy; it is pooled like any World piece. killCounted keeps one kill from counting twice.
/// </summary>
public class Enemy : World
{
	public enum EnemyState
	{
		TIME
	}

	public EnemyState eState;
	public bool killCounted;
}
