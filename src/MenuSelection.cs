/*
 * Handles main menu buttons by tag. Play and scores load build indices 1 and 2, help and credits
 * load scenes by name, and close quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuSelection : MonoBehaviour {
    void Start() {}

    void Update() {}

    private void OnMouseDown() {
        if(this.tag == "Button_Play")
            SceneManager.LoadScene(1);
        else if(this.tag == "Button_How")
            SceneManager.LoadScene("Help");
        else if(this.tag == "Button_Score")
            SceneManager.LoadScene(2);
        else if(this.tag == "Button_Credit")
            SceneManager.LoadScene("Credit");
        else if(this.tag == "Button_Close")
            Application.Quit();
    }
}
