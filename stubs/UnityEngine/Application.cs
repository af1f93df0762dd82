// Part of the engine stand-in for Unity (see README): input, saved prefs, the application and scene loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public enum KeyCode
	{
		R = 114
	}

	/// <summary>What the host set for the coming frame.</summary>
	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode> ();

		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float value) ? value : 0f; }
		public static bool GetKeyUp (KeyCode key) { return released.Contains (key); }

		internal static void Clear ()
		{
			axes.Clear ();
			released.Clear ();
		}
	}

	/// <summary>Kept across runs, as Unity keeps them: one plain file in the working directory, a "key, tab, value" line each.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> ints;

		/// <summary>Read from the file at first use.</summary>
		static Dictionary<string, int> Ints {
			get {
				if (ints == null) {
					ints = new Dictionary<string, int> ();
					if (File.Exists (FileName))
						foreach (string line in File.ReadAllLines (FileName)) {
							int tab = line.LastIndexOf ('\t');
							ints [line.Substring (0, tab)] = int.Parse (line.Substring (tab + 1), CultureInfo.InvariantCulture);
						}
				}
				return ints;
			}
		}

		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { return Ints.TryGetValue (key, out int value) ? value : defaultValue; }

		public static void SetInt (string key, int value)
		{
			Ints [key] = value;
			Save ();
		}

		public static void DeleteAll ()
		{
			Ints.Clear ();
			Save ();
		}

		static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pref in ints)
				lines.Add (pref.Key + "\t" + pref.Value.ToString (CultureInfo.InvariantCulture));
			File.WriteAllLines (FileName, lines);
		}
	}

	public static class Application
	{
		public static void OpenURL (string url) { Debug.Log ("Open URL: " + url); }

		/// <summary>Raised once the game quits; the host ends then.</summary>
		public static event Action quitting;

		public static void Quit ()
		{
			Debug.Log ("The game quits");
			quitting?.Invoke ();
		}

		public static void LoadLevel (int index) { SceneManagement.SceneManager.LoadScene (index); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		static int active;

		/// <summary>Tells the host which scene to build.</summary>
		public static event Action<Scene> sceneLoaded;

		public static Scene GetActiveScene () { return new Scene { buildIndex = active }; }

		/// <summary>Destroys the current scene's objects, then opens the scene of that build index.</summary>
		public static void LoadScene (int sceneBuildIndex)
		{
			UnityEngine.Scene.Clear ();
			active = sceneBuildIndex;
			sceneLoaded?.Invoke (GetActiveScene ());
		}
	}
}
