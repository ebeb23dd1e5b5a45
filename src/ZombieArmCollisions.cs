/*
 * Forwards this arm's trigger entries to one static event, passing armNum.
 */
using UnityEngine;

public class ZombieArmCollisions : EnemyObject {

    public int armNum;

    public delegate void TriggerHandler(Collider collider, int armNum);
    public static event TriggerHandler onTriggerEnter;

    public void OnTriggerEnter(Collider collider)
    {
        // The event is null when nothing subscribed.
        if (onTriggerEnter != null)
            onTriggerEnter(collider, armNum);
    }
}
