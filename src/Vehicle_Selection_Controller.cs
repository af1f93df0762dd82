/*
 * Runs the car shop screen. Only the car at activeCarNo is shown, and the arrow buttons step
 * through the cars. A buy panel with a price replaces the select button while the car is locked.
 * Ownership is kept in PlayerPrefs "car" as the highest index bought, and coins in "totalcoins".
 * Car 0 is always free, and car 2 can be bought only after car 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vehicle_Selection_Controller : MonoBehaviour
{


	public GameObject[] total_Cars;
	/// <summary>
	/// Static, so other scenes can read the choice. Start resets it to 0 each time the screen
	/// loads.
	/// </summary>
	public static int activeCarNo;
	public GameObject Buy_Pannel;
	public GameObject Select_btn;

	public Text Total_Coins;
	private int tempCoins;

	public int car1_value;
	public int car2_value;


	public Text Price_Text;



    



	void Start()
	{
		Price_Text.text = string.Empty;
		PlayerPrefs.GetInt ("car", 0);
		Buy_Pannel.SetActive (false);
		Select_btn.SetActive (true);
		activeCarNo = 0;
		Car_Active_Handler ();



	}
	void Update()
	{
		// Refreshed every frame, and Buy_Car checks prices against this copy.
		tempCoins = PlayerPrefs.GetInt ("totalcoins", 0);
		Total_Coins.text = string.Empty + tempCoins;

	}

	public void Click_Right_Btn()
	{
		MM_Handler.playbuttonsound = true;
		activeCarNo++;
		// Clamps at the last car rather than wrapping round.
		if (activeCarNo > total_Cars.Length - 1) {

			activeCarNo = total_Cars.Length - 1;

		}
		CheckLock ();
		Car_Active_Handler ();
	}
	public void Click_left_Btn()
	{
		MM_Handler.playbuttonsound = true;
		activeCarNo--;
		if (activeCarNo < 0) {

			activeCarNo = 0;

		}
		CheckLock ();
		Car_Active_Handler ();
	}

	public void Buy_Car()
	{
		MM_Handler.playbuttonsound = true;
		switch (activeCarNo) {
		case 0:
			break;
		case 1:
			if (tempCoins >= car1_value) {
				// Takes the price from the stored total. Buying car 1 again when it is already
				// owned is blocked only because CheckLock hides the buy panel.
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - car1_value);
				PlayerPrefs.SetInt ("car", 1);
			} else {

			}

			break;
		case 2:
			// The stored value must be exactly 1, so car 2 can't be bought before car 1, and
			// owning car 2 already stops a second charge.
			if (tempCoins >= car2_value && PlayerPrefs.GetInt ("car") == 1) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - car2_value);
				PlayerPrefs.SetInt ("car", 2);
			} else {

			}

			break;
		}
		// Rechecks the lock so that a successful purchase swaps the buy panel for the select
		// button.
		CheckLock ();
	}
	void CheckLock()
	{
		switch (activeCarNo) {
		case 0:
			Buy_Pannel.SetActive (false);
			Select_btn.SetActive (true);
			break;
		case 1:
			// The test is >= so that owning car 2 also counts as owning car 1.
			if (PlayerPrefs.GetInt ("car", 0) >= 1) {
				Buy_Pannel.SetActive (false);
				Select_btn.SetActive (true);
			} else {
				Buy_Pannel.SetActive (true);
				Price_Text.text = string.Empty + car1_value;
				Select_btn.SetActive (false);
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("car", 0) >= 2) {
				Buy_Pannel.SetActive (false);
				Select_btn.SetActive (true);
			} else {
				Buy_Pannel.SetActive (true);
				Price_Text.text = string.Empty + car2_value;
				Select_btn.SetActive (false);
			}
			break;
		}
	}



	void Car_Active_Handler()
	{
		for (int i = 0; i < total_Cars.Length; i++) {

			if (i == activeCarNo) {

				total_Cars [i].SetActive (true);

			} else {

				total_Cars [i].SetActive (false);

			}
        
		}

	}


}
