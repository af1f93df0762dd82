/*
 * Builds the menu scene (build index 0) and the road scene (build index 1) as object trees
 * carrying the game's scripts, with each script's fields set as its inspector would set them. Open
 * subscribes Load to SceneManager.sceneLoaded the first time, then loads the index. Load clears
 * Menu and Road and fills at most one of them, so a caller can tell the open scene by which one is
 * not null. Make creates roots inactive and queues them in building, and Activate switches the
 * queued roots on only after a build has wired every field. Prefab takes its object off that
 * queue, so it stays inactive as a template.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The menu scene's scripts, as the host wired them.</summary>
public class MenuScene
{
	public MM_Handler Menu;
	public Mission_Handler Missions;
	public Perks_Handler Perks;
	/// <summary>
	/// Program.Press and Describe check whether this shop's VehicleWindow is active to choose
	/// between it and WeaponShop for left, right and buy.
	/// </summary>
	public Vehicle_Selection_Controller CarShop;
	public Weapon_Selection_Handler WeaponShop;
	public Help Help;
	public RotateCar ShowroomCar;
	/// <summary>
	/// The buttons script sits on the Start object inside StartWindow; the Exit object beside it
	/// carries no script, and Program calls this script's pressExit for it.
	/// </summary>
	public buttons LevelButtons;
}

/// <summary>The road scene's objects and scripts, as the host wired them.</summary>
public class RoadScene
{
	public GameObject Player, Truck, ZombiePrefab;
	public Player_Health_Controller Health;
	public playerCarControl Control;
	public ShootEnemy Shooter;
	public Selection_Objects_Handler Loadout;
	public ScoreManager Score;
	public ObjectsInstantiateHandler Spawner;
	public Perks_Handler_GP Perks;
	public Sound_Handler Sound;
	public Environment_Handler Environment;
	public Road_Generator RoadGenerator;
}

/// <summary>
/// The host's part: builds each scene's objects from the real scripts, wired as the scene's inspector would
/// wire them, with blank placeholders for art. A menu button is an object of the button's name under what shows it.
/// </summary>
public static class Scenes
{
	public static MenuScene Menu;
	public static RoadScene Road;
	/// <summary>
	/// Keeps repeated Open calls from subscribing Load again, which would build the scene once per
	/// handler.
	/// </summary>
	static bool listening;
	static readonly List<GameObject> building = new List<GameObject> ();

	/// <summary>Loads a scene, building it as the host does.</summary>
	public static void Open (int buildIndex)
	{
		if (!listening) {
			SceneManager.sceneLoaded += Load;
			listening = true;
		}
		SceneManager.LoadScene (buildIndex);
	}

	/// <summary>
	/// Runs for every load, including loads that game code makes through Application.LoadLevel; any
	/// index other than 0 or 1 leaves both fields null, which Program.Describe reports as an empty
	/// scene.
	/// </summary>
	static void Load (Scene scene)
	{
		Menu = null;
		Road = null;
		if (scene.buildIndex == 0)
			Menu = BuildMenu ();
		else if (scene.buildIndex == 1)
			Road = BuildRoad ();
	}

	/// <summary>A scene object; roots stay inactive until Activate, so their scripts wake with their fields set.</summary>
	public static GameObject Make (string name, GameObject parent = null, string tag = "Untagged")
	{
		// A child takes its parent's position before being parented, so it starts at the same
		// world point until an At call moves it; children are not queued and come on with their
		// root.
		GameObject go = new GameObject (name);
		go.tag = tag;
		if (parent == null) {
			go.SetActive (false);
			building.Add (go);
		} else {
			go.transform.position = parent.transform.position;
			go.transform.parent = parent.transform;
		}
		return go;
	}

	/// <summary>A prefab: an object that the host keeps inactive.</summary>
	public static GameObject Prefab (string name, string tag = "Untagged")
	{
		// Taken back off the queue that Make filled, so Activate never switches it on; the tag is
		// what searches such as Describe's for Enemy and Petrol go by.
		GameObject go = Make (name, null, tag);
		building.Remove (go);
		return go;
	}

	public static GameObject At (GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	public static BoxCollider Box (GameObject go, float x, float y, float z, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = new Vector3 (x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	public static Text Label (string name, GameObject parent)
	{
		return Make (name, parent).AddComponent<Text> ();
	}

	/// <summary>
	/// Makes one child per name, in the order given, so index i of the result is the object named
	/// by names[i].
	/// </summary>
	static GameObject[] Children (GameObject parent, params string[] names)
	{
		GameObject[] children = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
			children [i] = Make (names [i], parent);
		return children;
	}

	/// <summary>
	/// Turns each object off itself; used before Activate so these objects stay hidden once their
	/// root comes on.
	/// </summary>
	static GameObject[] Hidden (GameObject[] objects)
	{
		foreach (GameObject go in objects)
			go.SetActive (false);
		return objects;
	}

	/// <summary>Activates the scene objects built since the last call, in the order they were made.</summary>
	public static void Activate ()
	{
		foreach (GameObject go in building.ToArray ())
			go.SetActive (true);
		building.Clear ();
	}

	/// <summary>
	/// The MainMenu canvas holds MM_Handler, Help and every window; each button is an empty object
	/// named as Program presses it, placed under the window that shows it, and Program.OnScreen
	/// searches the canvas for these names.
	/// </summary>
	public static MenuScene BuildMenu ()
	{
		MenuScene scene = new MenuScene ();
		GameObject canvas = Make ("MainMenu");
		MM_Handler menu = scene.Menu = canvas.AddComponent<MM_Handler> ();
		menu.ref_Audio_Source = canvas.AddComponent<AudioSource> ();
		menu.ref_Btn_Sound = new AudioClip { name = "ButtonClick" };
		// Six windows in this order: MainWindow at 0, then missions, cars, weapons and perks, and
		// StartWindow at 5; the indexes below pick them out by position.
		menu.WindowLength = Children (canvas, "MainWindow", "MissionWindow", "VehicleWindow", "WeaponWindow", "PerkWindow", "StartWindow");
		// Back sits directly under the canvas rather than in a window; Describe reports its
		// activeSelf.
		menu.BackButton = Make ("Back", canvas);
		Children (menu.WindowLength [0], "Play", "More", "Rate", "btnHelp");
		menu.Total_Coins = Label ("Coins", canvas);
		menu.Mission1Value = 500;
		menu.Mission2Value = 1000;

		GameObject missions = menu.WindowLength [1];
		scene.Missions = missions.AddComponent<Mission_Handler> ();
		scene.Missions.Mission_Locks = Children (missions, "Mission1Lock", "Mission2Lock", "Mission3Lock");
		scene.Missions.Total_Coins = Label ("Coins", missions);
		Children (missions, "Mission0", "Mission1", "Mission2");

		GameObject cars = menu.WindowLength [2];
		Vehicle_Selection_Controller carShop = scene.CarShop = cars.AddComponent<Vehicle_Selection_Controller> ();
		GameObject showroom = Make ("Showroom", cars);
		scene.ShowroomCar = showroom.AddComponent<RotateCar> ();
		// Cars are kept in order, Car0 to Car2, so an index into total_Cars is the car number that
		// Describe prints through activeCarNo.
		carShop.total_Cars = Children (showroom, "Car0", "Car1", "Car2");
		carShop.Buy_Pannel = Make ("BuyPanel", cars);
		// The price label and the buy object both sit under Buy_Pannel, so hiding the panel hides
		// both; Describe prints the price while the panel is active and "owned" otherwise.
		carShop.Price_Text = Label ("Price", carShop.Buy_Pannel);
		Make ("buy", carShop.Buy_Pannel);
		carShop.Select_btn = Make ("VehicleSelected", cars);
		Children (cars, "left", "right");
		carShop.Total_Coins = Label ("Coins", cars);
		// Only cars 1 and 2 get a value, 1000 and 2000; no field is set for Car0.
		carShop.car1_value = 1000;
		carShop.car2_value = 2000;

		GameObject weapons = menu.WindowLength [3];
		Weapon_Selection_Handler weaponShop = scene.WeaponShop = weapons.AddComponent<Weapon_Selection_Handler> ();
		weaponShop.total_Weapons = Children (weapons, "Weapon0", "Weapon1", "Weapon2", "Weapon3");
		weaponShop.Buy_Pannel = Make ("BuyPanel", weapons);
		weaponShop.Price_Text = Label ("Price", weaponShop.Buy_Pannel);
		Make ("buy", weaponShop.Buy_Pannel);
		weaponShop.Select_btn = Make ("WeaponSelected", weapons);
		Children (weapons, "left", "right");
		weaponShop.Total_Coins = Label ("Coins", weapons);
		weaponShop.Weapon1_value = 500;
		weaponShop.Weapon2_value = 1000;
		weaponShop.Weapon3_value = 1500;
		weaponShop.Weapon4_value = 2000;

		GameObject perks = menu.WindowLength [4];
		scene.Perks = perks.AddComponent<Perks_Handler> ();
		// Locks and buttons follow the same perk order: Boost, EMP, Destruction, then god mode.
		scene.Perks.Perks_Locks = Children (perks, "BoostLock", "EMPLock", "DestructionLock", "GodModeLock");
		Children (perks, "Boost", "EMP", "Destruction", "godMode");

		scene.LevelButtons = Make ("Start", menu.WindowLength [5]).AddComponent<buttons> ();
		Make ("Exit", menu.WindowLength [5]);

		// Help is added to the canvas rather than to helpWindow, so the script stays enabled while
		// that window is hidden.
		Help help = scene.Help = canvas.AddComponent<Help> ();
		help.helpWindow = Make ("HelpWindow", canvas);
		GameObject[] pages = Children (help.helpWindow, "Help1", "Help2", "Help3", "Help4");
		help.help1 = pages [0];
		help.help2 = pages [1];
		help.help3 = pages [2];
		help.help4 = pages [3];
		Children (help.helpWindow, "btnNext", "btnBack", "btnOk");
		// Pages 2 to 4 and the whole help window start off, so the first page is the one shown
		// when help opens.
		Hidden (new[] { pages [1], pages [2], pages [3], help.helpWindow });
		// Of the six windows, only MainWindow at index 0 starts shown.
		Hidden (new[] { menu.WindowLength [1], menu.WindowLength [2], menu.WindowLength [3], menu.WindowLength [4], menu.WindowLength [5] });
		Activate ();
		return scene;
	}

	/// <summary>
	/// Roots are made, and so activated, in this order: PlayerCar, GamePlayUI, StartPosition,
	/// ScoreManager, ZombieTruck, ObjectsInstantiateHandler, PerksHandler, SoundHandler,
	/// Environment, Road, ResetScene; bullets, hurdles, the zombie, its effects, the coin and the
	/// drum are prefabs and stay inactive.
	/// </summary>
	public static RoadScene BuildRoad ()
	{
		RoadScene scene = new RoadScene ();

		// The car starts at x -24, the same point as StartPosition below; the truck, its seats and
		// the hurdle points are placed relative to this x.
		GameObject player = scene.Player = At (Make ("PlayerCar", null, "Player"), -24f, -0.443f, 0f);
		player.AddComponent<Rigidbody> ();
		Box (player, 4f, 2f, 4f, false);
		player.AddComponent<RCC_CarControllerV3> ();
		At (Make ("FullDodgeCarExport", player), -24f, -0.443f, 0f).AddComponent<Animator> ().enabled = false;
		// The camera sits 4.443 above the car's origin and 8 behind it; Selection_Objects_Handler
		// gets it and BottleCamera as its two cameras.
		GameObject camera = At (Make ("PlayerCamera", player), -24f, 4f, -8f);
		camera.AddComponent<Camera> ();
		camera.AddComponent<Animator> ().enabled = false;
		GameObject bottleCamera = Make ("BottleCamera", player);
		bottleCamera.AddComponent<Camera> ();

		GameObject hud = Make ("GamePlayUI");
		// Health is on the car itself; its two bars are Images under the HUD, and Describe prints
		// their fillAmount as health and petrol.
		Player_Health_Controller health = scene.Health = player.AddComponent<Player_Health_Controller> ();
		health.Player_Health_Bar = Make ("HealthBar", hud).AddComponent<Image> ();
		health.Petrol_Bar = Make ("PetrolBar", hud).AddComponent<Image> ();
		health.currentAmount = 1f;
		health.Detection_speed = 0.02f;
		health.Fire_object = Make ("Fire", player);
		health.Hit_Effect = Make ("HitEffect", player);
		health.GameOverEffect = Make ("GameOverEffect", player);
		health.PlayerCamera = camera;
		health.Force = 10f;

		playerCarControl control = scene.Control = player.AddComponent<playerCarControl> ();
		control.carSpeed = 8f;
		control.turnSpeed = 3f;				// 24 a second: a drum spawned 320 ahead is reached before its 15 s are up
		control.tilt = 1f;
		control.steerAngle = 5f;
		// The car's starting x of -24 lies between these two values.
		control.limits = new[] { -32f, -15f };

		ShootEnemy shooter = scene.Shooter = player.AddComponent<ShootEnemy> ();
		Selection_Objects_Handler loadout = scene.Loadout = player.AddComponent<Selection_Objects_Handler> ();
		loadout.Player_Guns = Children (player, "Gun0", "Gun1", "Gun2", "Gun3");
		// Only Gun0 stays shown.
		Hidden (new[] { loadout.Player_Guns [1], loadout.Player_Guns [2], loadout.Player_Guns [3] });
		loadout.Player_Cars = Children (player, "Car0", "Car1", "Car2");
		loadout.Player_Camera = camera.GetComponent<Camera> ();
		loadout.Bottle_Camera = bottleCamera.GetComponent<Camera> ();
		shooter.Bullets = new GameObject[4];
		shooter.bulletSpawan = new GameObject[4];
		// Index i pairs Bullets[i] with a spawn point under Player_Guns[i]: indexes 0 to 2 are
		// bullets tagged Bullet, and index 3 is a missile tagged Missile. The 180-degree turn
		// about y points each spawn's forward along -z, toward the truck.
		for (int i = 0; i < 4; i++) {
			GameObject bullet = shooter.Bullets [i] = Prefab (i < 3 ? "Bullet" + i : "Missile", i < 3 ? "Bullet" : "Missile");
			bullet.AddComponent<Shooting> ().speed = 200;
			bullet.AddComponent<Rigidbody> ();
			Box (bullet, 1f, 1f, 1f, true);
			// Spawn points sit 3 behind the car's origin and 1 above it (0.557 against -0.443).
			GameObject spawn = shooter.bulletSpawan [i] = At (Make ("BulletSpawn", loadout.Player_Guns [i]), -24f, 0.557f, -3f);
			spawn.transform.rotation = Quaternion.Euler (0f, 180f, 0f);
		}
		shooter.fillingbar = Make ("HeatBar", hud).transform;
		shooter.fillingbar.gameObject.AddComponent<Image> ();
		shooter.currentAmount = 100f;
		shooter.fillspeed = 20f;
		foreach (GameObject tyre in Children (player, "TyreLF", "TyreRF", "TyreLB", "TyreRB"))
			tyre.AddComponent<Rotate_Tyre> ();

		GameObject start = At (Make ("StartPosition"), -24f, -0.443f, 0f);
		ScoreManager score = scene.Score = Make ("ScoreManager").AddComponent<ScoreManager> ();
		score.ref_Points_txt = Label ("Points", hud);
		score.ref_Coins_text = Label ("Coins", hud);
		score.ref_Distace_txt = Label ("Distance", hud);
		score.ref_Kills_txt = Label ("Kills", hud);
		score.Start_Player_Position = start;
		score.Player = player;

		// The truck starts 34 behind the car on the same x; its trigger box is 6 wide, 3 tall and
		// 10 long.
		GameObject truck = scene.Truck = At (Make ("ZombieTruck", null, "Zombie"), -24f, 0f, -34f);
		Box (truck, 6f, 3f, 10f, true);
		truck.AddComponent<ZombiesCarHandling> ().Playercar = player;
		TruckPositionInfo seats = truck.AddComponent<TruckPositionInfo> ();
		GameObject markers = Make ("ZomibesPosition", truck);
		// Ten seat markers named 0 to 9: even i at x -24.5 and odd i at -23.5, with z = -30 - (i /
		// 2) * 2 by integer division. So i 0 and 1 sit at z -30, i 2 and 3 at -32, and so on down
		// to i 8 and 9 at -38: five rows of two, from 4 ahead of the truck's origin at -34 to 4
		// behind it.
		for (int i = 0; i < 10; i++)
			At (Make (i.ToString (), markers), -24f + (i % 2 == 0 ? -0.5f : 0.5f), 2f, -30f - i / 2 * 2f);
		// Two hurdle points, one unit to either side of the truck's x and 6 ahead of its origin.
		seats.TruckHurdlesPositions = new[] { At (Make ("HurdlePositionL", truck), -25f, 0.5f, -28f), At (Make ("HurdlePositionR", truck), -23f, 0.5f, -28f) };
		Make ("TruckBody", truck);
		GameObject truckHurdle = Prefab ("TruckHurdle", "TruckHurdles");
		// The hurdle's rb is its own Rigidbody, and its box is solid rather than a trigger.
		truckHurdle.AddComponent<TruckHurdlesHandler> ().rb = truckHurdle.AddComponent<Rigidbody> ();
		Box (truckHurdle, 1f, 1f, 1f, false);
		seats.TruckHurdles = new[] { truckHurdle };

		// Tagged Enemy: Describe counts objects with this tag that are parented to the truck as
		// zombies on the truck.
		GameObject zombie = scene.ZombiePrefab = Prefab ("Zombie", "Enemy");
		ZombiesHandler chaser = zombie.AddComponent<ZombiesHandler> ();
		chaser.ZombieTruck = truck;
		chaser.PlayerCar = player;
		ZombiePositionInfo info = zombie.AddComponent<ZombiePositionInfo> ();
		info.ZombieTruck = truck;
		info.BloodSplash = Prefab ("BloodSplash", "Blood");
		info.DeathBloodSplash = Prefab ("DeathBloodSplash", "Blood");
		info.Big_Blood_Splash = Prefab ("BigBloodSplash", "Blood");
		info.Blast_Effect = Prefab ("BlastEffect");
		info.DeadZombieParts = Prefab ("DeadZombieParts");
		info.Coins = Prefab ("Coin", "Coin");
		info.Zombiehealth = 30;
		info.Zombie_Kill_Points = 50;
		zombie.AddComponent<Animation> ();
		zombie.AddComponent<Rigidbody> ();
		Box (zombie, 2f, 4f, 3f, true);

		ObjectsInstantiateHandler spawner = scene.Spawner = Make ("ObjectsInstantiateHandler").AddComponent<ObjectsInstantiateHandler> ();
		// Both sides get the same single zombie prefab, and each side gets one hurdle prefab.
		spawner.right_Hurdles = new[] { Hurdle ("RightHurdle") };
		spawner.left_Hurdles = new[] { Hurdle ("LeftHurdle") };
		spawner.right_Zombies = new[] { zombie };
		spawner.left_Zombies = new[] { zombie };
		spawner.PlayerCar = player;
		// Tagged Petrol, the tag Describe searches to report the nearest drum ahead of the car.
		GameObject drum = spawner.Petrol_Drum = Prefab ("PetrolDrum", "Petrol");
		drum.AddComponent<Petrol_Drum_Rotation> ();
		Box (drum, 1f, 2f, 1f, true);

		Perks_Handler_GP perks = scene.Perks = Make ("PerksHandler").AddComponent<Perks_Handler_GP> ();
		// Four sprites in the menu's perk order.
		perks.Perks = new[] { new Sprite { name = "Boost" }, new Sprite { name = "EMP" }, new Sprite { name = "Destruction" }, new Sprite { name = "GodMode" } };
		perks.Perk_Image = Make ("PerkImage", hud).AddComponent<Image> ();
		perks.notice_Text = Label ("Notice", hud);
		perks.gode_Mode_Effects = Make ("GodModeEffects", player);

		GameObject sound = Make ("SoundHandler");
		sound.AddComponent<AudioSource> ();
		scene.Sound = sound.AddComponent<Sound_Handler> ();
		scene.Sound.Blast_Sound = new AudioClip { name = "Blast" };

		GameObject environment = Make ("Environment");
		scene.Environment = environment.AddComponent<Environment_Handler> ();
		// Each set has three patches, named by mission index 0 to 2.
		scene.Environment.Patch1 = Children (environment, "Patch1Mission0", "Patch1Mission1", "Patch1Mission2");
		scene.Environment.Patch2 = Children (environment, "Patch2Mission0", "Patch2Mission1", "Patch2Mission2");

		GameObject road = Make ("Road");
		// A trigger 100 wide, 20 tall and 1 deep lies across the road at z 700, which is 700 ahead
		// of the car's start; Road_Generator on it holds the Road root.
		GameObject roadTrigger = At (Make ("RoadTrigger", road), -24f, 0f, 700f);
		Box (roadTrigger, 100f, 20f, 1f, true);
		scene.RoadGenerator = roadTrigger.AddComponent<Road_Generator> ();
		scene.RoadGenerator.Road = road;

		Make ("ResetScene").AddComponent<RCC_ResetScene> ();
		Activate ();
		return scene;
	}

	/// <summary>Spawned at y 3, so the box reaches down to the road; 4 deep, a car passes through it in a third of a second.</summary>
	static GameObject Hurdle (string name)
	{
		GameObject hurdle = Prefab (name, "Hurdles");
		// Centred at y 3, the 8-tall box spans y -1 to 7, reaching below the car's origin at y
		// -0.443.
		Box (hurdle, 1f, 8f, 4f, false);
		return hurdle;
	}
}
