using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the host's part: loads the menu, then reads commands from standard input. A button's name calls what
/// that button's OnClick would call in the open scene, and one frame runs; "wait S" runs S seconds of frames;
/// "key R" releases R for a frame. A scene that opens runs its first frame. After each command it prints one
/// line of what the scene shows.
/// </summary>
public static class Program
{
	const float FrameSeconds = 0.02f;

	public static void Main ()
	{
		Scenes.Open (0);
		Host.Frame (FrameSeconds);
		Console.WriteLine (Describe ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string command = line.Trim ();
			if (command.Length == 0)
				continue;
			object shown = (object)Scenes.Menu ?? Scenes.Road;
			if (command.StartsWith ("wait ")) {
				Host.Run (float.Parse (command.Substring (5), CultureInfo.InvariantCulture));
			} else if (command == "key R") {
				Host.ReleaseKey (KeyCode.R);
				Host.Frame (FrameSeconds);
			} else if (!Press (command)) {
				Console.WriteLine ("unknown command: " + command);
				continue;
			} else {
				Host.Frame (FrameSeconds);
			}
			if (shown != ((object)Scenes.Menu ?? Scenes.Road))
				Host.Frame (FrameSeconds);
			Console.WriteLine (Describe ());
		}
	}

	/// <summary>Calls what the named button's OnClick calls in the open scene.</summary>
	static bool Press (string button)
	{
		MenuScene menu = Scenes.Menu;
		RoadScene road = Scenes.Road;
		if (menu != null) {
			bool carShop = menu.CarShop.gameObject.activeInHierarchy;
			switch (button) {
			case "Play": case "More": case "Rate": case "Mission0": case "Mission1": case "Mission2":
			case "VehicleSelected": case "WeaponSelected": case "Boost": case "EMP": case "Destruction": case "godMode": case "Back":
				menu.Menu.ButtonClick (button);
				return true;
			case "btnHelp": case "btnNext": case "btnBack": case "btnOk":
				menu.Help.btn_OnClick (button);
				return true;
			case "left":
				if (carShop)
					menu.CarShop.Click_left_Btn ();
				else
					menu.WeaponShop.Click_left_Btn ();
				return true;
			case "right":
				if (carShop)
					menu.CarShop.Click_Right_Btn ();
				else
					menu.WeaponShop.Click_Right_Btn ();
				return true;
			case "buy":
				if (carShop)
					menu.CarShop.Buy_Car ();
				else
					menu.WeaponShop.Buy_Weapon ();
				return true;
			case "Start":
				menu.LevelButtons.pressNextLevel ();
				return true;
			case "Exit":
				menu.LevelButtons.pressExit ();
				return true;
			}
		} else if (road != null) {
			switch (button) {
			case "fire":
				road.Shooter.Start_Fire ();
				return true;
			case "stop fire":
				road.Shooter.Stop_Fire ();
				return true;
			case "perk":
				road.Perks.PerkEffect ();
				return true;
			case "change weapon":
				road.Loadout.Change_Weapon ();
				return true;
			}
		}
		return false;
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
			return string.Format (CultureInfo.InvariantCulture,
				"road: distance {0}, points {1}, coins {2}, kills {3}, health {4:0.00}, petrol {5:0.00}, zombies on truck {6}{7}",
				road.Score.ref_Distace_txt.text, road.Score.ref_Points_txt.text, road.Score.ref_Coins_text.text, road.Score.ref_Kills_txt.text,
				road.Health.Player_Health_Bar.fillAmount, road.Health.Petrol_Bar.fillAmount, riders,
				Player_Health_Controller.isGameOver ? ", game over" : "");
		}
		return "scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex + ": empty";
	}
}
