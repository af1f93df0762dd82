using UnityEngine;

/// <summary>
/// Spawns hurdles and zombies every 3 seconds and a fuel drum every 15 seconds, all placed ahead of
/// the player car's z.
/// </summary>
public class ObjectsInstantiateHandler : MonoBehaviour {

	public GameObject[] right_Hurdles;							//all Right side hurdles Prefabs reference

	public GameObject[] left_Hurdles;							//all left side hurdles Prefabs reference

	public GameObject[] right_Zombies;							//all right side zombies Prefabs reference

	public GameObject[] left_Zombies;							//all left side zombies Prefabs reference

	public GameObject sphere_Ball;								//car breaking sphere Prefabs reference

	public GameObject Petrol_Drum;								//Petroul_Drum prefab reference for spawning

	public GameObject PlayerCar;								//Player Car object reference to spawn 

	public GameObject coinArray1;								//coin array object reference to spawn with 2D prefabs
	 
	public GameObject coinArray2;								//coin array object reference to spawn with 2D prefabs
	// Use this for initialization
	void Start () {

		InvokeRepeating("creation_Objects",0,3);						// spawning Objects infontinely with 3 sec delay

		InvokeRepeating ("CreatePetrolDrum", 0, 15);					//spawning Objects infontinely with 15 sec delay

	}
	void SphereBall()													//function to spawn sphere on player endless
	{
		// Spawned 400 and 420 units ahead and removed after 25 seconds.
		GameObject Sphere1 = Instantiate (sphere_Ball, new Vector3 (-20, 8f, PlayerCar.transform.position.z + 400f), Quaternion.identity);
		GameObject Sphere2 = Instantiate (sphere_Ball, new Vector3 (-30, 9f, PlayerCar.transform.position.z + 420f), Quaternion.identity);
		Destroy (Sphere2, 25);
		Destroy (Sphere1, 25);
	}
	void creation_Objects(){									//function to spawn random zombies ,hurdles on the road with infinite endless respawn		
		// Repeating invokes keep running after game over; this check stops new spawns.
		if (!Player_Health_Controller.isGameOver)				//if player not dead
		{
			// Right hurdle 250 ahead at x -15, left 260 ahead at x -32; zombies spawn further
			// ahead at 300 and 330.
			GameObject rightHurdle = Instantiate (right_Hurdles [Random.Range (0, right_Hurdles.Length)], new Vector3 (-15f, 3f, PlayerCar.transform.position.z + 250f), Quaternion.identity);
			GameObject leftHurdle = Instantiate (left_Hurdles [Random.Range (0, left_Hurdles.Length)], new Vector3 (-32f, 3f, PlayerCar.transform.position.z + 260f), Quaternion.identity);
			Instantiate (left_Zombies [Random.Range (0, left_Zombies.Length)], new Vector3 (-32f, 0.5f, PlayerCar.transform.position.z + 330f), Quaternion.identity);
			Instantiate (right_Zombies [Random.Range (0, right_Zombies.Length)], new Vector3 (-19f, 0.5f, PlayerCar.transform.position.z + 300f), Quaternion.identity);
			// Only hurdles get a timed destroy here; the zombies are left in the scene.
			Destroy (rightHurdle, 15);
			Destroy (leftHurdle, 15);
		}
	}
	void CreatePetrolDrum(){								//function to spawn petrdol Prefabs on road with 15 delay
		
		if (!Player_Health_Controller.isGameOver)				//if player not dead
		{
			// Random.Range with int bounds excludes the max, so side is 0 or 1, choosing lane x
			// -20 or -30.
			int side = Random.Range (0, 2);
			
			GameObject drum;
			if (side == 0) {
				drum = Instantiate (Petrol_Drum, new Vector3 (-20f, 1.5f, PlayerCar.transform.position.z + 320f), Quaternion.identity);
			} else {
				drum = Instantiate (Petrol_Drum, new Vector3 (-30f, 1.5f, PlayerCar.transform.position.z + 320f), Quaternion.identity);
			}
			Destroy (drum, 15);
			}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
