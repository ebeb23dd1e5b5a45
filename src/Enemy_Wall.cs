/*
 * Declares an enemy type that adds nothing and keeps all EnemyBaseScript behaviour unchanged.
 */
using UnityEngine;

public class Enemy_Wall : EnemyBaseScript {

}
