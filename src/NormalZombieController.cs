/*
 * Walks a zombie straight ahead until it dies. While PresentState is walk, Update moves it
 * forward. A click sets it to dead, which plays the death animation once and then sets the state
 * to none. Touching a trigger whose name contains carTrigger spawns a short-lived dead body and
 * destroys this zombie.
 */
using UnityEngine;

public class NormalZombieController : MonoBehaviour
{
    public float moveSpeed;
    Transform thistrans;

    Rigidbody rigidbody;
    public Animator ZombieAnim;
    Collider collider;
    public bool isRight;
    public bool isLeft;
    public bool middle;

    public GameObject playerobject;
    public GameObject DeadZombie;

    public enum ZombieStates
    {
        walk, dead, none
    }
    public ZombieStates PresentState;

    Transform thisTransform;

    // Use this for initialization
    void Start ()
    {
        thistrans = transform;
        rigidbody = GetComponent<Rigidbody>();
        collider = GetComponent<Collider>();
        ZombieAnim.SetBool("Walk", true);
        thisTransform = transform;
    }
    // Update is called once per frame
    void Update()
    {

        switch (PresentState)
        {
            case ZombieStates.walk:
                thisTransform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
                break;
            case ZombieStates.dead:

                ZombieAnim.SetBool("death", true);
                // Moving to none stops the death flag from being set again every frame.
                PresentState = ZombieStates.none;
                break;
        }
    }

    void OnTriggerEnter(Collider Hit)
    {
         if (Hit.name.Contains("carTrigger"))
        {
            PresentState = ZombieStates.dead;
            // The body is placed at the car trigger's position and rotation, not at the zombie's.
            GameObject DeadThis=Instantiate(DeadZombie, Hit.transform.position, Hit.transform.rotation);
            // The spawned body is removed 1.1 seconds later.
            Destroy(DeadThis, 1.1f);
            Destroy(gameObject);
        }
    }
    void OnMouseDown()
    {
        print("dumb zombie is destroyed");
        PresentState = ZombieStates.dead;
    }
}
