/*
 * Plays this object's AudioSource when a collider tagged as any of the three bug colours enters.
 */
using UnityEngine;

public class Pickup : MonoBehaviour {

    void Start() {}

    void Update() {}

    void OnTriggerEnter2D(Collider2D other) {
        if(other.tag == "Bug_Green" || other.tag == "Bug_Yellow" || other.tag == "Bug_Red")
            this.GetComponent<AudioSource>().Play();
    }
}
