using UnityEngine;

/// <summary>
/// Forwards physics callbacks to static events so gators can listen without a direct reference,
/// passing the GameObject that received them.
/// </summary>
public class GatorCollisions : MonoBehaviour {

    public delegate void CollisionHandler(Collision collision, GameObject go);
    public static event CollisionHandler onCollisionEnter;
    public delegate void TriggerHandler(Collider collider, GameObject go);
    public static event TriggerHandler onTriggerEnter;


    public void OnTriggerEnter(Collider collider)
    {
        // Null check avoids an exception when no gator is subscribed.
        if (onTriggerEnter != null)
            onTriggerEnter(collider, this.gameObject);
    }

    public void OnCollisionEnter(Collision collision) {
        
		if (onCollisionEnter != null)
			onCollisionEnter(collision, this.gameObject);
        
    }
}
