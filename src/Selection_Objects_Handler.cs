using UnityEngine;

public class Selection_Objects_Handler : MonoBehaviour {

	//Player Guns
	public GameObject[] Player_Guns;

	//Player_Cars
	
	public GameObject[] Player_Cars;

	//Player_Camera
	public Camera Player_Camera ;

	//Bottle_Camera
	
	public Camera Bottle_Camera ;

	private int weaponNo;


	//select player car and overide player spawned current weapon at start 
	void Start () {

		Player_Camera.enabled = true;

		Bottle_Camera.enabled = false;

		Select_Weapon();

		for (int i =0; i < Player_Cars.Length; i++) {
			Player_Cars[i].SetActive(false);
		}
		Car_Select();

	}
	

	void Update () {
	
	}

	void Car_Select()								//Player Car Select On Selection
	{
		Player_Cars[Vehicle_Selection_Controller.activeCarNo].SetActive(true);
	}
	void Select_Weapon()							//Player Weapon Select on Selection
	{
		weaponNo = 0;
		
		// Walks from 0 up to the unlocked count, showing only the active gun; Player_Guns must
		// hold at least weapon pref + 1 entries.
		while(weaponNo <= PlayerPrefs.GetInt("weapon",0))
		{
			if(weaponNo == Weapon_Selection_Handler.activeWeaponNo)
			{
				Player_Guns[weaponNo].SetActive(true);
			}
			else
			{
				Player_Guns[weaponNo].SetActive(false);
			}
			weaponNo ++;
		}

	}

	public void Change_Weapon()						//Changing Weapn within unlocked weapons in game
	{

		// Cycles through the unlocked weapons and wraps to 0 after the last one.
		if (Weapon_Selection_Handler.activeWeaponNo < PlayerPrefs.GetInt ("weapon", 0)) {
			Weapon_Selection_Handler.activeWeaponNo ++;
		} else if (Weapon_Selection_Handler.activeWeaponNo == PlayerPrefs.GetInt ("weapon", 0)) {
			Weapon_Selection_Handler.activeWeaponNo = 0;
		}
		
		Select_Weapon();

		Debug.Log("here is the value of weapons "  + Weapon_Selection_Handler.activeWeaponNo);

	}


}
