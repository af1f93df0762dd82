using UnityEngine;
using UnityEngine.UI;
public class TimeManager : MonoBehaviour {

	public float R_time ;

	public float P_time;

	public float Total_time ;

	public Slider Running_Time;
	
	// Use this for initialization
	void Start () {

		R_time = Total_time;
	}
	
	// Update is called once per frame
	void Update () {

		// Counts down with no lower limit and can go negative.
		R_time = R_time - Time.deltaTime ;

	}
}
