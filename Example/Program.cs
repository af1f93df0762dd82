using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the host's part: loads the menu, then reads commands from standard input. A button's name calls what
/// that button's OnClick would call in the open scene, if the button is on screen, and one frame runs;
/// "steer X" sets the car's steering; "wait S" runs S seconds of frames; "key R" releases R for a frame. A scene
/// that opens runs its first frame. After each command it prints one line of what the scene shows. Once the
/// game has quit, it ends.
/// </summary>
public static class Program
{
	const float FrameSeconds = 0.02f;

	/// <summary>Every button of the menu and the road.</summary>
	static readonly string[] Buttons = { "Play", "More", "Rate", "btnHelp", "btnNext", "btnBack", "btnOk", "Mission0", "Mission1", "Mission2",
		"VehicleSelected", "WeaponSelected", "left", "right", "buy", "Boost", "EMP", "Destruction", "godMode", "Back", "Start", "Exit",
		"fire", "stop fire", "perk", "change weapon" };

	public static void Main ()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Scenes.Open (0);
		Host.Frame (FrameSeconds);
		Console.WriteLine (Describe ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string command = line.Trim ();
			if (command.Length == 0)
				continue;
			object shown = (object)Scenes.Menu ?? Scenes.Road;
			if (command.StartsWith ("wait ") && float.TryParse (command.Substring (5), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0 && float.IsFinite (seconds)) {
				Host.Run (seconds);
			} else if (command == "key R") {
				Host.ReleaseKey (KeyCode.R);
				Host.Frame (FrameSeconds);
			} else {
				string refused = Press (command);
				if (refused != null) {
					Console.WriteLine (refused);
					continue;
				}
				if (quit)
					return;
				Host.Frame (FrameSeconds);
			}
			if (shown != ((object)Scenes.Menu ?? Scenes.Road))
				Host.Frame (FrameSeconds);
			Console.WriteLine (Describe ());
		}
	}

	/// <summary>
	/// Calls what the named button's OnClick calls in the open scene, or "steer X" (X from -1 to 1) sets the
	/// car's steering as its control would; returns null, or why nothing was done.
	/// </summary>
	public static string Press (string button)
	{
		MenuScene menu = Scenes.Menu;
		RoadScene road = Scenes.Road;
		Action click = null;
		if (menu != null) {
			bool carShop = menu.CarShop.gameObject.activeInHierarchy;
			switch (button) {
			case "Play": case "More": case "Rate": case "Mission0": case "Mission1": case "Mission2":
			case "VehicleSelected": case "WeaponSelected": case "Boost": case "EMP": case "Destruction": case "godMode": case "Back":
				click = () => menu.Menu.ButtonClick (button);
				break;
			case "btnHelp": case "btnNext": case "btnBack": case "btnOk":
				click = () => menu.Help.btn_OnClick (button);
				break;
			case "left":
				click = carShop ? (Action)menu.CarShop.Click_left_Btn : menu.WeaponShop.Click_left_Btn;
				break;
			case "right":
				click = carShop ? (Action)menu.CarShop.Click_Right_Btn : menu.WeaponShop.Click_Right_Btn;
				break;
			case "buy":
				click = carShop ? (Action)menu.CarShop.Buy_Car : menu.WeaponShop.Buy_Weapon;
				break;
			case "Start":
				click = menu.LevelButtons.pressNextLevel;
				break;
			case "Exit":
				click = menu.LevelButtons.pressExit;
				break;
			}
			if (click != null && !OnScreen (menu.Menu.gameObject, button))
				return "not on screen: " + button;
		} else if (road != null) {
			switch (button) {
			case "fire":
				click = road.Shooter.Start_Fire;
				break;
			case "stop fire":
				click = road.Shooter.Stop_Fire;
				break;
			case "perk":
				click = road.Perks.PerkEffect;
				break;
			case "change weapon":
				click = road.Loadout.Change_Weapon;
				break;
			}
			if (button.StartsWith ("steer ")) {
				if (!float.TryParse (button.Substring (6), NumberStyles.Float, CultureInfo.InvariantCulture, out float steer) || steer < -1 || steer > 1)
					return "steer takes a number from -1 to 1";
				click = () => road.Control.moveHorizontal = steer;
			}
		}
		if (click == null)
			return (Array.IndexOf (Buttons, button) >= 0 || button.StartsWith ("steer ") ? "not on screen: " : "unknown command: ") + button;
		click ();
		return null;
	}

