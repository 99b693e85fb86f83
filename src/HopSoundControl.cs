/*
 * Adds no behaviour of its own: Start and Update are both empty.
 */
using UnityEngine;

public class HopSoundControl : MonoBehaviour {

    void Start() {}

    void Update() {}

}
