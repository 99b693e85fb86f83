/*
 * Destroys the platform once it sits below the screen's bottom edge.
 */
using UnityEngine;

public class Platform : MonoBehaviour {

    void Start() {}

    void Update() {
        Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
        if(pos.y < -1) Destroy(gameObject);
    }
}
