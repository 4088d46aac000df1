/*
 * Spawns a copy of firePrefab at a random X/Z point inside the configured ranges (Y fixed at 0)
 * whenever the timer reaches `frequency`, and shows the `score` that rootController instances add
 * to each frame. Pressing R reloads the scene captured at start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class gameController : MonoBehaviour
{
    public float minSpawnX;
    public float maxSpawnX;
    public float minSpawnZ;
    public float maxSpawnZ;
    public float frequency;
    public GameObject firePrefab;
    public float score;
    public TextMeshProUGUI scoreText;
    float time;
    GameObject fire;
    Scene scene;
    // Start is called before the first frame update
    void Start()
    {
        scene = SceneManager.GetActiveScene(); 
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if(time >= frequency)
        {
            Vector3 newPosition = new Vector3(Random.Range(minSpawnX, maxSpawnX), 0f, Random.Range(minSpawnZ, maxSpawnZ));
            fire = Instantiate(firePrefab, newPosition, transform.rotation);
            time = 0f;
            // The interval shrinks by 5% after each spawn, so spawns speed up: 2 s becomes 1.9 s,
            // then 1.805 s.
            frequency *= .95f;
        }
        scoreText.text = score.ToString();
        if (Input.GetKeyDown("r"))
        {
            // Reloading by name restarts the scene, which resets the timer, interval and score.
            SceneManager.LoadScene(scene.name);
        }
    }
}
