/*
 * When one of the four wheel colliders, matched by name, enters this trigger, both fire trail
 * objects are passed to that wheel's enterSpeedBoost.
 */
using UnityEngine;

public class speedboost : MonoBehaviour {

	public GameObject fireTrailL;
	public GameObject fireTrailR;
	
	void OnTriggerEnter(Collider col)
	{
		if(col.name == "colLB" || col.name == "colLF" || col.name == "colRB" || col.name == "colRF")
		{
			col.GetComponent<wheel>().enterSpeedBoost(fireTrailL,fireTrailR);
		}
	}
}
