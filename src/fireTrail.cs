using UnityEngine;

public class fireTrail : MonoBehaviour {
	ParticleSystem particles;
 
	// Use this for initialization
	void Start () {
    
		particles = GetComponent<ParticleSystem>();

	}
 
	// Update is called once per frame
	void FixedUpdate () {

		// Inside FixedUpdate, Time.deltaTime is the fixed step, so particles advance once per
		// physics tick.
		particles.Simulate (Time.deltaTime,true,false);

	}
}
