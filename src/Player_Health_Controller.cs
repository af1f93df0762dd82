using UnityEngine;
using UnityEngine.UI ;

/// <summary>
/// Owns health and fuel bars, pickups, hurdle damage and the game over sequence; its static flags
/// are read by spawners, tyres and shooting.
/// </summary>
public class Player_Health_Controller : MonoBehaviour {

	/// <summary>
	/// Health fraction in 0..1, shown directly as the bar fill.
	/// </summary>
	public static float Health_Damege_Value ;						//max damage player can take

	//Gameplay UI Elements/UI Sudo handling 
	
	public Image Player_Health_Bar;									//player health bar image reefernce

	public Image Petrol_Bar;										//puble prop bar image reference

	//Public location
	
	public  float  currentAmount ;									//to check current used petrol 

	public float Detection_speed;									//lost petrol speed

	private float collisionTime ;									

	public  GameObject Fire_object;									//Display Fire when player Comes in Contact with zombies

	public static bool isgetFire ;

	public GameObject Hit_Effect;									//Display when player gets hit from bikers and tanker

	public static bool isPlayerHit ;

	public static bool isGameOver ;									// Bool to check weather player took max damage and died

	public float Force ;											//force at which rigid body goes off when Explosion

	public GameObject PlayerCamera;									//reference to main player camera to attack anim on acceleration while game over

	public GameObject GameOverEffect ;								//game over explosion effect ref


	bool iseffectplay;



	public static bool ismygameover ;



	void Awake()
	{
		// Puts time back to normal speed on scene load, in case an earlier screen had paused it.
		Time.timeScale = 1;
	}

	void Start () {
		ismygameover = false;

		iseffectplay = false;

		GameOverEffect.SetActive (false);

		Hit_Effect.SetActive(false);

		isPlayerHit = false;

		isGameOver = false;

		GetComponent<Rigidbody>().isKinematic = false ;				//shadow rigidbody

		collisionTime = 0 ;

		Health_Damege_Value = 1 ;
		
		Player_Health_Bar.fillAmount = 1 ;

		Petrol_Bar.fillAmount = 1;

		isgetFire = false ;

		Fire_object.SetActive(false);
	}

	

	/// <summary>
	/// Runs 3.5 seconds after the game over effect starts, so spawning and other checks stop only
	/// after the crash plays.
	/// </summary>
	void GameoveronDelay () {
		isGameOver = true ;
		GameOverEffect.SetActive (false);					
	
	}
	
	void Update () {

		
		

		Player_Health_Bar.fillAmount = Health_Damege_Value ;

		// Runs once, on the first frame a bar is empty; iseffectplay keeps the crash from restarting.
		if (iseffectplay == false && (Player_Health_Bar.fillAmount <= 0 || Petrol_Bar.fillAmount <= 0  || Health_Damege_Value == 0 || currentAmount == 0))
		{
			iseffectplay = true;
			ismygameover = true;
			
			GameOverEffect.SetActive(true);

			transform.FindChild ("FullDodgeCarExport").GetComponent<Animator>().enabled = true ;

			transform.FindChild ("FullDodgeCarExport").GetComponent<Animator>().Play("FullDodgeCarExport") ;

			GetComponent<RCC_CarControllerV3>().enabled = false ;
			
			GetComponent<Rigidbody>().drag = 0.1f ;
			Invoke("setCarKinematic",10);
		
			Invoke("GameoveronDelay",3.5f);											// plyaer gameover after 3.5 sec

			cameraShake();																	//Camera Shake effect on gameover



			
		}
		
		if (isgetFire || Health_Damege_Value < 0.4f)
		{
			Fire_object.SetActive(true);
		}
		else
		{
			Fire_object.SetActive(false);
		}
		
		// Fuel drops by Detection_speed per second; at 0.1 per second a full tank lasts 10
		// seconds.
		if(currentAmount >= 0)
		{
			currentAmount -= Detection_speed * Time.deltaTime ;
			
			Petrol_Bar.fillAmount = currentAmount ;
			
		}
		
		if (isPlayerHit)
		{																				//Play Hit effcet when player hit
			Hit_Effect.SetActive(true);
			
			isPlayerHit = false;
			
			Invoke("hitOver",2);
		}

	}
	void cameraShake ()
	{
		PlayerCamera.GetComponent<Animator> ().enabled = true; //Anim Comp Camera
		Invoke ("StopCameraShake", 1.5f);												//Stop camera shake after 1.5 sec

	}
	void StopCameraShake ()
	{
		PlayerCamera.GetComponent<Animator> ().enabled = false; //Stop Camera Shake On Disable Anim
	}

	void setCarKinematic()
	{
		GetComponent<Rigidbody>().isKinematic = true ;										//Change RigidbodyT Kinetamtic
	}
	void hitOver()
	{
		Hit_Effect.SetActive(false);														//Hide Hit Effect
	}

	void OnTriggerEnter(Collider other)														//Pick up medikit and petrol
	{
		// A medikit adds 0.2 and can push health past 1 when taken at 0.9.
		if(other.tag == "Medikit" && Health_Damege_Value < 1)  
		{
			Health_Damege_Value += 0.2f ;
			isgetFire = false ;
		}
		if(other.tag == "Petrol" && currentAmount < 1)
		{
			currentAmount = 1 ;
			isgetFire = false ;	
		}
	}	
	/// <summary>
	/// collisionTime counts the seconds of the current hurdle contact, so 3 seconds against a hurdle
	/// kill the player outright.
	/// </summary>
	void OnCollisionEnter(Collision collisionInfo)
	{
		collisionTime = 0 ;
	}

	void OnCollisionStay(Collision collisionInfo)
	{
		if(collisionInfo.collider.tag == "Hurdles" || collisionInfo.collider.tag == "HeavyHurdles" )
			collisionTime += Time.deltaTime ;
		
		if(collisionTime > 3)
		{
			if(collisionInfo.collider.tag == "Hurdles" || collisionInfo.collider.tag == "HeavyHurdles" )
			{																					//Damage To Player Large if collides with any hurdle or Heavy Hurdles or Zombies
				// Godmode skips the instant death.
				if(!Perks_Handler_GP.isGodModePressed)											//Deactivate damage to player if godmode Perk Activated
				{
					Health_Damege_Value = 0 ;
					
						isGameOver = true  ;
				}
					
				
							
				
			}
		}
	}
	
}
