using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;



/// <summary>
/// Main menu controller that steps through WindowLength by index; currentWindow is the visible window and
/// the Back button shows only when currentWindow is above zero.
/// </summary>
public class MM_Handler : MonoBehaviour {

	public AudioClip ref_Btn_Sound;							//Refernce to Button Sound

	public AudioSource ref_Audio_Source;					//Audio Source to play all Events Sounds
	public static int perkNo ;
	public static int missionNo;

	private int currentWindow;
  
	public GameObject[] WindowLength;						//Array containing All Windows linked from Main Menu To Play Game And All

	public GameObject BackButton;							// Back Button Reference

	public Text Total_Coins;

	public static int tempcoins;
	
	public  int Mission1Value;								//Unlocking Mission values 1 and 2
	public  int Mission2Value;
	public  static bool playbuttonsound;
	






	void Start () {
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BannerTop);
		playbuttonsound = false;
		currentWindow = 0;
		missionNo = 0;
		BackButton.SetActive (false);
		checkWindow();
	}
	

	/// <summary>
	/// At currentWindow 0 the first window shows and the second hides; otherwise the current window shows
	/// and both neighbours hide, so only one window along the chain is active.
	/// </summary>
	void checkWindow()				//Function to Set current Window of Main Menu and Disable other on and off
	{
		if(currentWindow <= 0)
		{
			currentWindow = 0;

			WindowLength[currentWindow].SetActive(true);
			
			// Needs at least two windows, or index 1 is out of range.
			WindowLength[currentWindow+1].SetActive(false);

			BackButton.SetActive(false);
		}
		else
		{

			WindowLength[currentWindow].SetActive(true);

			WindowLength[currentWindow-1].SetActive(false);

			// Guards the last window, which has no following entry to hide.
			if(currentWindow+1 <= WindowLength.Length-1)
			WindowLength[currentWindow+1].SetActive(false);

			BackButton.SetActive(true);
		}

	}
	void Update () {

		// Reread every frame so coin changes saved by other scripts show here; tempcoins also
		// feeds the mission unlock checks.
		tempcoins = PlayerPrefs.GetInt("totalcoins",0);          //Show Total Coins on every update function call into text


		Total_Coins.text = string.Empty + tempcoins;

		// Lets other scripts request the button sound by setting the static flag; it is cleared
		// after one play so the clip sounds once.
		if(playbuttonsound)										 //To play sound on attached gameobject audio source
		{
			ref_Audio_Source.PlayOneShot(ref_Btn_Sound);
			
			playbuttonsound = false;
		}

	
	}


	public void ButtonClick(string name)									//Button Click String As Parameter with Function of what button does on click
	{
	
		ref_Audio_Source.PlayOneShot(ref_Btn_Sound);						//Play Btn Sound On Click
		
		switch(name)
		{
		case "Play":
			// ADDS_NUM cycles 0, 1, 2: the first two Play presses show an interstitial and count
			// up, the third shows the other ad and resets to 0.
			if (PlayerPrefs.GetInt ("ADDS_NUM", 0) == 0 || PlayerPrefs.GetInt ("ADDS_NUM", 0) == 1) {
				DorbeVan.ShowInterstitial ();
				PlayerPrefs.SetInt ("ADDS_NUM", PlayerPrefs.GetInt ("ADDS_NUM", 0) + 1);
			} else if (PlayerPrefs.GetInt ("ADDS_NUM", 0) == 2) { 
				PlayerPrefs.SetInt ("ADDS_NUM", 0);
				DorbeVan.ShowUnityAd ();
			}
			currentWindow ++;
			checkWindow ();
			break;

		case "More":
			Application.OpenURL ("https://play.google.com/store/search?q=torvanex&c=apps&hl=en");			//Open Dev Page in Store
			
			break;

		case "Rate":
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.torvanex.zombies.warrior.raod");					//Open Game Rate and Review Page
			
			break;

		case "Mission0":
			missionNo = 0;
			CheckMissionLock();										//To check if mission is unlocked or not , implies locked 1 and 2 , use for Unlocking mission 1 vehicles
			break;


		
		case "Mission1":
			missionNo = 1;
			CheckMissionLock();
			break;
		
		
		
		case "Mission2":
			missionNo = 2;
			CheckMissionLock();
			break;
		
			
			//case if player want to start his game
		case "VehicleSelected":
			currentWindow ++;
			checkWindow();
			break;
			
			//case if player want to start his game
		case "WeaponSelected":
			currentWindow ++;
			checkWindow();
			break;

		case "Boost":
			
			currentWindow ++;
			perkNo = 0;
			checkPerkLock();
			checkWindow();
			break;
			
		case "EMP":	
			// The weapon pref is the highest unlocked index; this perk needs at least 1, and when
			// locked the menu stays on this window.
			if(PlayerPrefs.GetInt("weapon",0) >= 1)				//Check If EMP unlocked or not
			{
			currentWindow ++;
			perkNo = 1;
			checkPerkLock();
			checkWindow();
			}
			Debug.Log("dss " +  PlayerPrefs.GetInt("weapon",0));
			break;


		case "Destruction":
			
			if(PlayerPrefs.GetInt("weapon",0) >= 2)				//Check If Destruction unlocked or not
			{
			currentWindow ++;
			perkNo = 2;
			checkPerkLock();
			checkWindow();
			}
			break;

		case "godMode":
			
			if(PlayerPrefs.GetInt("weapon",0) >= 3)				//Check If GodMode unlocked or not
			{
			currentWindow ++;
			perkNo = 3;
			checkPerkLock();
			checkWindow();
			}
			break;

			
		case "Back":
			if(currentWindow != 0)
			{
				currentWindow --;
				checkWindow();
			}
		
		
			break;
			
	
		}
	}

	/// <summary>
	/// Shows the window at currentWindow only when the chosen perk index is within the unlocked weapon
	/// count.
	/// </summary>
	void checkPerkLock()
	{
		if(PlayerPrefs.GetInt("weapon",0) >= perkNo)
		{
			WindowLength[currentWindow].SetActive(true);
		}
	}


	void CheckMissionLock()
	{
		Debug.Log("mission no is " + missionNo);

		switch(missionNo)
		{
		case 0:
			currentWindow ++;
			checkWindow();
			break;

		case 1:

			// An unlocked mission opens free. Else compares against the coin total read in the last
			// Update, then subtracts the price from the stored total; with too few coins nothing changes.
			if(PlayerPrefs.GetInt("mission") >= 1)
			{
				currentWindow++;
				checkWindow();
			}
			else if(tempcoins >= Mission1Value)									//Check if player has enough value to unlock mission 1
			
			{
				PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - Mission1Value);
				// Stores the unlocked mission number; reached only while it is below 1.
				PlayerPrefs.SetInt("mission", 1);							//Unlocked Bool 
				currentWindow++;

				Debug.Log("Nothing");
				checkWindow();
			}
			
			
			break;

		case 2:
			
			if(PlayerPrefs.GetInt("mission") >= 2)
			{
				currentWindow++;
				checkWindow();
			}
			else if(tempcoins >= Mission2Value)									//Check if player has enough value to unlock mission 2
				
			{
				PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - Mission2Value);
				PlayerPrefs.SetInt("mission", 2);							//Unlocked Bool
				currentWindow++;
				Debug.Log("Nothing");
				checkWindow();
			}
			
			
			break;

		}
	}
}
