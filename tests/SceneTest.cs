/*
 * Resets the host, PlayerPrefs, random seed and static game flags for each test, and captures the
 * error stream as the player log. Tests share this static state and one host, so the assembly runs
 * them one at a time. The helpers open scenes, click menu buttons, spawn prefabs and turn object
 * activity into index arrays for assertions.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test gets a fresh scene, fresh PlayerPrefs and the game's shared flags as a new process has them.</summary>
public abstract class SceneTest : IDisposable
{
	/// <summary>
	/// One 50th of a second, the step that every helper frame advances.
	/// </summary>
	protected const float Frame = 0.02f;
	readonly StringWriter log = new StringWriter ();

	protected SceneTest ()
	{
		Host.Reset ();
		PlayerPrefs.DeleteAll ();
		// A fixed seed makes random choices, such as the drum's lane, repeat from run to run.
		UnityEngine.Random.InitState (1);
		// Output on the error stream lands in log, which Logged and Log read.
		Console.SetError (log);
		// Static fields outlive a scene, so each one is set back to its starting value here.
		Weapon_Selection_Handler.activeWeaponNo = 0;
		Vehicle_Selection_Controller.activeCarNo = 0;
		MM_Handler.perkNo = 0;
		MM_Handler.missionNo = 0;
		buttons.levelN = 0;
		ScoreManager.temp_Kills = 0;
		ScoreManager.Temp_Points = 0;
		ZombiesHandler.ZombiesOnTruck = 0;
		GamePlay_UI.isgamePause = false;
		GamePlay_UI.ismirrorbreak = false;
		playerCarControl.speedMultiplier = 1;
		Player_Health_Controller.isGameOver = false;
		Player_Health_Controller.ismygameover = false;
	}

	public void Dispose () { Host.Reset (); }

	/// <summary>How many lines of the player log are exactly this one.</summary>
	protected int Logged (string line) { return log.ToString ().Split (Environment.NewLine).Count (l => l == line); }

	protected string Log { get { return log.ToString (); } }

	protected static MenuScene OpenMenu ()
	{
		Scenes.Open (0);
		Host.Frame (Frame);
		return Scenes.Menu;
	}

	protected static RoadScene OpenRoad ()
	{
		Scenes.Open (1);
		Host.Frame (Frame);
		return Scenes.Road;
	}

	/// <summary>Clicks menu buttons, a frame after each, as a player would.</summary>
	protected static void Click (MenuScene scene, params string[] names)
	{
		foreach (string name in names) {
			scene.Menu.ButtonClick (name);
			Host.Frame (Frame);
		}
	}

	protected static GameObject Spawn (GameObject prefab, Vector3 position)
	{
		return UnityEngine.Object.Instantiate (prefab, position, Quaternion.identity);
	}

	protected static int Tagged (string tag) { return GameObject.FindGameObjectsWithTag (tag).Length; }

	protected static int[] Active (GameObject[] objects)
	{
		return Active (objects.Select (o => o.activeSelf).ToArray ());
	}

	protected static int[] Active (bool[] flags)
	{
		// Indexes of true flags in order, so {false, true, true} gives {1, 2}.
		return Enumerable.Range (0, flags.Length).Where (i => flags [i]).ToArray ();
	}
}
