/*
 * Moves the object with the movement axes, keeping it within 500–600 on X and Z, and turns it with
 * horizontal mouse motion. While Jump is held inside a "Mycelium" trigger, it spawns one
 * rootPrefab and widens it each frame. Touching a "Kill" trigger sets `dead`, which stops all
 * input handling. The animator flags are still written every frame.
 */
using UnityEngine;

public class playerController : MonoBehaviour
{
    public float moveSpeed = 1;
    public float turnSpeed = 1;
    public float shitSpeed = 1;
    public float angle;
    public bool canShit;
    public bool dead;
    public GameObject rootPrefab;
    public Animator animator;
    float mouseX;
    bool running;
    bool shitting;
    Vector3 moveVector;
    Vector3 futurePosition;
    GameObject newRoot;
    // Start is called before the first frame update
    void Start()
    {
        // Locking the cursor keeps the pointer inside the window while mouse X motion turns the
        // object.
        Cursor.lockState = CursorLockMode.Locked;
    }
    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == "Kill")
        {
            dead = true;
        }
        if (collider.gameObject.tag == "Mycelium")
        {
            canShit = true;
        }
    }
    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Mycelium")
        {
            canShit = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (!dead)
        {
            moveVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            // The look-ahead uses the raw axis vector, unscaled by speed or frame time, so it
            // tests about one unit ahead in local space.
            futurePosition = transform.position + transform.TransformDirection(moveVector);
            // Leaving the range on an axis snaps that axis to the centre (550) and cancels this
            // frame's movement.
            if(futurePosition.x < 500f || futurePosition.x > 600f)
            {
                transform.position = new Vector3(550f, transform.position.y, transform.position.z);
                moveVector *= 0f;
            }
            if(futurePosition.z < 500f || futurePosition.z > 600f)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 550f);
                moveVector *= 0f;
            }
            // Movement is blocked while `shitting`, so the object stands still while a root grows.
            if (moveVector.magnitude != 0 && !shitting)
            {
                transform.Translate(moveVector * moveSpeed * Time.deltaTime);
                running = true;
            }
            else
            {
                if (running)
                    running = false;

            }
            mouseX = Input.GetAxis("Mouse X");
            angle += mouseX * turnSpeed;
            transform.eulerAngles = new Vector3(0, angle, 0);
            // The first frame of Jump creates the root. Later frames grow it on X and Z. Releasing
            // Jump, or leaving the trigger, clears `shitting`, so the next press spawns a new
            // root.
            if (Input.GetAxis("Jump") > 0 && canShit)
            {
                if (!shitting)
                {
                    shitting = true;
                    Vector3 rootPosition = transform.position + (new Vector3(0f, -0.8f, 0f));
                    newRoot = Instantiate(rootPrefab, rootPosition, transform.rotation);
                }
                else
                {
                    // The null check covers a root already destroyed by rootController after a
                    // Kill trigger. Growth stops once X scale reaches 10.
                    if (newRoot != null && newRoot.transform.localScale.x < 10f)
                        newRoot.transform.localScale += (new Vector3(shitSpeed, 0f, shitSpeed)) * Time.deltaTime;

                }

            }
            else if (shitting)
                shitting = false;

        }

        animator.SetBool("running", running);
        animator.SetBool("shitting", shitting);
        animator.SetBool("dead", dead);
    }
}
