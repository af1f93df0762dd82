using UnityEngine;

public class Rotate_Tyre : MonoBehaviour {

	// Use this for initialization

	//RotateTyre on the go while rotation intially
	void Start () {
		
	}
	

	void Update () {
		
		// Tyres stop turning on game over or pause.
		if (!Player_Health_Controller.ismygameover && !GamePlay_UI.isgamePause)
		{
			transform.Rotate (-22f, 0f, 0f);
		}
	}
}
