/*
 * Every three seconds, unless the game is over, spawns one randomly chosen right-side hurdle and
 * one left-side hurdle ahead of the player car. Each spawned hurdle is destroyed fifteen seconds
 * later.
 */
using UnityEngine;

public class HeavyHurdlesInstantiation : MonoBehaviour
{
    public GameObject[] right_Hurdles;
    public GameObject[] left_Hurdles;
    public GameObject PlayerCar;
	// Use this for initialization
	void Start ()
    {
        // Starts at once with no delay, then repeats every 3 seconds for as long as this component
        // is enabled.
        InvokeRepeating("creation_Objects", 0f, 3f);
            }
	
    void creation_Objects()
    {
        if(!Player_Health_Controller.isGameOver)
        {
            // Right hurdles sit at x = -15, 250 units ahead of the car on z. Left hurdles sit at x
            // = -32, 260 units ahead.
            GameObject rightHurdle = Instantiate(right_Hurdles[Random.Range(0, right_Hurdles.Length)], new Vector3(-15, 3, PlayerCar.transform.position.z + 250), Quaternion.identity);
            GameObject leftHurdle = Instantiate(left_Hurdles[Random.Range(0, left_Hurdles.Length)], new Vector3(-32, 3, PlayerCar.transform.position.z + 260), Quaternion.identity);
            
            Destroy(rightHurdle, 15f);
            Destroy(leftHurdle, 15f);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
