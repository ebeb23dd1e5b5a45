/*
 * Turns on the linked LightCones and gives it the transform of a Player-tagged collider that
 * enters.
 */
using UnityEngine;

public class LightConeTrigger : MonoBehaviour
{
    public LightCones lightCones;
    
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            lightCones.enabled = true;
            lightCones.currentPlayer = other.transform;
        }
    }
}
