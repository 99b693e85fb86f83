/*
 * Swings the spawner between 20% and 70% of the top edge of the view. Every spawnMin to spawnMax
 * seconds it drops a random prefab from obj at its position.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

    public GameObject[] obj;
    public float spawnMin = 2f, spawnMax = 4f, freq = 2f, amplit= 1f;

    private float elapsed;
    private Vector3 positionA, positionB;

    void Start() {
        positionA = Camera.main.ViewportToWorldPoint(new Vector3(0.2f,1f,Camera.main.nearClipPlane));
        positionB = Camera.main.ViewportToWorldPoint(new Vector3(0.7f,1f,Camera.main.nearClipPlane));
        spawn();
    }
    void Update() {
        elapsed += Time.deltaTime;
        float f = amplit * Mathf.Cos(2 * Mathf.PI * freq * elapsed);
        // With amplit 1 and freq 2, f is 1 at the start, which gives positionA, and f is -1 at
        // 0.25 s, which gives positionB.
        transform.position = positionA + (positionB - positionA) * 0.5f * (1 - f); 
    }

    void spawn() {
        Instantiate(obj[Random.Range(0, obj.GetLength(0))], new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity);
        Invoke("spawn", Random.Range(spawnMin, spawnMax));
    }
}
