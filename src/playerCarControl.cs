/*
 * Drives the player's car by setting its rigidbody velocity every physics step. Sideways speed is
 * moveHorizontal times steerAngle, forward speed is carSpeed times speedMultiplier, and both are
 * scaled by turnSpeed. The x position is clamped between limits[0] and limits[1], the height is
 * fixed, and the yaw leans with sideways velocity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playerCarControl : MonoBehaviour
{
    public float turnSpeed;
    public float carSpeed;
    public static float speedMultiplier = 1;
    private float topSpeedToReach;
    public float tilt;
    public float[] limits;
    public float steerAngle;
    public Transform thisTrans;
    public Vector3 thisPosition;
    Rigidbody rigidbody;
    public GameObject bloodEffect;

    [HideInInspector]
    public float moveHorizontal;

    void Awake()
    {
        // Tilt doubles once, before the first enable.
        tilt = tilt * 2;
    }

    void OnEnable()
    {
        rigidbody = GetComponent<Rigidbody>();
        thisTrans = transform;
        // The static multiplier is shared by every instance and goes back to 1 each time a car is
        // enabled.
        speedMultiplier = 1;
        // This is 1.25 times carSpeed; for example, 20 gives 25.
        topSpeedToReach = carSpeed + carSpeed / 4;
            
    }
    void FixedUpdate()
    {
        thisPosition = thisTrans.position;
        Vector3 movement = new Vector3(moveHorizontal * steerAngle, 0.0f, carSpeed * speedMultiplier);
        rigidbody.velocity = movement * turnSpeed;
        rigidbody.position = new Vector3(Mathf.Clamp(rigidbody.position.x, limits[0], limits[1]), -0.443f, rigidbody.position.z);
        rigidbody.rotation = Quaternion.Euler(0.0f, rigidbody.velocity.x * tilt, 0.0f);

    }
}
