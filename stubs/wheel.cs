// Stand-in for the vehicle asset's wheel script (see README): only the speed boost that speedboost calls.
using UnityEngine;

public class wheel : MonoBehaviour
{
	public void enterSpeedBoost (GameObject fireTrailL, GameObject fireTrailR)
	{
		fireTrailL.SetActive (true);
		fireTrailR.SetActive (true);
		playerCarControl.speedMultiplier = 2;
	}
}
