/*
 * Slides the attached object steadily along world X every frame.
 */
using UnityEngine;

public class MoveTest : MonoBehaviour {
    void Start() {
    }

    void Update() {
        // Scaling by deltaTime makes this 100 units per second at any frame rate.
        transform.position += Vector3.right * Time.deltaTime * 100;
    }
}
