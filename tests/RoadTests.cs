/*
 * Checks the road scene: the loadout carried over from the menu, spawning, fuel and health, hurdle
 * damage, game over, scores, shooting, perks and missile blasts. Tests either reach the road
 * through the menu with StartFromMenu, so that shop choices carry over, or open it with OpenRoad
 * after setting the game's static fields. Time moves only through Host.Frame and Host.Run, so each
 * assertion is tied to an exact span of play.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoadTests : SceneTest
{
	/// <summary>
	/// Clicks Play and then the given buttons, loads the next level and runs one frame so the road
	/// scene's objects exist before it is returned.
	/// </summary>
	static RoadScene StartFromMenu (params string[] clicks)
	{
		MenuScene menu = OpenMenu ();
		Click (menu, "Play");
		Click (menu, clicks);
		menu.LevelButtons.pressNextLevel ();
		Host.Frame (Frame);
		return Scenes.Road;
	}

	[Fact]
	public void TheShopsChoicesAreShownAndChangeWeaponWrapsWithinTheUnlockedGuns ()
	{
		// Owning car 2 and weapon 2 lets the shops pick them, and the arrows then choose car 2 and
		// weapon 1.
		PlayerPrefs.SetInt ("car", 2);
		PlayerPrefs.SetInt ("weapon", 2);
		MenuScene menu = OpenMenu ();
		Click (menu, "Play", "Mission0");
		menu.CarShop.Click_Right_Btn ();
		menu.CarShop.Click_Right_Btn ();
		Click (menu, "VehicleSelected");
		menu.WeaponShop.Click_Right_Btn ();
		Click (menu, "WeaponSelected", "Boost");
		menu.LevelButtons.pressNextLevel ();
		Host.Frame (Frame);
		Selection_Objects_Handler loadout = Scenes.Road.Loadout;
		Assert.Equal (new[] { 2 }, Active (loadout.Player_Cars));
		Assert.Equal (new[] { 1 }, Active (loadout.Player_Guns));
		Assert.True (loadout.Player_Camera.enabled);
		Assert.False (loadout.Bottle_Camera.enabled);
		// Change_Weapon steps through the owned tiers and wraps: it goes from 1 to 2, then back to
		// 0, since tier 2 is the highest owned.
		loadout.Change_Weapon ();
		Assert.Equal (new[] { 2 }, Active (loadout.Player_Guns));
		loadout.Change_Weapon ();
		Assert.Equal (new[] { 0 }, Active (loadout.Player_Guns));
	}

	[Fact]
	public void OnlyTheChosenMissionsPatchesAreShown ()
	{
		PlayerPrefs.SetInt ("totalcoins", 1000);
		Environment_Handler environment = StartFromMenu ("Mission2", "VehicleSelected", "WeaponSelected", "Boost").Environment;
		Assert.Equal (new[] { 2 }, Active (environment.Patch1));
		Assert.Equal (new[] { 2 }, Active (environment.Patch2));
	}

	[Fact]
	public void HurdlesZombiesAndDrumsAreSpawnedAheadOnTheirClocksUntilGameOver ()
	{
		RoadScene scene = OpenRoad ();
		float carZ = scene.Player.transform.position.z;
		// Hurdles start 250 and 260 ahead of the car, and zombies start 300 and 330 ahead, each
		// matched within one unit.
		Assert.Equal (new[] { 250f, 260f }, GameObject.FindGameObjectsWithTag ("Hurdles").Select (h => h.transform.position.z - carZ).OrderBy (z => z).ToArray (), new RoundedComparer ());
		Assert.Equal (new[] { 300f, 330f }, GameObject.FindGameObjectsWithTag ("Enemy").Select (h => h.transform.position.z - carZ).OrderBy (z => z).ToArray (), new RoundedComparer ());
		// A single drum starts 320 ahead, in a lane at x −20 or −30.
		GameObject drum = Assert.Single (GameObject.FindGameObjectsWithTag ("Petrol"));
		Assert.Equal (320f, drum.transform.position.z - carZ, 0);
		Assert.Contains (drum.transform.position.x, new[] { -20f, -30f });
		// There are 4 hurdles after 3 s and 10 after 15.5 s, while the drum count stays at one.
		Host.Run (3f);
		Assert.Equal (4, Tagged ("Hurdles"));
		Host.Run (12.5f);
		Assert.Equal (10, Tagged ("Hurdles"));
		Assert.Equal (1, Tagged ("Petrol"));
		// 15 s after game over no hurdles or drums remain, and the zombie count is unchanged.
		Player_Health_Controller.isGameOver = true;
		int zombies = Tagged ("Enemy");
		Host.Run (15f);
		Assert.Equal (0, Tagged ("Hurdles") + Tagged ("Petrol"));
		Assert.Equal (zombies, Tagged ("Enemy"));
	}

	class RoundedComparer : System.Collections.Generic.IEqualityComparer<float>
	{
		/// <summary>
		/// Floats under one unit apart count as equal. The hash is the same value for all floats,
		/// so near values are never told apart by hash.
		/// </summary>
		public bool Equals (float a, float b) { return System.Math.Abs (a - b) < 1f; }
		public int GetHashCode (float value) { return 0; }
	}

	[Fact]
	public void FuelDrainsAndPickupsRefillFuelAndHealth ()
	{
		RoadScene scene = OpenRoad ();
		// The petrol bar drains 0.02 a second, so it reads 0.98 after 1 s.
		Host.Run (1f);
		Assert.Equal (0.98f, scene.Health.Petrol_Bar.fillAmount, 3);
		// A drum spawned on the car refills the fuel to 1 within a frame.
		GameObject drum = Spawn (scene.Spawner.Petrol_Drum, scene.Player.transform.position);
		Host.Frame (Frame);
		Assert.Equal (1f, scene.Health.currentAmount, 2);
		Player_Health_Controller.Health_Damege_Value = 0.3f;
		Host.Frame (Frame);
		Assert.True (scene.Health.Fire_object.activeSelf);
		// Health at 0.3 shows fire. A medikit on the car adds 0.2 (0.3 to 0.5), and the fire is
		// off on the next frame.
		GameObject medikit = Scenes.Make ("Medikit", null, "Medikit");
		Scenes.Box (medikit, 1f, 1f, 1f, true);
		Scenes.Activate ();
		medikit.transform.position = scene.Player.transform.position;
		Host.Frame (Frame);
		Assert.Equal (0.5f, Player_Health_Controller.Health_Damege_Value, 3);
		Host.Frame (Frame);
		Assert.False (scene.Health.Fire_object.activeSelf);
	}

	static GameObject HurdleOnTheCar (RoadScene scene)
	{
		// Parenting keeps the hurdle on the car as it drives, so contact does not end by itself.
		GameObject hurdle = Spawn (scene.Spawner.left_Hurdles [0], scene.Player.transform.position);
		hurdle.transform.parent = scene.Player.transform;
		return hurdle;
	}

	[Fact]
	public void ThreeSecondsOnAHurdleKillUnlessGodModeIsOn ()
	{
		RoadScene scene = OpenRoad ();
		GameObject hurdle = HurdleOnTheCar (scene);
		hurdle.tag = "Untagged";
		Host.Run (4f);
		// Two seconds on the hurdle, a frame lifted 20 units off, then two more seconds still
		// leave health at 1, so leaving contact restarts the 3 s count.
		hurdle.tag = "Hurdles";
		Host.Run (2f);
		hurdle.transform.position += new Vector3 (0f, 20f, 0f);
		Host.Frame (Frame);
		hurdle.transform.position -= new Vector3 (0f, 20f, 0f);
		Host.Run (2f);
		Assert.Equal (1f, Player_Health_Controller.Health_Damege_Value);
		// God mode keeps health at 1 for 4 s on the hurdle, and by 8.2 s health is 0 and the game
		// is over.
		MM_Handler.perkNo = 3;
		ScoreManager.temp_Kills = 40;
		scene.Perks.PerkEffect ();
		Host.Run (4f);
		Assert.Equal (1f, Player_Health_Controller.Health_Damege_Value);
		Host.Run (4.2f);
		Assert.Equal (0f, Player_Health_Controller.Health_Damege_Value);
		Assert.True (Player_Health_Controller.isGameOver);
	}

	[Fact]
	public void AGamesCoinsJoinTheSavedTotalOnceAtGameOver ()
	{
		PlayerPrefs.SetInt ("totalcoins", 100);
		RoadScene scene = OpenRoad ();
		// 3 s on the hurdle is not yet game over, but at 3.1 s it is, and 50 points add 10 coins
		// (100 to 110).
		ScoreManager.Temp_Points = 50;
		HurdleOnTheCar (scene);
		Host.Run (3f);
		Assert.Equal (100, PlayerPrefs.GetInt ("totalcoins"));
		Host.Run (0.1f);
		Assert.True (Player_Health_Controller.isGameOver);
		Assert.Equal (110, PlayerPrefs.GetInt ("totalcoins"));
		// Setting 50 points again raises the coin text to 20, but the saved total stays at 110, so
		// it is added only once.
		ScoreManager.Temp_Points = 50;
		Host.Run (1f);
		Assert.Equal ("20", scene.Score.ref_Coins_text.text);
		Assert.Equal (110, PlayerPrefs.GetInt ("totalcoins"));
	}

	[Fact]
	public void GameOverCrashesTheCarAndStopsTyresThenDrums ()
	{
		RoadScene scene = OpenRoad ();
		Transform tyre = scene.Player.transform.FindChild ("TyreLF");
		Transform drum = GameObject.FindGameObjectsWithTag ("Petrol") [0].transform;
		// Zero health shows the effect, starts the crash animation, turns off the car controller
		// and turns on the camera's animator.
		Player_Health_Controller.Health_Damege_Value = 0f;
		Host.Frame (Frame);
		Assert.True (scene.Health.GameOverEffect.activeSelf);
		Animator crash = scene.Player.transform.FindChild ("FullDodgeCarExport").GetComponent<Animator> ();
		Assert.True (crash.enabled);
		Assert.Equal ("FullDodgeCarExport", crash.CurrentState);
		Assert.False (scene.Player.GetComponent<RCC_CarControllerV3> ().enabled);
		Assert.True (scene.Health.PlayerCamera.GetComponent<Animator> ().enabled);
		// The tyres stop at once, while the drum keeps turning until isGameOver is set, between
		// 3.4 and 3.6 s later.
		Vector3 tyreAngles = tyre.localEulerAngles;
		float drumAngle = drum.localEulerAngles.y;
		Host.Run (3.4f);
		Assert.False (Player_Health_Controller.isGameOver);
		Assert.Equal (tyreAngles, tyre.localEulerAngles);
		Assert.NotEqual (drumAngle, drum.localEulerAngles.y);
		Host.Run (0.2f);
		Assert.True (Player_Health_Controller.isGameOver);
		// The frame after the flag hides the effect, and the drum then stays still.
		Host.Frame (0.01f);
		Assert.False (scene.Health.GameOverEffect.activeSelf);
		drumAngle = drum.localEulerAngles.y;
		Host.Run (6f);
		Assert.Equal (drumAngle, drum.localEulerAngles.y);
		// The rigidbody turns kinematic between 6 and 6.5 s after the flag.
		Assert.False (scene.Player.GetComponent<Rigidbody> ().isKinematic);
		Host.Run (0.5f);
		Assert.True (scene.Player.GetComponent<Rigidbody> ().isKinematic);
	}

	[Fact]
	public void AnEmptyTankEndsTheGameAndAPauseStopsTheTyres ()
	{
		RoadScene scene = OpenRoad ();
		Transform tyre = scene.Player.transform.FindChild ("TyreLF");
		GamePlay_UI.isgamePause = true;
		Vector3 tyreAngles = tyre.localEulerAngles;
		Host.Frame (Frame);
		Assert.Equal (tyreAngles, tyre.localEulerAngles);
		// Paused tyres do not turn, and a near-empty tank ends the game within two frames.
		scene.Health.currentAmount = 0.0001f;
		Host.Frame (Frame);
		Host.Frame (Frame);
		Assert.True (Player_Health_Controller.ismygameover);
		Assert.True (scene.Health.GameOverEffect.activeSelf);
	}

	[Fact]
	public void ScoreTextsFollowTheCountersAndTheBestDistanceIsSaved ()
	{
		PlayerPrefs.SetInt ("distance", 3);
		RoadScene scene = OpenRoad ();
		// At 24 units a second, 1 s gives (int)24 / 10 = 2, which is below the saved 3, so 3
		// stays.
		Host.Run (1f);
		Assert.Equal (3, PlayerPrefs.GetInt ("distance"));
		Host.Run (1f);
		// The cast truncates the distance before the integer division: 48 units after 2 s give 4,
		// which replaces the saved 3.
		int distance = (int)Vector3.Distance (scene.Score.Start_Player_Position.transform.position, scene.Player.transform.position) / 10;
		Assert.Equal (distance.ToString (), scene.Score.ref_Distace_txt.text);
		Assert.Equal (distance, PlayerPrefs.GetInt ("distance"));
		// Texts follow the counters within two frames, with 50 points shown as 10 coins. Dropping
		// to 40 points leaves the coin text at 10.
		ScoreManager.ref_Points = 120;
		ScoreManager.ref_Kills = 7;
		ScoreManager.Temp_Points = 50;
		Host.Frame (Frame);
		Host.Frame (Frame);
		Assert.Equal ("120", scene.Score.ref_Points_txt.text);
		Assert.Equal ("7", scene.Score.ref_Kills_txt.text);
		Assert.Equal ("10", scene.Score.ref_Coins_text.text);
		ScoreManager.Temp_Points = 40;
		Host.Frame (Frame);
		Assert.Equal ("10", scene.Score.ref_Coins_text.text);
	}

	[Fact]
	public void FireShootsTheActiveWeaponEveryPointFourSecondsWhileTheHeatBarDrains ()
	{
		RoadScene scene = OpenRoad ();
		// The truck is hidden so it removes no bullets here.
		scene.Truck.SetActive (false);
		ShootEnemy shooter = scene.Shooter;
		// The first frame gives one bullet, at the first spawn point's z and at its height or one
		// unit above.
		shooter.Start_Fire ();
		Host.Frame (Frame);
		GameObject bullet = Assert.Single (GameObject.FindGameObjectsWithTag ("Bullet"));
		Vector3 spawn = shooter.bulletSpawan [0].transform.position;
		Assert.Equal (spawn.z, bullet.transform.position.z, 0);
		Assert.Contains (bullet.transform.position.y - spawn.y, new[] { 0f, 1f });
		// Shots come every 0.4 s, so 0.9 s gives bullets at 0, 0.4 and 0.8 s, and the heat bar
		// reads about 0.8.
		Host.Run (0.9f);
		Assert.Equal (3, Tagged ("Bullet"));
		Assert.Equal (0.81f, shooter.fillingbar.GetComponent<Image> ().fillAmount, 1);
		// After Stop_Fire no bullets follow and the bar refills past 90 within a second; 4 s later
		// all bullets are gone.
		shooter.Stop_Fire ();
		Host.Run (1f);
		Assert.Equal (3, Tagged ("Bullet"));
		Assert.True (shooter.currentAmount > 90f);
		Host.Run (4f);
		Assert.Equal (0, Tagged ("Bullet"));
	}

	[Fact]
	public void ADrainedBarStopsTheFireUntilItIsFullAgain ()
	{
		// Weapon 1 refills its bar at 12 a second.
		Weapon_Selection_Handler.activeWeaponNo = 1;
		RoadScene scene = OpenRoad ();
		scene.Truck.SetActive (false);
		ShootEnemy shooter = scene.Shooter;
		// A bar at 7 still gives one bullet, and a second Start_Fire a moment later adds none.
		shooter.currentAmount = 7f;
		shooter.Start_Fire ();
		shooter.Stop_Fire ();
		Assert.Equal (12f, shooter.fillspeed);
		Host.Run (1f);
		Assert.Equal (1, Tagged ("Bullet"));
		shooter.Start_Fire ();
		Host.Run (1f);
		Assert.Equal (1, Tagged ("Bullet"));
		Host.Run (9f);
		shooter.Start_Fire ();
		Host.Frame (Frame);
		Assert.Equal (1, Tagged ("Bullet"));
	}

	[Fact]
	public void ABulletSpeedsUpAlongItsForwardAxisAndIsRemovedOnTheTruck ()
	{
		RoadScene scene = OpenRoad ();
		scene.Shooter.Start_Fire ();
		Host.Frame (Frame);
		scene.Shooter.Stop_Fire ();
		Rigidbody bullet = GameObject.FindGameObjectsWithTag ("Bullet") [0].GetComponent<Rigidbody> ();
		float speed = bullet.velocity.magnitude;
		// Over 0.1 s the bullet speeds up along its forward axis. Within a second it is destroyed
		// on the truck, which the reference's bool conversion reports as false.
		Host.Run (0.1f);
		Assert.True (bullet.velocity.magnitude > speed);
		Assert.True (Vector3.Distance (bullet.velocity.normalized, bullet.transform.forward) < 1e-3f);
		Host.Run (1f);
		Assert.False (bullet);
		Assert.Equal (0, Tagged ("Bullet"));
	}

	[Theory]
	[InlineData (0, 20, false)]
	[InlineData (1, 35, false)]
	[InlineData (2, 40, true)]
	[InlineData (3, 40, false)]
	public void APerkFiresAtItsKillCountAndResetsIt (int perk, int kills, bool heavyWeapon)
	{
		// Each case sets a perk, its kill threshold, and weapon 3 for Destruction.
		MM_Handler.perkNo = perk;
		Weapon_Selection_Handler.activeWeaponNo = heavyWeapon ? 3 : 0;
		RoadScene scene = OpenRoad ();
		Perks_Handler_GP perks = scene.Perks;
		Assert.Same (perks.Perks [perk], perks.Perk_Image.sprite);
		// One kill short, PerkEffect only shows a notice naming the count and keeps the kills, and
		// the notice is gone within 2.1 s.
		ScoreManager.temp_Kills = kills - 1;
		perks.PerkEffect ();
		Assert.True (perks.notice_Text.enabled);
		Assert.Contains (kills.ToString (), perks.notice_Text.text);
		Assert.Equal (kills - 1, ScoreManager.temp_Kills);
		Host.Run (2.1f);
		Assert.False (perks.notice_Text.enabled);
		// At the threshold the kills reset to 0, and only that perk's flag is set (boost, EMP,
		// destruction, god mode).
		ScoreManager.temp_Kills = kills;
		perks.PerkEffect ();
		Assert.Equal (0, ScoreManager.temp_Kills);
		bool[] fired = { Perks_Handler_GP.isboostPressed, Perks_Handler_GP.isEMPPressed, Perks_Handler_GP.isDestructPressed, Perks_Handler_GP.isGodModePressed };
		Assert.Equal (new[] { perk }, Active (fired));
	}

	[Fact]
	public void DestructionNeedsTheHeavyWeaponAndFiresOneMissile ()
	{
		// With weapon 0 Destruction is refused at 50 kills, and the kills are kept.
		MM_Handler.perkNo = 2;
		RoadScene scene = OpenRoad ();
		ScoreManager.temp_Kills = 50;
		scene.Perks.PerkEffect ();
		Assert.Equal (50, ScoreManager.temp_Kills);
		// With weapon 3 it fires one missile and clears its flag, so later frames add none.
		Weapon_Selection_Handler.activeWeaponNo = 3;
		Host.Frame (Frame);
		scene.Perks.PerkEffect ();
		Host.Frame (Frame);
		Assert.Equal (1, Tagged ("Missile"));
		Assert.False (Perks_Handler_GP.isDestructPressed);
		Host.Frame (Frame);
		Assert.Equal (1, Tagged ("Missile"));
	}

	[Fact]
	public void GodModeLastsEightSecondsWithItsEffects ()
	{
		MM_Handler.perkNo = 3;
		RoadScene scene = OpenRoad ();
		// God mode and its effects are still on at 7.9 s and off at 8.1 s.
		ScoreManager.temp_Kills = 40;
		scene.Perks.PerkEffect ();
		Assert.True (scene.Perks.gode_Mode_Effects.activeSelf);
		Host.Run (7.9f);
		Assert.True (Perks_Handler_GP.isGodModePressed);
		Host.Run (0.2f);
		Assert.False (Perks_Handler_GP.isGodModePressed);
		Assert.False (scene.Perks.gode_Mode_Effects.activeSelf);
	}

	[Fact]
	public void AMissileBlastPlaysTheBlastSoundOnce ()
	{
		Weapon_Selection_Handler.activeWeaponNo = 3;
		RoadScene scene = OpenRoad ();
		// Missile bullet 3, spawned on a zombie, plays the blast sound exactly once.
		Spawn (scene.ZombiePrefab, new Vector3 (-40f, 0f, 50f));
		Host.Frame (Frame);
		Spawn (scene.Shooter.Bullets [3], new Vector3 (-40f, 0f, 50f));
		Host.Run (1f);
		Assert.Equal (1, Logged ("Sound: Blast"));
	}
}
