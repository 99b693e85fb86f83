/*
 * Sways the object along x from its start point with a cosine. When both face objects are set, it
 * shows the one that matches the direction of travel.
 */
using UnityEngine;

public class sinMove : MonoBehaviour {
    public GameObject faceRight,faceLeft;
    public float freq = 1f, amplit= 1f;

    private float elapsed;
    private Vector3 positionA, positionB;

    void Start() {
        positionA = transform.position;
        positionB = new Vector3(positionA.x+2, positionA.y, positionA.z);
    }
    void Update() {
        Vector3 pos = transform.position;
        elapsed += Time.deltaTime;
        float f = amplit * Mathf.Cos(2 * Mathf.PI * freq * elapsed);
        // The offset is 2(1-f), so with amplit 1 x runs from the start point to 4 units to its
        // right.
        Vector3 vec3 = positionA + (positionB - positionA) * (1-f);
        if(faceRight != null && faceLeft != null ) {
            // A new x to the left of the current one means the object is moving left, so faceLeft
            // is shown.
            if(pos.x>vec3.x) {
                faceLeft.SetActive(true);
                faceRight.SetActive(false);
            } else {
                faceRight.SetActive(true);
                faceLeft.SetActive(false);
            }

        }
        transform.position = vec3;        
    }
}
