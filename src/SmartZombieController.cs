/*
 * Drives a zombie that walks, runs at the player, then leaps to a slot beside the car. Update
 * switches on PresentState. Walk turns to run within 20 units. Run turns to jumpToCar within 12
 * units when a forward raycast hits a Player-tagged collider and the zombie is on its own side of
 * the player. jumpToCar moves the zombie toward its left or right slot. Starting health depends on
 * the saved gun index. Disabling the zombie adds its slot back to the shared ZombiestargetLeft or
 * ZombiestargetRight list.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmartZombieController : MonoBehaviour
{
    public float speed;
    public float moveSpeed;
    public GameObject zombiepositionLeft;
    public GameObject zombiepositionRight;
    Transform thistrans;

    Rigidbody rigidbody;
    public Animator ZombieAnim;
    Collider collider;
    public bool isRight;
    public bool isLeft;
    public bool middle;

    int zombiehealth;

    public Transform PlayerTransform;

    public GameObject bloodEffect;

    [SerializeField]
    GameObject health;

    [SerializeField]
    Image healthimage;

    public enum ZombieStates
    {
        walk, jumpToCar, Attack, dead, none,run
    }
    public ZombieStates PresentState;

    public GameObject DeadZombie;

    float distance;
    // Use this for initialization
    void Start ()
    {
        thistrans = transform;
        rigidbody = GetComponent<Rigidbody>();
        collider = GetComponent<Collider>();

        // Gun index 0 gives health 4, 1 gives 2 and 2 gives 1; any other saved value leaves
        // zombiehealth at 0.
        if (PlayerPrefs.GetInt("gunindex", 0) == 0)
        {
            zombiehealth = 4;

        }
        else if (PlayerPrefs.GetInt("gunindex", 0) == 1)
        {
            zombiehealth = 2;
        }
        else if (PlayerPrefs.GetInt("gunindex", 0) == 2)
        {
            zombiehealth = 1;
        }
    }
    void OnDisable()
    {
        // Left is checked first, so a zombie flagged both left and right only gives back the left
        // slot.
        if (isLeft)
        {
            ZombiestargetLeft.Avalabletargets.Add(zombiepositionLeft);
        }
        else if (isRight)
        {
            ZombiestargetRight.Avalabletargets.Add(zombiepositionRight);
        }

    }
    // Update is called once per frame
    void Update()
    {

        switch (PresentState)
        {

            case ZombieStates.walk:
                ZombieAnim.SetBool("Walk", true);
                transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
                distance = Vector3.Distance(thistrans.position, PlayerTransform.position);
                health.SetActive(false);
                // Example: at 19.5 units the state becomes run, and the run animation and faster
                // movement start on the next frame.
                if (distance < 20)
                {
                    PresentState = ZombieStates.run;
                }
                break;


            case ZombieStates.run:
                ZombieAnim.SetBool("Run", true);
                ZombieAnim.SetBool("Walk", false);
                // Running moves at five times moveSpeed per second.
                transform.Translate(Vector3.forward * moveSpeed * 5 * Time.deltaTime);
                distance = Vector3.Distance(thistrans.position, PlayerTransform.position);
                if (distance < 12)
                {
                    RaycastHit hit;

                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    // The ray reaches up to 100 units along the zombie's facing, so the player
                    // must also be straight ahead, not just within 12 units.
                    if (Physics.Raycast(transform.position, forward, out hit, 100))
                    {
                        Debug.DrawRay(transform.position, forward);
                        if (hit.collider.tag.Contains("Player"))
                        {
                            // A left zombie with a larger x than the player, or a right zombie
                            // with a smaller x, returns early and keeps running. The return also
                            // skips the health.SetActive call below for that frame.
                            if(isLeft)
                            {
                                if(thistrans.position.x>PlayerTransform.position.x)
                                {
                                    return;
                                }
                            }
                            if (isRight)
                            {
                                if (thistrans.position.x < PlayerTransform.position.x)
                                {
                                    return;
                                }
                            }
                            PresentState = ZombieStates.jumpToCar;
                            ZombieAnim.SetBool("Run", true);
                            ZombieAnim.SetBool("Walk", false);
                        }
                    }
                }
                health.SetActive(false);
                break;



            case ZombieStates.jumpToCar:


                ZombieAnim.SetBool("Run", false);
                ZombieAnim.SetBool("Walk", false);

                // Making the collider a trigger lets the zombie move through the car's colliders
                // on its way to the slot.
                collider.isTrigger = true;
                // Right is checked before left here, the reverse of OnDisable. MoveTowards never
                // overshoots, so the zombie stops exactly on the slot.
                if (isRight)
                {
                    thistrans.position = Vector3.MoveTowards(thistrans.position, zombiepositionRight.transform.position, Time.deltaTime * speed);
                }
                else if (isLeft)
                {
                    thistrans.position = Vector3.MoveTowards(thistrans.position, zombiepositionLeft.transform.position, Time.deltaTime * speed);
                }
                health.SetActive(false);
                break;

            case ZombieStates.Attack:
                // A kinematic body and zero speed hold the zombie in place. The health object is
                // shown only in this state.
                rigidbody.isKinematic = true;

                speed = 0;
                ZombieAnim.SetBool("Attack", true);
                ZombieAnim.SetBool("Walk", false);
                collider.isTrigger = true;

                health.SetActive(true);
                break;

            case ZombieStates.dead:

                // The dead state only sets the animator flag each frame; it neither hides the
                // health object nor moves the zombie.
                ZombieAnim.SetBool("death", true);


                break;

        }
    }
    /// <summary>
    /// Leaving every camera's view destroys the zombie. Destroying it also runs OnDisable, which
    /// adds its slot back.
    /// </summary>
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// Logs the name of a touching collider whose tag reads null; no state changes here.
    /// </summary>
    void OnTriggerEnter(Collider Hit)
    {

        if (Hit.tag==null)
        {
            Debug.Log("no tag obj is "+Hit.name);

        }
    }









}
