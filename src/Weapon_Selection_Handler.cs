/*
 * Runs the weapon shop screen the same way the car screen does, using PlayerPrefs "weapon" for
 * ownership. There are three priced tiers, which must be bought in order. Only the weapon at
 * activeWeaponNo is active, the arrows move the index within the array, and CheckLock shows either
 * the buy panel with its price or the select button. Weapon 0 is free.
 */
using UnityEngine;
using UnityEngine.UI;

public class Weapon_Selection_Handler : MonoBehaviour
{


	public GameObject[] total_Weapons;
	/// <summary>
	/// Static selection index, which Start resets to 0 on every load.
	/// </summary>
	public static int activeWeaponNo;
	public GameObject Buy_Pannel;
	public GameObject Select_btn;

	public Text Total_Coins;
	private int tempCoins;

	public int Weapon1_value;
	public int Weapon2_value;
	public int Weapon3_value;
	public int Weapon4_value;



	public Text Price_Text;


	// Use this for initialization
	void Start()
	{
		Price_Text.text = string.Empty;
		PlayerPrefs.GetInt ("weapon", 0);
		Buy_Pannel.SetActive (false);
		Select_btn.SetActive (true);
		activeWeaponNo = 0;
		Weapon_Active_Handler ();



	}

	// Update is called once per frame
	void Update()
	{
		// The coin copy is refreshed each frame. Buy_Weapon compares prices with it and then
		// writes the deduction straight to PlayerPrefs.
		tempCoins = PlayerPrefs.GetInt ("totalcoins", 0);
		Total_Coins.text = string.Empty + tempCoins;
       
	}

	public void Click_Right_Btn()
	{
		MM_Handler.playbuttonsound = true;
		activeWeaponNo++;
		// Clamps at the last weapon in the array, with no wrap-around.
		if (activeWeaponNo > total_Weapons.Length - 1) {

			activeWeaponNo = total_Weapons.Length - 1;

		}
		CheckLock ();
		Weapon_Active_Handler ();
		Debug.Log ("active weapon no is " + activeWeaponNo);

	}
	public void Click_left_Btn()
	{
		MM_Handler.playbuttonsound = true;
		activeWeaponNo--;
		if (activeWeaponNo < 0) {

			activeWeaponNo = 0;

		}
		CheckLock ();
		Weapon_Active_Handler ();
	}

	public void Buy_Weapon()
	{
		MM_Handler.playbuttonsound = true;
		switch (activeWeaponNo) {
		case 0:
			break;
		case 1:
			if (tempCoins >= Weapon1_value) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - Weapon1_value);
				PlayerPrefs.SetInt ("weapon", 1);
			} else {

			}

			break;
		case 2:
			// Each tier needs the stored value to equal the tier below it. For example, weapon 3
			// needs "weapon" == 2, so tiers can't be skipped or bought twice.
			if (tempCoins >= Weapon2_value && PlayerPrefs.GetInt ("weapon") == 1) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - Weapon2_value);
				PlayerPrefs.SetInt ("weapon", 2);
			} else {

			}

			break;

		case 3:
			if (tempCoins >= Weapon3_value && PlayerPrefs.GetInt ("weapon") == 2) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - Weapon3_value);
				PlayerPrefs.SetInt ("weapon", 3);
			} else {

			}

			break;

		}
		// Called after every purchase attempt, whether or not it succeeded, so the panel shows the
		// current ownership.
		CheckLock ();
	}
	void CheckLock()
	{
		// For an index above 3 no case matches, so the panel and the button keep whatever state
		// they had before.
		switch (activeWeaponNo) {
		case 0:
			Buy_Pannel.SetActive (false);
			Select_btn.SetActive (true);
			break;
		case 1:
			// The test is >= so that owning a higher tier unlocks every lower one.
			if (PlayerPrefs.GetInt ("weapon", 0) >= 1) {
				Buy_Pannel.SetActive (false);
				Select_btn.SetActive (true);
			} else {
				Buy_Pannel.SetActive (true);
				Price_Text.text = string.Empty + Weapon1_value;
				Select_btn.SetActive (false);
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("weapon", 0) >= 2) {
				Buy_Pannel.SetActive (false);
				Select_btn.SetActive (true);
			} else {
				Buy_Pannel.SetActive (true);
				Price_Text.text = string.Empty + Weapon2_value;
				Select_btn.SetActive (false);
			}
			break;

		case 3:
			if (PlayerPrefs.GetInt ("weapon", 0) >= 3) {
				Buy_Pannel.SetActive (false);
				Select_btn.SetActive (true);
			} else {
				Buy_Pannel.SetActive (true);
				Price_Text.text = string.Empty + Weapon3_value;
				Select_btn.SetActive (false);
			}
			break;
		}
	}



	void Weapon_Active_Handler()
	{
		for (int i = 0; i < total_Weapons.Length; i++) {

			if (i == activeWeaponNo) {

				total_Weapons [i].SetActive (true);

			} else {

				total_Weapons [i].SetActive (false);

			}

		}

	}


}
