/*
 * Each frame hides the lock object of every perk from index 0 up to and including the stored
 * weapon value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Perks_Handler : MonoBehaviour {

	public GameObject[] Perks_Locks;

	void Start () {

	}
	

	void Update () {




		for ( int i = 0; i <= PlayerPrefs.GetInt ("weapon", 0); i ++) {


			if(i <= PlayerPrefs.GetInt("weapon",0))			//Unlock perks Which are 3 big
			{
				
				Perks_Locks[i].SetActive(false);

			}
			else
			{
				Perks_Locks[i].SetActive(true);
			}
		}
	}
}
