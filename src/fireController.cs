using UnityEngine;

public class fireController : MonoBehaviour
{
    float time;
    // Start is called before the first frame update
    void Start()
    {
        transform.position -= new Vector3(0f, 20f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        // Rises for the first 20 seconds and sinks for the next 20 at one unit per second,
        // returning to its start height before it is destroyed.
        if(time < 20f)
            transform.position += new Vector3(0f, Time.deltaTime, 0f);
        else if(time < 40f)
            transform.position -= new Vector3(0f, Time.deltaTime, 0f);
        else
            Destroy(gameObject);
        time += Time.deltaTime;
    }
}
