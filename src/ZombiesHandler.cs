/*
 * Drives one zombie each frame: it idles, runs toward the truck when close enough and a seat is
 * free, and otherwise turns toward the player car. NearZombie scans a small sphere and, on finding
 * a collider tagged "Zombie", seats this zombie in the lowest-numbered free slot of the truck,
 * parenting it there and locking most of its rigidbody motion. Slot occupancy lives on the truck's
 * TruckPositionInfo and is shared by every zombie. Each zombie's own ZombiePosition string marks
 * it as seated. All instances also write the shared static count of zombies on the truck.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZombiesHandler : MonoBehaviour
{

    /// <summary>
    /// Its TruckPositionInfo holds the ten slot flags, and its "ZomibesPosition" child holds the
    /// seat transforms named "0" to "9".
    /// </summary>
    public GameObject ZombieTruck; 
    /// <summary>
    /// Target that the zombie turns toward at the end of every frame.
    /// </summary>
    public GameObject PlayerCar; 

    /// <summary>
    /// Static, so one value is shared by all zombies, and every instance rewrites it each frame.
    /// </summary>
    public static int ZombiesOnTruck;
    
    // Use this for initialization
    void Start()
    {
        // The idle clip stays until Update plays Run_1 or NearZombie plays an attack clip.
        GetComponent<Animation>().Play("idle_1");
    }

    /// <summary>
    /// Units per second before the doubling in Update. The default 15 gives 30 units per second,
    /// about 0.5 units a frame at 60 frames per second.
    /// </summary>
    public int moveSpeed = 15;

    // Update is called once per frame
    void Update()
    {
        // The seating check runs first, so a zombie seated here is already parented when the
        // checks below read transform.parent.
        NearZombie(transform.position,2);
        // Straight-line world distance, including any height difference.
        float Distance = Vector3.Distance(transform.position, ZombieTruck.transform.position);
        // Beyond 70 units the zombie neither runs nor faces the truck; it only turns to the player
        // car below.
        if (Distance < 70)
        {
            transform.LookAt(ZombieTruck.transform);
            // True while at least one of the ten slots is free. With all ten taken, a nearby
            // zombie stops moving and only keeps turning toward the car.
            if (ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition1Free || ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition2Free || ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition3Free || ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition4Free || ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition5Free || ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition6Free || ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition7Free || ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition8Free || ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition9Free || ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition10Free)
            {
                
                // A null parent means the zombie is not yet seated on the truck.
                if(transform.parent == null)
                {
                    GetComponent<Animation>().Play("Run_1");

                    // Moves along the forward axis just set by the LookAt toward the truck, so the
                    // step heads straight at it.
                    transform.Translate(Vector3.forward * moveSpeed * 2 * Time.deltaTime);
                }
                else
                {
                    // A seated zombie faces the car instead of the truck.
                    transform.LookAt(PlayerCar.transform);
                }
                                   
            }
        }
        // Both branches turn to the player car, so every frame ends with the zombie facing it. The
        // run step above has already used the rotation that faces the truck.
        if(transform.parent == null)
        {
            transform.LookAt(PlayerCar.transform);            
        }else
        {
            transform.LookAt(PlayerCar.transform);
        }

        // Takes the truck's child count minus a fixed 4; for example, 7 children gives 3. Seated
        // zombies add to this count because seating parents them to the truck.
        ZombiesOnTruck = ZombieTruck.transform.childCount - 4;
        // Logs once per zombie per frame.
        Debug.Log("total childern is "+ZombiesOnTruck);
    }
    
    /// <summary>
    /// Seats this zombie on the truck when any collider tagged "Zombie" lies within radius of
    /// center. Update passes its own position and a radius of 2.
    /// </summary>
    void NearZombie(Vector3 center, float radius)
    {
        
        // Returns every collider that overlaps the sphere, whatever its tag; the loop below
        // filters by tag.
        Collider[] hitColliders = Physics.OverlapSphere(center, radius);
        int i = 0;
        while (i < hitColliders.Length)
        {
            // Each matching hit runs the slot checks. Once this zombie holds a slot its
            // ZombiePosition is no longer empty, so later hits in this call or in later calls
            // change nothing.
            if (hitColliders[i].tag == "Zombie")
            {
                
                // Slots are tried in order from 1 to 10, the first free one wins, and only a
                // zombie with an empty ZombiePosition can take it. Example: with slots 1 and 2
                // taken, slot 3 is chosen, giving seat child "2", tag "pos3" and clip Attack_3.
                if (ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition1Free && gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition == string.Empty)
                {
                    // Parenting makes the zombie ride along with the truck and raises the truck's
                    // child count used for ZombiesOnTruck.
                    transform.parent = ZombieTruck.transform;
                    // Slot n snaps to the seat child named n minus 1.
                    transform.position = ZombieTruck.transform.FindChild("ZomibesPosition").FindChild("0").position;
                    // Marking the slot taken stops other zombies from picking it.
                    ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition1Free = false;
                    // A non-empty value blocks any further seating of this zombie.
                    gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition = "pos1";
                    gameObject.GetComponent<Rigidbody>().freezeRotation = true;
                    // Physics may still move the zombie along X and rotate it about Y; every other
                    // axis is locked.
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
                    // The attack clip depends on the slot: slots 1, 4 and 10 play Attack_1, slots
                    // 2, 8 and 9 play Attack_2, and slots 3, 5, 6 and 7 play Attack_3.
                    GetComponent<Animation>().Play("Attack_1");                    
                    
                }
                else if (ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition2Free && gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition == string.Empty)
                {
                    // Slots 2 to 10 repeat the same steps, differing only in the flag, seat child,
                    // tag string and clip.
                    transform.parent = ZombieTruck.transform;
                    transform.position = ZombieTruck.transform.FindChild("ZomibesPosition").FindChild("1").position;
                    ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition2Free = false;
                    gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition = "pos2";
                    gameObject.GetComponent<Rigidbody>().freezeRotation = true;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
                    GetComponent<Animation>().Play("Attack_2");
                }
                else if (ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition3Free && gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition == string.Empty)
                {
                    transform.parent = ZombieTruck.transform;
                    transform.position = ZombieTruck.transform.FindChild("ZomibesPosition").FindChild("2").position;
                    ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition3Free = false;
                    gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition = "pos3";
                    gameObject.GetComponent<Rigidbody>().freezeRotation = true;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
                    GetComponent<Animation>().Play("Attack_3");
                }
                else if (ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition4Free && gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition == string.Empty)
                {
                    transform.parent = ZombieTruck.transform;
                    transform.position = ZombieTruck.transform.FindChild("ZomibesPosition").FindChild("3").position;
                    ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition4Free = false;
                    gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition = "pos4";
                    gameObject.GetComponent<Rigidbody>().freezeRotation = true;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
                    GetComponent<Animation>().Play("Attack_1");
                }
                else if (ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition5Free && gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition == string.Empty)
                {
                    transform.parent = ZombieTruck.transform;
                    transform.position = ZombieTruck.transform.FindChild("ZomibesPosition").FindChild("4").position;
                    ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition5Free = false;
                    gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition = "pos5";
                    gameObject.GetComponent<Rigidbody>().freezeRotation = true;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
                    GetComponent<Animation>().Play("Attack_3");
                }
                else if (ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition6Free && gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition == string.Empty)
                {
                    transform.parent = ZombieTruck.transform;
                    transform.position = ZombieTruck.transform.FindChild("ZomibesPosition").FindChild("5").position;
                    ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition6Free = false;
                    gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition = "pos6";
                    gameObject.GetComponent<Rigidbody>().freezeRotation = true;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
                    GetComponent<Animation>().Play("Attack_3");
                }
                else if (ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition7Free && gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition == string.Empty)
                {
                    transform.parent = ZombieTruck.transform;
                    transform.position = ZombieTruck.transform.FindChild("ZomibesPosition").FindChild("6").position;
                    ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition7Free = false;
                    gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition = "pos7";
                    gameObject.GetComponent<Rigidbody>().freezeRotation = true;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
                    GetComponent<Animation>().Play("Attack_3");
                }
                else if (ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition8Free && gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition == string.Empty)
                {
                    transform.parent = ZombieTruck.transform;
                    transform.position = ZombieTruck.transform.FindChild("ZomibesPosition").FindChild("7").position;
                    ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition8Free = false;
                    gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition = "pos8";
                    gameObject.GetComponent<Rigidbody>().freezeRotation = true;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
                    GetComponent<Animation>().Play("Attack_2");
                }
                else if (ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition9Free && gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition == string.Empty)
                {
                    transform.parent = ZombieTruck.transform;
                    transform.position = ZombieTruck.transform.FindChild("ZomibesPosition").FindChild("8").position;
                    ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition9Free = false;
                    gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition = "pos9";
                    gameObject.GetComponent<Rigidbody>().freezeRotation = true;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
                    GetComponent<Animation>().Play("Attack_2");
                }
                else if (ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition10Free && gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition == string.Empty)
                {
                    // This is the last slot. If all ten flags are false, no branch runs and the
                    // zombie stays unparented.
                    transform.parent = ZombieTruck.transform;
                    transform.position = ZombieTruck.transform.FindChild("ZomibesPosition").FindChild("9").position;
                    ZombieTruck.GetComponent<TruckPositionInfo>().IsPosition10Free = false;
                    gameObject.GetComponent<ZombiePositionInfo>().ZombiePosition = "pos10";
                    gameObject.GetComponent<Rigidbody>().freezeRotation = true;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
                    GetComponent<Animation>().Play("Attack_1");
                }
            }
            // Moves to the next hit whatever the outcome; the loop does not stop after seating.
            i++;
        }
    }
}
