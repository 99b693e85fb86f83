/*
 * Drives the bouncing player. It keeps the body inside the camera view and bounces it off Floor
 * triggers. Touching the bottom edge costs a life and respawns the player above the lowest floor.
 */
using System.Linq;
using UnityEngine;

public class Hop : MonoBehaviour {
    public float jumpPower;

    void Start() {}

    void Update() {
        Vector3 vec = Camera.main.WorldToViewportPoint(transform.position);
        vec.x = Mathf.Clamp01(vec.x);
        vec.y = Mathf.Clamp01(vec.y);
        transform.position = Camera.main.ViewportToWorldPoint(vec);

        // Clamping leaves y at exactly 0 or 1 on an edge. At 0 the lowest Floor object is chosen,
        // and Aggregate throws if there is none. The player is placed 0.25 above it at rest.
        if(vec.y == 0) {
            GetComponent<AudioSource>().Play();
            Vector3 v = GameObject.FindGameObjectsWithTag("Floor").ToList().Aggregate((curMin, x) => (curMin == null || x.transform.position.y < curMin.transform.position.y) ? x : curMin).transform.position;
            v.y+=0.25f;
            transform.position = v;
            Score.lives--;
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        } else if(vec.y == 1) {
            Vector2 v = GetComponent<Rigidbody2D>().velocity;
            v.y = 0f;
            GetComponent<Rigidbody2D>().velocity = v;
        }      
    }
    void OnTriggerEnter2D(Collider2D obj) {
        var tag = obj.gameObject.tag;

        switch(tag){
            case "Floor": {
                // The bounce fires only when the body is not rising, so a second floor cannot
                // boost a jump already going up; e.g. a fall at -3 becomes jumpPower upward.
                if(GetComponent<Rigidbody2D>().velocity.y <= 0){
                    Vector2 v = GetComponent<Rigidbody2D>().velocity;
                    v.y = jumpPower;
                    GetComponent<Rigidbody2D>().velocity = v;
                    GetComponentsInChildren<AudioSource>().ToList().FindAll(x => x.name == "HopSound").ForEach(x => x.Play());
                }
                break;
            }
        }
    }
    void OnTriggerStay2D(Collider2D obj) {
        var tag = obj.gameObject.tag;

        switch(tag){
            case "Floor": {
                // Stay repeats the bounce, so a player that overlaps a floor while rising still
                // bounces once it starts falling.
                if(GetComponent<Rigidbody2D>().velocity.y <= 0){
                    Vector2 v = GetComponent<Rigidbody2D>().velocity;
                    v.y = jumpPower;
                    GetComponent<Rigidbody2D>().velocity = v;
                    GetComponentsInChildren<AudioSource>().ToList().FindAll(x => x.name == "HopSound").ForEach(x => x.Play());
                }
                break;
            }
        }
    }

}
