/*
 * Drives weapon fire against a charge meter, currentAmount, on a 0 to 100 scale shown by
 * fillingbar. Start_Fire repeats ShootBullets every 0.4 seconds while the meter drains, and at 5
 * or below Update cancels the repeat and blocks firing. While not shooting, the meter refills and
 * activebulletNo follows the selected weapon.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShootEnemy : MonoBehaviour {

	// Use this for initialization

	//shooting class that handles shooting parameters and bullets prefab creation through Instantiation
	public GameObject[] Bullets;
	public GameObject[] bulletSpawan;
	public int activebulletNo ;
	bool is_Player_Shooting ;
	bool is_Bulltes_finished ;

	public Transform fillingbar ;
	public  float currentAmount ;
	public float fillspeed ; 

	void Start () {
		is_Player_Shooting = false ;
		
		is_Bulltes_finished = false ;
	}
	

	void Update () {

		if (!is_Player_Shooting) {
			// Once the meter reaches 100, the else branch clears the empty flag so Start_Fire
			// works again.
			if (currentAmount < 100) {
				currentAmount += fillspeed * Time.deltaTime;

				fillingbar.GetComponent<Image> ().fillAmount = (currentAmount/100);
			}
			else if(currentAmount >= 99)
			{
				is_Bulltes_finished = false ;
			}
			activebulletNo = Weapon_Selection_Handler.activeWeaponNo ;
		}

		
		else if (currentAmount > 5)
		{
			// Weapon 3 drops the meter to 4 on its first shooting frame, so the next frame ends
			// the burst.
			if(activebulletNo == 3)
			{
				currentAmount = 4;
			}
			else
			{
				currentAmount -= fillspeed * Time.deltaTime;
				fillingbar.GetComponent<Image>().fillAmount = (currentAmount/100) ;
			}
		}
		
		
		else if (currentAmount <= 5)
		{
			switch (activebulletNo) {
			
			case 1:
				is_Player_Shooting = false ;
				CancelInvoke ("ShootBullets");
				break;
			case 2:
				is_Player_Shooting = false ;
				CancelInvoke ("ShootBullets");
				break;
			case 3:
				is_Player_Shooting = false ;
				CancelInvoke ("ShootBullets");
				break;
			}
			
			
			
			// Until the meter refills to 100, Start_Fire is ignored.
			is_Bulltes_finished = true ;
			
			CancelInvoke ("ShootBullets");
		}

		if (Perks_Handler_GP.isDestructPressed)
		{
			ShootBullets();
			Perks_Handler_GP.isDestructPressed = false;
		}
	}


	public void Start_Fire ()
	{
		activebulletNo = Weapon_Selection_Handler.activeWeaponNo ;
		
		if (is_Bulltes_finished == false) {
			is_Player_Shooting = true;
			InvokeRepeating("ShootBullets", 0,0.4f);
		}
		
		
	}
	public void Stop_Fire ()
	{
		switch (activebulletNo) {
		case 0:
			is_Player_Shooting = false;
			CancelInvoke ("ShootBullets");
			break;
		// For weapons 1 to 3, releasing keeps firing until the meter drains, and fillspeed sets
		// both the drain and the refill rate.
		case 1:
			fillspeed = 12;
			break;
		case 2:
			fillspeed = 10;
			break;
		case 3:
			fillspeed = 8;
			break;
		}

	}
	void ShootBullets()
	{
		// The integer range gives 0 or 1, so a bullet spawns at the muzzle or one unit above it.
		int randomBulletheight = Random.Range (0, 2);
		Instantiate (Bullets[activebulletNo], new Vector3 (bulletSpawan[activebulletNo].transform.position.x,bulletSpawan[activebulletNo].transform.position.y+randomBulletheight,bulletSpawan[activebulletNo].transform.position.z), bulletSpawan[activebulletNo].transform.rotation);
	}


}
