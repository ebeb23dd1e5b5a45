/*
 * Trigger that toggles the level camera's rotation. When the player enters, the rotation flips
 * between RotationAngle and 0. The camera rotation coroutine then runs on the current player. Die
 * and Reset are overridden to do nothing.
 */
using UnityEngine;

public class IceRotatePlayer : EnemyBaseScript {
	
	public float RotationAngle = 30;
	
	public void OnTriggerEnter(Collider other)
	{
		if( other.tag == "Player" )
		{
			// Compares exactly against RotationAngle, so a second pass through a trigger with the
			// same angle rotates the camera back to 0.
			if(Globals.CurrentProfile.CurrentLevelPlaying.CameraRotation == RotationAngle)
			{
				Globals.CurrentProfile.CurrentLevelPlaying.CameraRotation = 0;
				Globals.CurrentProfile.CurrentPlayer.StartCoroutine(Globals.CurrentProfile.CurrentLevelPlaying.RotateTheCamera());
			}
			else
			{
				Globals.CurrentProfile.CurrentLevelPlaying.CameraRotation = RotationAngle;
				Globals.CurrentProfile.CurrentPlayer.StartCoroutine(Globals.CurrentProfile.CurrentLevelPlaying.RotateTheCamera());
			}
		}
	}
	
	public override void Die( bool _logDeath )
	{
	}
	
	public override void Reset( bool show )
	{
	}
	
}
