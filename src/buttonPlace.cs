/*
 * Keeps the object at 90% across and 90% up the camera view each frame, at its current viewport
 * depth.
 */
using UnityEngine;

public class buttonPlace : MonoBehaviour {
    void Start() {
        place();
    }

    void Update() {
        place();
    }

    private void place() {
        Vector3 vec = Camera.main.WorldToViewportPoint(transform.position);
        vec.x = 0.9f;
        vec.y = 0.9f;
        transform.position = Camera.main.ViewportToWorldPoint(vec);
    }
}
