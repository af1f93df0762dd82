using UnityEngine;

public class RotateCar : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Turns 2 degrees per frame, so the speed depends on frame rate.
		transform.Rotate (0f, 2f, 0f);
	}
}
