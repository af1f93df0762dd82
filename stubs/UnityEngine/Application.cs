// Part of the engine stand-in for Unity (see README): input, saved prefs, the application and scene loading.
using System;
using System.Collections.Generic;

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

	/// <summary>Kept in memory for the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { return ints.TryGetValue (key, out int value) ? value : defaultValue; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Application
	{
		public static void OpenURL (string url) { Debug.Log ("Open URL: " + url); }
		public static void Quit () { Debug.Log ("The game quits"); }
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
