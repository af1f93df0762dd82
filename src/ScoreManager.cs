using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {

	public static int ref_Coins  ;								//reference coins

	public static  int ref_Distance ;							//reference distance

	public static  int ref_Kills  ;								//reference kills

	public static int ref_Points = 0 ;							//reference points

	public static int Temp_Points ;								//temporary points substraction on random numbers

	public static int temp_Kills ;								//temporary kills to check if kill 5 zombies in a row


	
	public Text ref_Points_txt ;								//to show score on UI

	public Text ref_Coins_text ;								//to show coins on UI

	public Text ref_Distace_txt ;								//to show distance travelled on UI

	public Text ref_Kills_txt ;									//to show kills on UI

	public GameObject Start_Player_Position ;					//starting position of player reeference to calculate distance travelled
	
	public GameObject Player ;									//player car object reference to calculate distance

	bool iscoinadded;											//checking if coin added in use


	
	// Use this for initialization
	void Start () {

		iscoinadded = false ;														//coins added intially

		PlayerPrefs.GetInt ("points", 0);

		PlayerPrefs.GetInt("coins",0);

		PlayerPrefs.GetInt("totalcoins",0);

		PlayerPrefs.GetInt("distance",0);

		PlayerPrefs.GetInt("kills",0);

		PlayerPrefs.SetInt("Bottleeffect",0);

		ref_Kills = 0 ;																//to update score display intillay 0 

		ref_Distance = 0 ;

		ref_Coins = 0 ;

		ref_Points = 0 ;

	}
	

	void Update () {
																		
		// Distance is the straight line from the start marker divided by 10; 250 units shows 25.
		ref_Distace_txt.text = string.Empty + (int)Vector3.Distance(Start_Player_Position.transform.position , Player.transform.position) / 10 ;				// 10 meter

		ref_Distance = (int)Vector3.Distance(Start_Player_Position.transform.position , Player.transform.position) / 10 ;	//Distance Calculate temp

		ref_Points_txt.text = string.Empty + ref_Points ;

		ref_Coins_text.text = string.Empty + ref_Coins ;

		ref_Kills_txt.text = string.Empty + ref_Kills ;

		// Every 50 points gives 10 coins and the counter resets; points above 50 are dropped.
		if(Temp_Points >= 50)																//Gain 10 coins for every 50 points
		{
			ref_Coins += 10 ;

			Temp_Points = 0 ;
		}

		// Best distance is saved as soon as it is passed, not only at game over.
		if (ref_Distance > PlayerPrefs.GetInt ("distance", 0)) {	       					//when crossed best distance travelled

			PlayerPrefs.SetInt ("distance", ref_Distance);			       					// set Distance travelled saved into PlayerPrefs
		}

		if (Player_Health_Controller.isGameOver && !iscoinadded) {							//at game over the coins earned join the saved total, once
			PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins", 0) + ref_Coins);
			iscoinadded = true ;
		}

		

	}
	void FixedUpdate()
	{
		
	}
	void CoinsAdded()								//Obsolete
	{
		iscoinadded = false ;
	}
}
