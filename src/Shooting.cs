using UnityEngine;

public class Shooting : MonoBehaviour {

	// Use this for initialization
	public int speed;
	/// <summary>
	/// Seconds before the bullet is removed if it hits nothing.
	/// </summary>
	public int lifeTime = 4;
	void Start () {
		Destroy (gameObject, lifeTime);
	}
	
	// Update is called once per frame
	void Update () {

		// Adds to velocity every frame, so the bullet keeps speeding up.
		GetComponent<Rigidbody>().velocity += transform.forward * Time.deltaTime * speed ;									//move bullet with speed towards projecting direction

	}
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "Zombie") {
		}
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Zombie") 
		{
			Destroy (gameObject);
		}
	}

}
