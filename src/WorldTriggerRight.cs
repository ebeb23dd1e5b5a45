/*
 * Wakes objects that enter this trigger: fence, MegaBot and fireball tags through their
 * EnemyBaseScript, swing vines through their vine helper.
 */
using tileLib;

using UnityEngine;

public class WorldTriggerRight : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        switch (other.tag)
        {
            case "Fence":
            case "MegaBot":
            case "Fireball":

                // Tagged objects without the script are skipped.
                if (other.GetComponent<EnemyBaseScript>() != null)
                {
                    other.GetComponent<EnemyBaseScript>().TriggerActivate();
                }
                break;
            case "SwingVine":
                other.GetComponent<Enemy_SwingVineHelper>().TriggerActivate();
                break;
        }


    }
}
