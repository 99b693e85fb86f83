/*
 * Moves the object down along its local down axis at moveSpeed. Some objects also get a cosine
 * sway to the right of their spawn x.
 */
using System;
using UnityEngine;

public class VerticalMovement : MonoBehaviour {
    public float moveSpeed = 2f;
    public bool notSin;

    private float freq = 1f, amplit= 1/4f, elapsed;
    private Vector3 positionA, positionB;
    private bool sinMove = false;
    private Vector3 ogpos ;

    void Start() {
        ogpos = transform.position;
        // The ceiling is 0, 4 or 8 only for rolls in (-0.9, 0], (3, 4] or exactly 8. So a roll of
        // 3.2 sways and 2.5 does not. Setting notSin turns the sway off.
        if(!notSin && Math.Ceiling(UnityEngine.Random.Range(-0.9f,8f))%4 == 0){
            freq = UnityEngine.Random.Range(0.5f,1f);
            amplit = UnityEngine.Random.Range(0.25f,1f);
            sinMove = true;
        }
    }
    void Update() {
        transform.position += transform.up * -1f * Time.deltaTime * moveSpeed;
        if(sinMove) {
            Vector3 pos = transform.position;
            positionA = new Vector3(ogpos.x,pos.y,pos.z);
            positionB = new Vector3(ogpos.x+2, pos.y, pos.z);
            elapsed += Time.deltaTime;
            float f = amplit * Mathf.Cos(2 * Mathf.PI * freq * elapsed);
            // x becomes spawn x plus 2(1-f); with amplit 0.25 it sways between 1.5 and 2.5 to the
            // right of spawn.
            transform.position = positionA + (positionB - positionA) * (1-f);
        }
    }
}
