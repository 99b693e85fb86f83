/*
 * Pins the object each frame at one eighth of the screen width, or 6.5 eighths when right is set,
 * and one fourteenth of the height; e.g. an 800x700 screen gives x 100 or 650 and y 50.
 */
using UnityEngine.UI;
using UnityEngine;

public class TextPlacement : MonoBehaviour {
    public bool right;
    void Start() {
        Vector3 pos = transform.position;
        pos.x = Screen.width / 8f;
        if(right) pos.x *= 6.5f;
        pos.y = Screen.height / 14f;
        transform.position = pos;
    }

    void Update() {
        Vector3 pos = transform.position;
        pos.x = Screen.width / 8f;
        if(right) pos.x *= 6.5f;
        pos.y = Screen.height / 14f;
        transform.position = pos;
    }
}
