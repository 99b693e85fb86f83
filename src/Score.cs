/*
 * Keeps the score, lives and collected count in static fields that other scripts update. It shows
 * them on two Text boards, grants extra lives and loads GameOver when lives run out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Score : MonoBehaviour {
    public Text scoreBoard, livesBoard;
    public static int score, lives, numberCollected;
    public int newLifeNumber = 20;

    /// <summary>
    /// Static values persist across scene loads, so they are reset here each time a Score object
    /// starts.
    /// </summary>
    void Start() {
        score = 0;
        numberCollected = 0;
        lives = 3;
    }
    void Update() {
        scoreBoard.GetComponentInChildren<Text>().text = "Score: "+score;
        livesBoard.GetComponentInChildren<Text>().text = "lives: " + lives;
        // Every newLifeNumber collections (20 by default) add one life and restart the count.
        if(numberCollected == newLifeNumber) {
            numberCollected = 0;
            lives++;
        }
        checkGameOver();
    }

    private void checkGameOver() {
        if(lives <= 0) {
            SceneManager.LoadScene("GameOver");
        }
    }

    /// <summary>
    /// Direct collisions score the same as the Bugs triggers: 25, 50 or 100 by colour.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col) {
            switch(col.gameObject.tag) {
                case "Bug_Green": {
                    Destroy(col.gameObject);
                    score += 25;
                    numberCollected +=1;
                    break;
                }
                case "Bug_Yellow": {
                    Destroy(col.gameObject);
                    score += 50;
                    numberCollected +=1;
                    break;
                }
                case "Bug_Red": {
                    Destroy(col.gameObject);
                    score += 100;
                    numberCollected +=1;
                    break;
                }
            }
    }
}
