using UnityEngine;

public class TruckHurdlesHandler : MonoBehaviour {

	public float Force;														//to get force while truck moves towards player

	public Rigidbody rb;													//rigidbody reference attached as prefab to truck
	
	
	void Start () {
		
		Force = 0.02f;

		transform.parent = null;
		Invoke ("ShootHurdles", 0f);
		Destroy (gameObject, 10f);
	}
	void ShootHurdles ()
	{
		rb.AddForce (new Vector3 (0f, 0f, Force), ForceMode.Impulse);	//push the hurdle toward the player
	}
	 void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.tag == "Player")
		{
			GamePlay_UI.ismirrorbreak = true;
			Destroy (gameObject, 0);
		}
	}

			void Update () {

		transform.Rotate (20f, 0f, 0f);

		// Keeps pushing forward at 50 along z only while the player is within 35 units, otherwise
		// the truck is destroyed.
		if(ZombiesCarHandling.playerdistance < 35)
		{
			GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 50f);
		}
		else {
			Destroy (gameObject, 0);
		}
	}
}
