using UnityEngine;

public class XombieRaycast : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {





		RaycastHit hit;
		// Casts 20 units along world -X from this object, whatever way it faces.
		if (Physics.Raycast (transform.position, -Vector3.right, out hit, 20)) {
			
			Debug.Log ("name of the collider " + hit.collider.name);

			// With no length given, the debug line is drawn only one unit long, not the 20 of the
			// cast.
			Debug.DrawRay (transform.position, -Vector3.right, Color.red);

			if (hit.collider.tag == "Zombie") {

			}






		}



	}
}
