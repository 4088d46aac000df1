using UnityEngine;

public class rootController : MonoBehaviour
{
    playerController player;
    GameObject arena;
    gameController game;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player").GetComponent<playerController>();
        arena = GameObject.Find("Arena");
        game = arena.GetComponent<gameController>();
    }
    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == "Kill")
        {
            Destroy(gameObject);

        }
    }
    // Update is called once per frame
    void Update()
    {
        // Score grows by a tenth of the circle area per second, so scale 10 gives about 7.85
        // points per second.
        game.score += Mathf.PI * Mathf.Pow(transform.localScale.x / 2, 2) * Time.deltaTime * .1f;//cumpute area of circle
        // When the player dies every growth removes itself, so no more score accrues.
        if (player.dead)
        {
            Destroy(gameObject);
        }



    }
}
