using UnityEngine;

/// <summary>
/// On the play camera: shakes it by magnitude units each frame while magnitude is above 0.
/// </summary>
public class CameraBehavior : MonoBehaviour {
	
	public static float magnitude;
	
	Vector3 shake;
	
	void LateUpdate()
	{
		transform.position -= shake;
		shake = new Vector3(Random.Range(-magnitude, magnitude), Random.Range(-magnitude, magnitude), 0);
		transform.position += shake;
	}
}
