using UnityEngine;

public class Road_Generator : MonoBehaviour {

	// Use this for initialization

	//it is simple road Infinite Generator which infinetly creates road meshed on specific z angle distance of 1468
	public GameObject Road;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter (Collider other)
	{
		// Each player pass shifts the road 1468 units ahead, which keeps it endless.
		if (other.tag == "Player") {
			
			Road.transform.Translate(0f,0f,1468f);		
		}
	}
	
}
