/*
 * Shows only the environment patch pair for the current mission and hides every other pair when
 * the scene starts.
 */
using UnityEngine;

public class Environment_Handler : MonoBehaviour {

    public GameObject[] Patch1;
    public GameObject[] Patch2;    

    // Use this for initialization
    void Start () {

        for(int i=0;i<Patch1.Length;i++)
        {
            // Patch2 needs at least as many entries as Patch1. A mission number outside the array
            // leaves every patch hidden.
            if (i == MM_Handler.missionNo)
            {
                Patch1[i].SetActive(true);
                Patch2[i].SetActive(true);
            }
            else
            {
                Patch1[i].SetActive(false);
                Patch2[i].SetActive(false);
            }
        }
        
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
