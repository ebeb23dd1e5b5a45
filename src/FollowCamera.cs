using UnityEngine;

/// <summary>
/// Copies only x and y from cam each frame; z keeps this object's own value, so depth offset is
/// preserved.
/// </summary>
public class FollowCamera : MonoBehaviour {

	private Vector3 pos;
	public Transform cam;

	// Update is called once per frame
	void Update () {
		pos = transform.position;
		pos.x = cam.position.x;
        pos.y = cam.position.y;

		transform.position = pos;

	}
}