	/// <summary>Whether an object of that name under the canvas is active in the hierarchy.</summary>
	static bool OnScreen (GameObject canvas, string name)
	{
		foreach (Transform part in canvas.GetComponentsInChildren<Transform> ())
			if (part.name == name)
				return true;
		return false;
	}

	/// <summary>The shop's shown item, with its price while its buy panel is up.</summary>
	static string Shop (string item, int shown, GameObject buyPanel, UnityEngine.UI.Text price)
	{
		return ", " + item + " " + shown + (buyPanel.activeSelf ? ", price " + price.text : ", owned");
	}

	/// <summary>One line of what the open scene shows.</summary>
	public static string Describe ()
	{
		if (Scenes.Menu != null) {
			MM_Handler menu = Scenes.Menu.Menu;
			string window = "none";
			foreach (GameObject candidate in menu.WindowLength)
				if (candidate.activeSelf)
					window = candidate.name;
			string shown = "menu: window " + window + ", coins " + menu.Total_Coins.text + ", back button " + (menu.BackButton.activeSelf ? "shown" : "hidden");
			if (Scenes.Menu.CarShop.gameObject.activeInHierarchy)
				shown += Shop ("car", Vehicle_Selection_Controller.activeCarNo, Scenes.Menu.CarShop.Buy_Pannel, Scenes.Menu.CarShop.Price_Text);
			if (Scenes.Menu.WeaponShop.gameObject.activeInHierarchy)
				shown += Shop ("weapon", Weapon_Selection_Handler.activeWeaponNo, Scenes.Menu.WeaponShop.Buy_Pannel, Scenes.Menu.WeaponShop.Price_Text);
			Help help = Scenes.Menu.Help;
			if (help.helpWindow.activeSelf) {
				GameObject[] pages = { help.help1, help.help2, help.help3, help.help4 };
				for (int i = 0; i < pages.Length; i++)
					if (pages [i].activeSelf)
						shown += ", help page " + (i + 1);
			}
			return shown;
		}
		if (Scenes.Road != null) {
			RoadScene road = Scenes.Road;
			int riders = 0;
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("Enemy"))
				if (enemy.transform.parent == road.Truck.transform)
					riders++;
			Vector3 car = road.Player.transform.position;
			string drum = "";
			float nearest = float.MaxValue;
			foreach (GameObject petrol in GameObject.FindGameObjectsWithTag ("Petrol")) {
				Vector3 at = petrol.transform.position;
				if (at.z > car.z && at.z - car.z < nearest) {
					nearest = at.z - car.z;
					drum = string.Format (CultureInfo.InvariantCulture, ", drum {0:0} ahead at x {1:0}", nearest, at.x);
				}
			}
			return string.Format (CultureInfo.InvariantCulture,
				"road: distance {0}, points {1}, coins {2}, kills {3}, health {4:0.00}, petrol {5:0.00}, zombies on truck {6}, car x {7:0.0}{8}{9}",
				road.Score.ref_Distace_txt.text, road.Score.ref_Points_txt.text, road.Score.ref_Coins_text.text, road.Score.ref_Kills_txt.text,
				road.Health.Player_Health_Bar.fillAmount, road.Health.Petrol_Bar.fillAmount, riders, car.x, drum,
				Player_Health_Controller.isGameOver ? ", game over" : "");
		}
		return "scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex + ": empty";
	}
}
