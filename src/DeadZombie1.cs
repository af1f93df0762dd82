/*
 * Throws a dead body apart on start: it turns the body, pushes its root rigidbody forward and
 * pushes each child rigidbody along that child's own forward axis.
 */
using UnityEngine;

public class DeadZombie1 : MonoBehaviour
{
    public float Force;
    public Rigidbody rb;

	// Use this for initialization
	void Start ()
    {
        // Integer Random.Range leaves out the upper bound, so the yaw is 0 to 300 degrees in steps
        // of 60.
        transform.Rotate(0,Random.Range(0,6)*60,0);
        // The push is Force times a random whole number from 4 to 6.
        rb.AddForce(Vector3.forward * Force *Random.Range(4,7), ForceMode.Impulse);
        Transform[] allchildes = gameObject.GetComponentsInChildren<Transform>();

        foreach(Transform childpart in allchildes)
        {
            if (childpart.GetComponent<Rigidbody>())
            {
                childpart.GetComponent<Rigidbody>().AddForce(childpart.forward* Force , ForceMode.Impulse);
            }
        }
	}
}
