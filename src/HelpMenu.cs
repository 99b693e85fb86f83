/*
 * Clicking an object tagged Button_Back loads the Main scene; other tags do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HelpMenu : MonoBehaviour {
    void Start () {
    }

    void Update () {}

    private void OnMouseDown() {
        if(this.tag == "Button_Back")
            SceneManager.LoadScene("Main");
    }
}
