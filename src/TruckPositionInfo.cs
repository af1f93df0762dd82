/*
 * Spawns road hurdles from a zombie truck, with less time between hurdles as more zombies ride it.
 * A latch flag allows one spawn at a time. Start sets it to open after four seconds, Update closes
 * it when it places a hurdle, and the WaitforNextHurdle coroutine reopens it after a delay of 13
 * minus the zombie count. The ten seat flags are shared with ZombiePositionInfo, which sets them
 * back to free when zombies die or are knocked off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TruckPositionInfo : MonoBehaviour
{


	/// <summary>
	/// Seat flags for the ten riding spots. Start marks every seat free, and ZombiePositionInfo
	/// sets them back to true when a zombie on that seat is killed, blasted or knocked off.
	/// </summary>
	public bool IsPosition1Free { get; set; }
	public bool IsPosition2Free { get; set; }
	public bool IsPosition3Free { get; set; }
	public bool IsPosition4Free { get; set; }
	public bool IsPosition5Free { get; set; }
	public bool IsPosition6Free { get; set; }
	public bool IsPosition7Free { get; set; }
	public bool IsPosition8Free { get; set; }
	public bool IsPosition9Free { get; set; }
	public bool IsPosition10Free { get; set; }

	public GameObject[] TruckHurdles;
	public GameObject[] TruckHurdlesPositions;

	public static int ZombiesOnTruck;
	/// <summary>
	/// Starts true, so nothing spawns until allowFirstHurdle runs. While it is true, Update skips
	/// spawning. It stays true from each spawn until WaitforNextHurdle clears it.
	/// </summary>
	bool waitingForNextHurdle = true;
           



	void Start()
	{
		IsPosition10Free = true;
		IsPosition9Free = true;
		IsPosition8Free = true;
		IsPosition7Free = true;
		IsPosition6Free = true;
		IsPosition5Free = true;
		IsPosition4Free = true;
		IsPosition3Free = true;
		IsPosition2Free = true;
		IsPosition1Free = true;
		// Holds back the first hurdle for four seconds after the truck starts.
		Invoke ("allowFirstHurdle", 4f);
     
	}

	void allowFirstHurdle()
	{
		waitingForNextHurdle = false;
	}



	// Update is called once per frame
	void Update()
	{
		// Once the game is over, no hurdles spawn and the latch is left as it is.
		if (!Player_Health_Controller.ismygameover) {





			// The count comes from ZombiesHandler, and each case waits 13 minus that count
			// seconds. For example, with 4 zombies a hurdle appears and the next may come 9
			// seconds later. A count outside 1 to 10 matches no case and spawns nothing.
			switch (ZombiesHandler.ZombiesOnTruck) {
			// With no zombies aboard nothing spawns, but an open latch stays open, so a hurdle
			// appears on the first frame the count reaches 1.
			case 0:
				





				break;
			case 1:
				if (!waitingForNextHurdle) {
					// The latch closes before the spawn so that later frames in the same wait skip
					// this branch, keeping it to one hurdle per delay.
					waitingForNextHurdle = true;
					// Position and rotation come from one randomly picked spawn point. Both arrays
					// must be non-empty or indexing throws.
					Transform Spawn = TruckHurdlesPositions [Random.Range (0, TruckHurdlesPositions.Length)].transform;
					Instantiate (TruckHurdles [Random.Range (0, TruckHurdles.Length)], Spawn.position, Spawn.rotation);
					// One zombie gives the longest gap, 12 seconds.
					StartCoroutine (WaitforNextHurdle (12f));
				}
                    
				break;

			case 2:
				if (!waitingForNextHurdle) {
					waitingForNextHurdle = true;
					Transform Spawn = TruckHurdlesPositions [Random.Range (0, TruckHurdlesPositions.Length)].transform;
					Instantiate (TruckHurdles [Random.Range (0, TruckHurdles.Length)], Spawn.position, Spawn.rotation);
					StartCoroutine (WaitforNextHurdle (11f));
				}
				break;

			case 3:
				if (!waitingForNextHurdle) {
					waitingForNextHurdle = true;
					Transform Spawn = TruckHurdlesPositions [Random.Range (0, TruckHurdlesPositions.Length)].transform;
					Instantiate (TruckHurdles [Random.Range (0, TruckHurdles.Length)], Spawn.position, Spawn.rotation);
					StartCoroutine (WaitforNextHurdle (10f));
				}
				break;

			case 4:
				if (!waitingForNextHurdle) {
					waitingForNextHurdle = true;
					Transform Spawn = TruckHurdlesPositions [Random.Range (0, TruckHurdlesPositions.Length)].transform;
					Instantiate (TruckHurdles [Random.Range (0, TruckHurdles.Length)], Spawn.position, Spawn.rotation);
					StartCoroutine (WaitforNextHurdle (9f));
				}
				break;
			case 5:
				if (!waitingForNextHurdle) {
					waitingForNextHurdle = true;
					Transform Spawn = TruckHurdlesPositions [Random.Range (0, TruckHurdlesPositions.Length)].transform;
					Instantiate (TruckHurdles [Random.Range (0, TruckHurdles.Length)], Spawn.position, Spawn.rotation);
					StartCoroutine (WaitforNextHurdle (8f));
				}
				break;
			case 6:
				if (!waitingForNextHurdle) {
					waitingForNextHurdle = true;
					Transform Spawn = TruckHurdlesPositions [Random.Range (0, TruckHurdlesPositions.Length)].transform;
					Instantiate (TruckHurdles [Random.Range (0, TruckHurdles.Length)], Spawn.position, Spawn.rotation);
					StartCoroutine (WaitforNextHurdle (7f));
				}
				break;
			case 7:
				if (!waitingForNextHurdle) {
					waitingForNextHurdle = true;
					Transform Spawn = TruckHurdlesPositions [Random.Range (0, TruckHurdlesPositions.Length)].transform;
					Instantiate (TruckHurdles [Random.Range (0, TruckHurdles.Length)], Spawn.position, Spawn.rotation);
					StartCoroutine (WaitforNextHurdle (6f));
				}
				break;
			case 8:
				if (!waitingForNextHurdle) {
					waitingForNextHurdle = true;
					Transform Spawn = TruckHurdlesPositions [Random.Range (0, TruckHurdlesPositions.Length)].transform;
					Instantiate (TruckHurdles [Random.Range (0, TruckHurdles.Length)], Spawn.position, Spawn.rotation);
					StartCoroutine (WaitforNextHurdle (5f));
				}
				break;
			case 9:
				if (!waitingForNextHurdle) {
					waitingForNextHurdle = true;
					Transform Spawn = TruckHurdlesPositions [Random.Range (0, TruckHurdlesPositions.Length)].transform;
					Instantiate (TruckHurdles [Random.Range (0, TruckHurdles.Length)], Spawn.position, Spawn.rotation);
					StartCoroutine (WaitforNextHurdle (4f));
				}
				break;
			case 10:
				if (!waitingForNextHurdle) {
					waitingForNextHurdle = true;
					Transform Spawn = TruckHurdlesPositions [Random.Range (0, TruckHurdlesPositions.Length)].transform;
					Instantiate (TruckHurdles [Random.Range (0, TruckHurdles.Length)], Spawn.position, Spawn.rotation);
					// Ten zombies give the shortest gap, 3 seconds.
					StartCoroutine (WaitforNextHurdle (3f));
				}
				break;




			}
		}









	}

	/// <summary>
	/// Clears the latch after the given seconds so Update may spawn the next hurdle.
	/// </summary>
	IEnumerator WaitforNextHurdle (float seconds)
	{
		yield return new WaitForSeconds (seconds);
		// The latch reopens even if the game ended during the wait, but Update's game-over check
		// still stops any further spawn.
		waitingForNextHurdle = false;
	}



}
