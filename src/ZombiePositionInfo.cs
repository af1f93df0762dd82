/*
 * Handles one zombie's damage and death and updates the seat flags on the truck it rides. Bullets
 * take health and play hit or death animations. A ram by the player or any missile hit kills
 * outright. Kills add to the ScoreManager totals and drop coins. Each frame every instance also
 * polls the boost and EMP perk flags. The first instance to see a flag applies the effect to all
 * enemies and clears the flag, so each press acts once.
 */
using UnityEngine;

public class ZombiePositionInfo : MonoBehaviour
{
	/// <summary>
	/// Holds a seat name from "pos1" to "pos10" for FreeSeat to match. Start empties it, so a
	/// zombie that is never given a seat frees none.
	/// </summary>
	public string ZombiePosition { get; set; }
	public GameObject ZombieTruck;
	public GameObject BloodSplash;
	public GameObject DeathBloodSplash;
	public GameObject Big_Blood_Splash;
	public GameObject Blast_Effect;
	public GameObject DeadZombieParts;
	public GameObject Coins;
	public int Zombiehealth;
	public int Zombie_Kill_Points;
	bool isMissileKilled;

	/// <summary>
	/// Seconds left before a zombie that has come off the truck removes itself.
	/// </summary>
	public float LifeTime = 25f;




	// Use this for initialization
	void Start()
	{
		isMissileKilled = false;
		ZombiePosition = string.Empty;
	}

	// Update is called once per frame
	void Update()
	{
		LifeTime = LifeTime - Time.deltaTime;
		// The countdown runs even while the zombie rides the truck, but destruction waits until it
		// has no parent. A zombie knocked off after 25 seconds is removed the next frame.
		if (transform.parent == null && LifeTime <= 0) {
			Destroy(gameObject);
		}





		// Boost knocks every parented Enemy off the truck, turns on its gravity and marks all ten
		// seats free. Each enemy needs a Rigidbody for this to work.
		if (Perks_Handler_GP.isboostPressed) {

			GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
			foreach (GameObject enemy in enemies) {
				if (enemy.transform.parent != null) {
					enemy.transform.parent = null;
					enemy.GetComponent<Rigidbody> ().useGravity = true;
					ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition1Free = true;
					ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition2Free = true;
					ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition3Free = true;
					ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition4Free = true;
					ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition5Free = true;
					ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition6Free = true;
					ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition7Free = true;
					ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition8Free = true;
					ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition9Free = true;
					ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition10Free = true;

				}

			}
			Perks_Handler_GP.isboostPressed = false;
		}

		// EMP destroys every Enemy, this one included. Destroy takes effect at the end of the
		// frame, so the rest of this block still runs. The block then frees all seats and plays
		// the blast at the truck.
		if (Perks_Handler_GP.isEMPPressed) {

			GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
			foreach (GameObject enemy in enemies) {
				Destroy (enemy);
			}

			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition1Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition2Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition3Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition4Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition5Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition6Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition7Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition8Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition9Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition10Free = true;

			GameObject Big_Blood = Instantiate (Big_Blood_Splash, ZombieTruck.transform.position, ZombieTruck.transform.rotation);


			GameObject Blast = Instantiate (Blast_Effect, ZombieTruck.transform.position, ZombieTruck.transform.rotation);
			Sound_Handler.isMissile_Blasted = true;

			Destroy (Big_Blood, 0.8f);
			Destroy (Blast, 0.9f);

			Perks_Handler_GP.isEMPPressed = false;
		}






	}







	/// <summary>
	/// The three tag checks are separate, so each trigger is tested against every case.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
        
