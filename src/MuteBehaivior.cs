/*
 * Clicking flips the mute flag on the AudioSource of each listed object, so a second click brings
 * the sound back.
 */
using System.Linq;
using UnityEngine;

public class MuteBehaivior : MonoBehaviour {
    public GameObject[] obj;

    void Start() {}

    void Update() {}

    private void OnMouseDown() {
        if(obj != null) {
            obj.ToList().ForEach(x => {
                x.GetComponent<AudioSource>().mute = !x.GetComponent<AudioSource>().mute;
            });
        }
    }
}
