/*
 * Scores falling bugs by their tag. A bug that touches the player adds points and is removed. A
 * bug that drops below the screen subtracts twice its value and is removed. Totals go into the
 * static Score fields.
 */
using UnityEngine;

public class Bugs : MonoBehaviour {

    void Start() {}

    void Update() {
        checkBugLocation();
    }

    /// <summary>
    /// Only the player counts here; a player touch on a bug with any other tag still destroys it
    /// but scores nothing.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {
        if(other.tag == "Player") {
            if(this.gameObject.tag == "Bug_Green") {
                Score.score += 25;
                Score.numberCollected += 1;
            } else if(this.gameObject.tag == "Bug_Yellow") {
                Score.score += 50;
                Score.numberCollected += 1;
            } else if(this.gameObject.tag == "Bug_Red") {
                Score.score += 100;
                Score.numberCollected += 1;
            }
            Destroy(this.gameObject);
        }
    }

    void checkBugLocation() {
        Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
        // A screen y below -1 means the bug has passed the bottom edge; e.g. a missed red bug
        // costs 200 where catching it gives 100.
        if(pos.y < -1) {
            switch(this.gameObject.tag) {
                case "Bug_Green":
                    Score.score -= 50;
                    break;
                case "Bug_Yellow":
                    Score.score -= 100;
                    break;
                case "Bug_Red":
                    Score.score -= 200;
                    break;
            }
            Destroy(this.gameObject);
        }
    }

}
