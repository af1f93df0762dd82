using UnityEngine;

public class Petrol_Drum_Rotation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        // Rotates 2 degrees about y per frame, so the spin speed depends on frame rate. It stops
        // at game over.
        if (!Player_Health_Controller.isGameOver)
            transform.Rotate(0, 2, 0);
    }
}
