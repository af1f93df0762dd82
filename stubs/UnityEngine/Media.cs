// Part of the engine stand-in for Unity (see README): it draws and plays nothing, and keeps what would be seen or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip) { Debug.Log ("Sound: " + clip.name); }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		/// <summary>The state that the last Play entered (the stand-in's own member).</summary>
		public string CurrentState { get; private set; }

		public void SetBool (string boolName, bool value) { bools [boolName] = value; }
		public bool GetBool (string boolName) { return bools.TryGetValue (boolName, out bool value) && value; }
		public void Play (string stateName) { CurrentState = stateName; }
	}

	public class Animation : Behaviour
	{
		string playing;

		public bool Play (string animationName)
		{
			playing = animationName;
			return true;
		}

		public void CrossFade (string animationName) { playing = animationName; }
		public bool IsPlaying (string animationName) { return playing == animationName; }
	}

	public class Camera : Behaviour
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public void SetTextureOffset (string propertyName, Vector2 offset) { offsets [propertyName] = offset; }
		public Vector2 GetTextureOffset (string propertyName) { return offsets.TryGetValue (propertyName, out Vector2 offset) ? offset : Vector2.zero; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];
	}

	public class ParticleSystem : Component
	{
		/// <summary>Seconds that the system has run.</summary>
		public float time { get; private set; }

		public void Simulate (float t, bool withChildren, bool restart)
		{
			time = restart ? t : time + t;
			if (withChildren)
				foreach (ParticleSystem child in gameObject.GetComponentsInChildren<ParticleSystem> ())
					if (child != this)
						child.time = restart ? t : child.time + t;
		}
	}

	public class Sprite : Object
	{
	}

	public static class Gizmos
	{
		public static Matrix4x4 matrix { get; set; } = new Matrix4x4 (Vector3.zero, Quaternion.identity);
		public static Color color { get; set; }

		public static void DrawCube (Vector3 center, Vector3 size)
		{
			Debug.Log ("Gizmo cube at " + matrix.MultiplyPoint (center) + ", " + color + ", size " + size);
		}
	}

	/// <summary>Writes its lines to standard error, as a player log would.</summary>
	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
		internal static void LogError (object message) { Console.Error.WriteLine ("Error: " + message); }
		public static void DrawRay (Vector3 start, Vector3 dir) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}
}