		// Every bullet takes 10 health, so a zombie with 30 health dies on the third hit; a dying
		// zombie takes no more hits.
		if (other.tag == "Bullet" && Zombiehealth > 0) {

			Zombiehealth = Zombiehealth - 10;
			if (Zombiehealth <= 0) {
				// Cancels a pending return-to-attack from an earlier hit so that it doesn't cut
				// into the death animation.
				CancelInvoke ("BackToAttack");
				transform.GetComponent<Animation> ().CrossFade ("Dead_2_Falling_Back");
				Instantiate (Coins, transform.position, transform.rotation);
				FreeSeat ();
				ScoreManager.ref_Kills++;
				ScoreManager.temp_Kills++;
				ScoreManager.ref_Points = ScoreManager.ref_Points + Zombie_Kill_Points;
				// Temp_Points holds only the latest kill's points, while ref_Points keeps the
				// running total.
				ScoreManager.Temp_Points = Zombie_Kill_Points;
				GameObject Deathblood = Instantiate (DeathBloodSplash, other.transform.position, other.transform.rotation);
				// The 1.5-second delay lets the fall play. In that time, health at or below zero
				// blocks further bullet and ram handling.
				Destroy (gameObject, 1.5f);
				Destroy (Deathblood, 0.5f);
                

			} else {
				transform.GetComponent<Animation> ().CrossFade ("Headshot");
				// After a non-fatal hit, the zombie goes back to a random attack one second later.
				Invoke ("BackToAttack", 1.0f);
			}

			// Every bullet hit leaves a splash, fatal or not. It is parented to the truck so that
			// it moves with it.
			GameObject blood = Instantiate (BloodSplash, other.transform.position, other.transform.rotation);
			blood.transform.parent = ZombieTruck.transform;
			Destroy (blood, 0.5f);
		}


		// A ram by the player kills at once whatever the health, unless the zombie is already dying,
		// and frees the seat named in ZombiePosition as a bullet kill does.
		if (other.tag == "Player" && Zombiehealth > 0) {

			// Destroy is deferred to the end of the frame, so the scoring and effects below still
			// run.
			Destroy (gameObject);
			FreeSeat ();
			ScoreManager.ref_Kills++;
			ScoreManager.temp_Kills++;
			ScoreManager.ref_Points = ScoreManager.ref_Points + Zombie_Kill_Points;
			ScoreManager.Temp_Points = Zombie_Kill_Points;
			// The splash and parts appear 8 units further along world z than the player.
			GameObject B_Blood = Instantiate (Big_Blood_Splash, new Vector3 (other.transform.position.x, other.transform.position.y, other.transform.position.z + 8), other.transform.rotation);
			Instantiate (Coins, transform.position, transform.rotation);
			Instantiate (DeadZombieParts, new Vector3 (other.transform.position.x, other.transform.position.y, other.transform.position.z + 8), other.transform.rotation);
			Destroy (B_Blood, 0.8f);
		}



		// A missile has no health check and gives no score. It clears every Enemy and all seats
		// like EMP, but places the blast at the missile.
		if (other.tag == "Missile") {

			GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
			foreach (GameObject enemy in enemies) {
				Destroy (enemy);
			}

			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition1Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition2Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition3Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition4Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition5Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition6Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition7Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition8Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition9Free = true;
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition10Free = true;

			GameObject Big_Blood = Instantiate (Big_Blood_Splash, other.transform.position, other.transform.rotation);


			GameObject Blast = Instantiate (Blast_Effect, other.transform.position, other.transform.rotation);
			Sound_Handler.isMissile_Blasted = true;

			Destroy (Big_Blood, 0.8f);
			Destroy (Blast, 0.9f);

		}




	}

	/// <summary>
	/// Frees only the seat named in ZombiePosition; an empty value frees none.
	/// </summary>
	void FreeSeat()
	{
		// Matches the seat name exactly, so any other text frees nothing.
		if (ZombiePosition == "pos1") {
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition1Free = true;
		} else if (ZombiePosition == "pos2") {
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition2Free = true;
		} else if (ZombiePosition == "pos3") {
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition3Free = true;
		} else if (ZombiePosition == "pos4") {
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition4Free = true;
		} else if (ZombiePosition == "pos5") {
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition5Free = true;
		} else if (ZombiePosition == "pos6") {
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition6Free = true;
		} else if (ZombiePosition == "pos7") {
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition7Free = true;
		} else if (ZombiePosition == "pos8") {
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition8Free = true;
		} else if (ZombiePosition == "pos9") {
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition9Free = true;
		} else if (ZombiePosition == "pos10") {
			ZombieTruck.GetComponent<TruckPositionInfo> ().IsPosition10Free = true;
		}
	}

	void BackToAttack()
	{
		// The integer overload leaves out the upper bound and returns 1, 2 or 3, each picking one
		// attack clip with equal chance.
		switch (Random.Range (1, 4)) {
		case 1:
			transform.GetComponent<Animation> ().Play ("Attack_3");
			break;
		case 2:
			transform.GetComponent<Animation> ().Play ("Attack_1");
			break;
		case 3:
			transform.GetComponent<Animation> ().Play ("Attack_2");
			break;
		case 4:
			transform.GetComponent<Animation> ().Play ("Attack_3");
			break;
        
			
		}

	}
}
