/*
 * Steps the road scene frame by frame to check truck speed, zombies taking the ten truck seats,
 * hurdle drops and flights, and kills by bullet, ram, missile and perk, with the score, coin and
 * seat bookkeeping after each. Tests begin from QuietRoad, seat riders with Board, place zombies
 * with Spawn and Ahead, and read seats through Free. Time moves only through Host.Frame and
 * Host.Run, so every expected distance and wait is counted in those steps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ZombieTests : SceneTest
{
	static RoadScene QuietRoad ()
	{
		RoadScene scene = OpenRoad ();
		// Stops further spawning and removes existing enemies; the following frame lets the
		// deferred Destroy calls take effect.
		scene.Spawner.CancelInvoke ("creation_Objects");
		foreach (GameObject zombie in GameObject.FindGameObjectsWithTag ("Enemy"))
			Object.Destroy (zombie);
		Host.Frame (Frame);
		return scene;
	}

	/// <summary>
	/// Spawns the zombies on the truck itself and steps two frames so they take seats; ten riders
	/// leave no seat free.
	/// </summary>
	static GameObject[] Board (RoadScene scene, int riders)
	{
		GameObject[] zombies = new GameObject[riders];
		for (int i = 0; i < riders; i++)
			zombies [i] = Spawn (scene.ZombiePrefab, scene.Truck.transform.position);
		Host.Frame (Frame);
		Host.Frame (Frame);
		return zombies;
	}

	static bool[] Free (RoadScene scene)
	{
		TruckPositionInfo t = scene.Truck.GetComponent<TruckPositionInfo> ();
		// Ten flags in seat order, true where that seat is free.
		return new[] { t.IsPosition1Free, t.IsPosition2Free, t.IsPosition3Free, t.IsPosition4Free, t.IsPosition5Free, t.IsPosition6Free, t.IsPosition7Free, t.IsPosition8Free, t.IsPosition9Free, t.IsPosition10Free };
	}

	static Vector3 Ahead (RoadScene scene, float z)
	{
		// Taken from the truck's position at call time, so a later call gives a different point
		// once the truck has moved.
		return scene.Truck.transform.position + new Vector3 (-4f, 0.5f, z);
	}

	[Fact]
	public void TheTruckDrivesAtTwentyOrAtEightyNearTheCar ()
	{
		RoadScene scene = OpenRoad ();
		Transform truck = scene.Truck.transform;
		float z = truck.position.z;
		Host.Run (1f);
		// At 20 units per second, one second moves the truck 20 along z.
		Assert.Equal (20f, truck.position.z - z, 0);
		Assert.Equal (38f, ZombiesCarHandling.playerdistance, 0);
		// Put 20 behind the car, the truck covers 38 to 40 units in 0.5 s, about 80 per second.
		truck.position = scene.Player.transform.position - new Vector3 (0f, 0f, 20f);
		z = truck.position.z;
		Host.Run (0.5f);
		Assert.InRange (truck.position.z - z, 38f, 40f);
	}

	[Fact]
	public void AZombieNearTheTruckRunsAtItAndTakesTheFirstFreeSeat ()
	{
		RoadScene scene = QuietRoad ();
		Board (scene, 1);
		GameObject zombie = Spawn (scene.ZombiePrefab, Ahead (scene, 50f));
		Host.Run (2f);
		Assert.Same (scene.Truck.transform, zombie.transform.parent);
		// The boarded rider already holds the first seat, so this zombie lands on child "1" and is
		// labelled "pos2".
		Transform seat = scene.Truck.transform.FindChild ("ZomibesPosition").FindChild ("1");
		Assert.True (Vector3.Distance (seat.position, zombie.transform.position) < 1e-3f);
		Assert.Equal (new[] { 2, 3, 4, 5, 6, 7, 8, 9 }, Active (Free (scene)));
		Assert.Equal ("pos2", zombie.GetComponent<ZombiePositionInfo> ().ZombiePosition);
		Assert.True (zombie.GetComponent<Animation> ().IsPlaying ("Attack_2"));
		Assert.Equal (2, ZombiesHandler.ZombiesOnTruck);
		Vector3 toCar = (scene.Player.transform.position - zombie.transform.position).normalized;
		Assert.True (Vector3.Distance (toCar, zombie.transform.forward) < 1e-3f);
	}

	[Fact]
	public void AZombieStaysPutBeyondSeventyUnitsOrWhenNoSeatIsFree ()
	{
		RoadScene scene = QuietRoad ();
		GameObject far = Spawn (scene.ZombiePrefab, Ahead (scene, 100f));
		Host.Run (0.5f);
		// Ahead now includes the 20 × 0.5 = 10 units the truck drove, so subtracting 10 gives the
		// spawn z: the zombie has not moved.
		Assert.Equal (Ahead (scene, 100f).z - 10f, far.transform.position.z, 0);
		// Every seat is now taken, so the nearer zombie stays at its start.
		Board (scene, 10);
		GameObject near = Spawn (scene.ZombiePrefab, Ahead (scene, 50f));
		Vector3 start = near.transform.position;
		Host.Run (0.5f);
		Assert.Equal (start, near.transform.position);
		Assert.Equal (new int[0], Active (Free (scene)));
	}

	/// <summary>When each truck hurdle first appears, in seconds from now.</summary>
	static List<float> HurdleDrops (float seconds)
	{
		HashSet<GameObject> seen = new HashSet<GameObject> ();
		List<float> drops = new List<float> ();
		// Each hurdle is timed by the frame it is first seen in, so every time is a multiple of
		// Frame.
		for (int frame = 1; frame <= seconds / Frame; frame++) {
			Host.Frame (Frame);
			foreach (GameObject hurdle in GameObject.FindGameObjectsWithTag ("TruckHurdles"))
				if (seen.Add (hurdle))
					drops.Add (frame * Frame);
		}
		return drops;
	}

	[Theory]
	[InlineData (1, 12f)]
	[InlineData (10, 3f)]
	public void TheTruckDropsHurdlesFasterWithMoreZombiesAboard (int riders, float wait)
	{
		RoadScene scene = QuietRoad ();
		Board (scene, riders);
		// The 4 s first wait, the gap and 0.5 s of slack leave room for exactly two drops.
		List<float> drops = HurdleDrops (4f + wait + 0.5f);
		Assert.Equal (2, drops.Count);
		// Adding the three frames stepped by QuietRoad and Board gives the 4 s first drop; one
		// rider then waits 12 s for the next, ten riders only 3 s.
		Assert.Equal (4f, drops [0] + 3 * Frame, 1);
		Assert.Equal (wait, drops [1] - drops [0], 1);
	}

	[Fact]
	public void NoHurdleDropsWithAnEmptyTruckOrAfterGameOver ()
	{
		QuietRoad ();
		Assert.Empty (HurdleDrops (6f));
		// With the game-over flag set, even a boarded truck drops nothing.
		Player_Health_Controller.ismygameover = true;
		Board (Scenes.Road, 1);
		Assert.Empty (HurdleDrops (6f));
	}

	[Fact]
	public void ATruckHurdleLeavesTheTruckFliesAtTheCarAndBreaksTheMirror ()
	{
		RoadScene scene = QuietRoad ();
		scene.Control.turnSpeed = 2.5f;		// the car keeps pace with the truck, 34 ahead
		GameObject prefab = scene.Truck.GetComponent<TruckPositionInfo> ().TruckHurdles [0];
		GameObject hurdle = Spawn (prefab, scene.Truck.transform.position + new Vector3 (0f, 0.5f, 6f));
		hurdle.transform.parent = scene.Truck.transform;
		Host.Frame (Frame);
		// One frame after being parented, the hurdle is released with forward speed 50.02.
		Assert.Null (hurdle.transform.parent);
		Assert.Equal (50.02f, hurdle.GetComponent<Rigidbody> ().velocity.z, 3);
		Host.Run (1.5f);
		Assert.True (GamePlay_UI.ismirrorbreak);
		// The car runs 34 ahead, so within 1.5 s the hurdle reaches it, breaks the mirror and is
		// destroyed.
		Assert.False (hurdle);
		GameObject aside = Spawn (prefab, scene.Truck.transform.position + new Vector3 (-30f, 0.5f, 6f));
		// A hurdle 30 to the side misses; it exists at 9.9 s and is gone by 10.1 s.
		Host.Run (9.9f);
		Assert.True (aside);
		Host.Run (0.2f);
		Assert.False (aside);
		scene.Truck.transform.position -= new Vector3 (0f, 0f, 10f);
		GameObject behind = Spawn (prefab, scene.Truck.transform.position);
		Host.Frame (Frame);
		Host.Frame (Frame);
		Assert.False (behind);
	}

	[Fact]
	public void BulletsTakeTenHealthEachAndTheThirdKillsTheZombie ()
	{
		RoadScene scene = QuietRoad ();
		GameObject zombie = Board (scene, 1) [0];
		Animation animation = zombie.GetComponent<Animation> ();
		Spawn (scene.Shooter.Bullets [0], zombie.transform.position);
		Host.Frame (Frame);
		// One bullet takes 10, leaving 20, so the zombie starts at 30.
		Assert.Equal (20, zombie.GetComponent<ZombiePositionInfo> ().Zombiehealth);
		Assert.True (animation.IsPlaying ("Headshot"));
		Host.Run (1f);
		Assert.False (animation.IsPlaying ("Headshot"));
		Spawn (scene.Shooter.Bullets [0], zombie.transform.position);
		Host.Frame (Frame);
		Spawn (scene.Shooter.Bullets [0], zombie.transform.position);
		Host.Frame (Frame);
		// Bullets two and three bring health to zero and start the fall.
		Assert.True (animation.IsPlaying ("Dead_2_Falling_Back"));
		// A fourth bullet and a move onto the car follow, yet the kill, 50 points and coin count
		// once.
		Spawn (scene.Shooter.Bullets [0], zombie.transform.position);
		zombie.transform.position = scene.Player.transform.position;
		Host.Frame (Frame);
		Assert.Equal (10, Active (Free (scene)).Length);
		Assert.Equal (1, ScoreManager.ref_Kills);
		Assert.Equal (1, ScoreManager.temp_Kills);
		Assert.Equal (50, ScoreManager.ref_Points);
		Assert.Equal (1, Tagged ("Coin"));
		Host.Run (1.4f);
		// The body lasts between 1.4 s and 1.6 s after the kill.
		Assert.True (zombie);
		Host.Run (0.2f);
		Assert.False (zombie);
	}

	[Fact]
	public void ARamKillsAtOnceAndAZombieOffTheTruckLastsItsLifeTime ()
	{
		RoadScene scene = QuietRoad ();
		// A zombie on the car dies within one frame, scoring a kill and a coin.
		GameObject rammed = Spawn (scene.ZombiePrefab, scene.Player.transform.position);
		Host.Frame (Frame);
		Assert.False (rammed);
		Assert.Equal (1, ScoreManager.ref_Kills);
		Assert.Equal (1, Tagged ("Coin"));
		GameObject rider = Board (scene, 1) [0];
		GameObject loose = Spawn (scene.ZombiePrefab, Ahead (scene, 200f));
		rider.GetComponent<ZombiePositionInfo> ().LifeTime = 0.5f;
		loose.GetComponent<ZombiePositionInfo> ().LifeTime = 0.5f;
		// Past both 0.5 s LifeTimes only the zombie off the truck is destroyed.
		Host.Run (0.6f);
		Assert.True (rider);
		Assert.False (loose);
	}

	[Fact]
	public void AMissileKillsEveryZombieAndFreesEverySeat ()
	{
		RoadScene scene = QuietRoad ();
		GameObject[] riders = Board (scene, 2);
		Spawn (scene.ZombiePrefab, Ahead (scene, 200f));
		// One Bullets[3] hit on a rider removes both riders and the zombie 200 ahead.
		Spawn (scene.Shooter.Bullets [3], riders [1].transform.position);
		Host.Frame (Frame);
		Assert.Equal (0, Tagged ("Enemy"));
		Assert.Equal (10, Active (Free (scene)).Length);
	}

	[Fact]
	public void BoostThrowsTheRidersOffAndEmpRemovesEveryZombie ()
	{
		RoadScene scene = QuietRoad ();
		GameObject[] riders = Board (scene, 2);
		ScoreManager.temp_Kills = 20;
		// Here PerkEffect unparents the riders, turns on their gravity and frees their seats.
		scene.Perks.PerkEffect ();
		Host.Frame (Frame);
		Assert.All (riders, r => Assert.Null (r.transform.parent));
		Assert.All (riders, r => Assert.True (r.GetComponent<Rigidbody> ().useGravity));
		Assert.Equal (10, Active (Free (scene)).Length);
		Board (scene, 2);
		// With perkNo 1 the perk removes every zombie; the Blast sound is logged a frame later.
		MM_Handler.perkNo = 1;
		ScoreManager.temp_Kills = 35;
		scene.Perks.PerkEffect ();
		Host.Frame (Frame);
		Assert.Equal (0, Tagged ("Enemy"));
		Assert.Equal (10, Active (Free (scene)).Length);
		Host.Frame (Frame);
		Assert.Equal (1, Logged ("Sound: Blast"));
	}
}
