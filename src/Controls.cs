/*
 * Moves the player sideways with two key pairs, and the pause key toggles a pause by setting
 * Time.timeScale to 0; while paused, movement input and sprite flips also stop.
 */
using UnityEngine;

public class Controls : MonoBehaviour {
    public KeyCode leftPrimary, rightPrimary, leftSecondary, rightSecondary, pauseKey;
    public float moveSpeed;
    public bool canPause, pause;
    public GameObject faceRight, faceLeft;

    void Start() {}

    void Update() {
        movement();
        // GetKeyDown fires once per press, so holding the pause key toggles only once.
        if (Input.GetKeyDown(pauseKey)){
            checkPause();
        }
    }
    void checkPause() {
        // When canPause is false the key is ignored and the time scale stays as it is.
        if(canPause){
            if(pause){
                Time.timeScale = 1;
            } else {
                Time.timeScale = 0;
            }
            pause = !pause;
        }       
    }
    void movement(){
        if(!pause) {
            // Left is checked first, so holding both directions moves left. The facing child
            // objects are swapped only when the wrong one is active.
            if (Input.GetKey(leftPrimary) ||Input.GetKey(leftSecondary)) {
                if(!faceLeft.activeSelf){
                    faceLeft.SetActive(true);
                    faceRight.SetActive(false);
                }
                transform.Translate(Vector2.left * moveSpeed * Time.deltaTime);
            }
            else if (Input.GetKey(rightPrimary) || Input.GetKey(rightSecondary)) {
                if(!faceRight.activeSelf) {
                    faceRight.SetActive(true);
                    faceLeft.SetActive(false);
                }
                transform.Translate(Vector2.right * moveSpeed * Time.deltaTime);
            }
        }
    }


}
