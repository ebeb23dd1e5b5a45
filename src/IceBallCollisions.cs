/*
 * Physics for a rolling ice ball. It spins visually every frame. In FixedUpdate it reflects its
 * vertical velocity on ground contact and caps its fall and horizontal speeds. It also reports
 * player contact through a static event.
 */
using UnityEngine;

public class IceBallCollisions : MonoBehaviour 
{
	public float bounceTimer = 0.5f;
	public float bounceTime;
	
	Vector3 mVel;
	
	public bool bounce;
	
	public delegate void TriggerHandler(Collider collider);
    /// <summary>
    /// Static, so every subscriber hears about a player hit from any ice ball instance.
    /// </summary>
    public static event TriggerHandler onTriggerEnter;

    public void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Player" && onTriggerEnter != null)
            onTriggerEnter(collider);
		
		if (collider.tag == "Ground" )
		{
			// Only flags the contact; FixedUpdate does the actual reflection on its next physics
			// step.
			bounce = true;
		}
	}
	
	
	public float rotateSpeed = 300f;
	
	void Update () 
	{
		transform.Rotate(0, 0, -rotateSpeed * Time.deltaTime);
	}
	
	void FixedUpdate()
	{
		if(iceBallLarge)
		{
			mVel = rigidbody.velocity;
			mVel.x = 600;
			
			// A ground contact within bounceTimer seconds of the last bounce is dropped, because
			// the else branch clears the flag. With 0.5, a second touch 0.3 s later does not
			// bounce.
			if (bounce && Time.time - bounceTime >= bounceTimer)
			{
				// Gives each bounce of the large ball a new spin between 150 and 450 degrees per
				// second.
				rotateSpeed = 300 * Random.Range(0.5f,1.5f);
				bounceTime = Time.time;
				mVel.y = -mVel.y;
			}
			else 
			{
				bounce = false;
			}
			
			// Caps the large ball's downward speed at 700.
			if(mVel.y < -700)
				mVel.y = -700;
			
			if(mVel.x > 600 * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor)
				mVel.x = 600 * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor;
			
			rigidbody.velocity = mVel;	
		}
		if(iceBallSmall)
		{
			mVel = rigidbody.velocity;
			mVel.x = 600;
			
			if (bounce && Time.time - bounceTime >= bounceTimer)
			{
				// The small ball's spin varies only slightly, between 285 and 315 degrees per
				// second.
				rotateSpeed = 300 * Random.Range(0.95f,1.05f);
				
				bounceTime = Time.time;
				mVel.y = -mVel.y;
			}
			else 
			{
				bounce = false;
			}
			
			// The small ball falls more gently, capped at 400 downward.
			if(mVel.y < -400)
				mVel.y = -400;
						
			if(mVel.x > 600 * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor)
				mVel.x = 600 * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor;
			
			rigidbody.velocity = mVel;	
		}
    }

	
	public bool iceBallLarge;
	public bool iceBallSmall;
	
}
