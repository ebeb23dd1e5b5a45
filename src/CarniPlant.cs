using UnityEngine;

/// <summary>
/// Pooled jungle plant enemy; GoEx.InitPlant caches its vine and trip colliders and hides it.
/// </summary>
public class CarniPlant : Enemy
{
}
