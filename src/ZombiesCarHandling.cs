using UnityEngine;

/// <summary>
/// Moves the zombie truck forward and speeds it up when close to the player.
/// </summary>
public class ZombiesCarHandling : MonoBehaviour
{
	public GameObject Playercar;
	//find distance between two cars and according to the Maxdistance increase zombies car speed
	public static float playerdistance;
	public int Carspeed;


	void Start()
	{

       
	}

	// Update is called once per frame
	void Update()
	{
		// Moves along the truck's own forward axis, using the speed set on the previous frame.
		transform.Translate(0f, 0f, Carspeed * Time.deltaTime);
       
		playerdistance = Vector3.Distance(transform.position, Playercar.transform.position);
		// Within 32 units the truck goes 80 units per second, otherwise 20.
		if (playerdistance < 32)
		{
			Carspeed = 80;
            
		}
		else
		{
			Carspeed = 20;
            
		}


	}
}
