using UnityEngine;

public class Sound_Handler : MonoBehaviour {

	public AudioClip Blast_Sound;							//BlastSound possibility 

	public static bool isMissile_Blasted;					//bool check redundency in seperate class 

	void Start () {
		isMissile_Blasted = false;
	}
	

	void Update () {
	
		if (Sound_Handler.isMissile_Blasted)							//Blast Sound Handler
		{
		
			// Without a clip the flag stays set and is checked again every frame.
			if(Blast_Sound != null)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(Blast_Sound);
				
				isMissile_Blasted = false ;
			}
		}
	}
}
