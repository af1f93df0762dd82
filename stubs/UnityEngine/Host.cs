// Part of the engine stand-in for Unity (see README): the frame loop that the host drives, and the scene's bookkeeping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;

		/// <summary>The frame's seconds times timeScale; the fixed step inside FixedUpdate.</summary>
		public static float deltaTime { get; internal set; }

		public static float timeScale { get { return scale; } set { scale = Math.Max (0f, value); } }

		/// <summary>
		/// Internal and fixed at 0.02 in this stub, unlike Unity, where Time.fixedDeltaTime is a
		/// public property that scripts can read and set.
		/// </summary>
		internal const float fixedDeltaTime = 0.02f;
		internal static double gameTime;
	}

	/// <summary>The stand-in's own calls for the host alone: it runs frames, sets the input and clears the scene.</summary>
	public static class Host
	{
		const double Epsilon = 1e-4;
		static double fixedTime;

		/// <summary>Runs one frame of the given length.</summary>
		public static void Frame (float seconds)
		{
			Scene.frame++;
			foreach (MonoBehaviour script in Scene.scripts.ToArray ())
				if (!script.started && script.awake && script.enabled && script.gameObject.Running) {
					script.started = true;
					script.Send ("Start");
				}
			float scaled = seconds * Time.timeScale;
			fixedTime += scaled;
			// Runs as many fixed steps as the frame's scaled time covers, with no cap, unlike
			// Unity, which limits catch-up through Time.maximumDeltaTime.
			while (fixedTime >= Time.fixedDeltaTime - 1e-6) {
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				SendToStarted ("FixedUpdate");
				Physics.Step (Time.fixedDeltaTime);
			}
			Time.deltaTime = scaled;
			Time.gameTime += scaled;
			SendToStarted ("Update");
			RunDue ();
			SendToStarted ("LateUpdate");
			Scene.EndFrame ();
			Input.Clear ();
		}

		/// <summary>Runs frames of 0.02 s for the given number of seconds.</summary>
		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / Time.fixedDeltaTime); i > 0; i--)
				Frame (Time.fixedDeltaTime);
		}

		/// <summary>Sets an axis for the coming frame.</summary>
		public static void SetAxis (string axisName, float value) { Input.axes [axisName] = value; }

		/// <summary>Releases a key in the coming frame.</summary>
		public static void ReleaseKey (KeyCode key) { Input.released.Add (key); }

		/// <summary>Removes every object at once and puts time back to its start.</summary>
		public static void Reset ()
		{
			Scene.Clear ();
			Time.timeScale = 1f;
			Time.gameTime = 0;
			fixedTime = 0;
			Input.Clear ();
		}

		static void SendToStarted (string message)
		{
			foreach (MonoBehaviour script in Scene.scripts.ToArray ())
				if (script.started && script.enabled && script.gameObject.Running)
					script.Send (message);
		}

		static void RunDue ()
		{
			double now = Time.gameTime + Epsilon;
			while (true) {
				Scene.Invocation next = null;
				foreach (Scene.Invocation invocation in Scene.invokes)
					if (invocation.due <= now && (next == null || invocation.due < next.due))
						next = invocation;
				if (next == null)
					break;
				if (next.rate > 0)
					next.due += next.rate;
				else
					Scene.invokes.Remove (next);
				if (!next.script.gameObject.dying)
					next.script.Send (next.method);
			}
			foreach (Scene.Routine routine in Scene.routines.ToArray ())
				if (!routine.script.gameObject.Running)
					Scene.routines.Remove (routine);
				else if (routine.readyFrame <= Scene.frame && routine.waitUntil <= now && !routine.Step ())
					Scene.routines.Remove (routine);
			foreach (KeyValuePair<Object, double> pending in Scene.timedDestroys.ToArray ())
				if (pending.Value <= now) {
					Scene.timedDestroys.Remove (pending);
					Object.Destroy (pending.Key);
				}
		}
	}

	/// <summary>What the open scene holds.</summary>
	internal static class Scene
	{
		internal class Invocation
		{
			internal MonoBehaviour script;
			internal string method;
			internal double due;
			internal float rate;
		}

		internal class Routine
		{
			internal MonoBehaviour script;
			internal IEnumerator routine;
			internal int readyFrame;
			internal double waitUntil;

			internal bool Step ()
			{
				bool more;
				try {
					more = routine.MoveNext ();
				} catch (Exception e) {
					Debug.LogError (e);
					return false;
				}
				if (!more)
					return false;
				readyFrame = frame + 1;
				// Only WaitForSeconds holds a routine past the next frame; any other yielded
				// value, a nested coroutine included, resumes it a frame later, unlike Unity,
				// which waits for a yielded coroutine to finish.
				waitUntil = routine.Current is WaitForSeconds wait ? Time.gameTime + wait.seconds : 0;
				return true;
			}
		}

		internal static int frame;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<KeyValuePair<Object, double>> timedDestroys = new List<KeyValuePair<Object, double>> ();
		internal static readonly List<GameObject> dying = new List<GameObject> ();

		/// <summary>Removes the objects destroyed this frame.</summary>
		internal static void EndFrame ()
		{
			foreach (GameObject go in dying.ToArray ()) {
				if (go.destroyed)
					continue;
				go.transform.parent = null;
				GameObject.Walk (go, Remove);
			}
			dying.Clear ();
			invokes.RemoveAll (i => i.script.destroyed);
			routines.RemoveAll (r => r.script.destroyed);
		}

		static void Remove (GameObject go)
		{
			go.destroyed = true;
			foreach (Component component in go.components)
				component.destroyed = true;
			objects.Remove (go);
			scripts.RemoveAll (s => ReferenceEquals (s.gameObject, go));
		}

		/// <summary>Destroys every object of the scene at once (OnDisable runs).</summary>
		internal static void Clear ()
		{
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent is null)
					go.Kill ();
			foreach (GameObject go in objects.ToArray ())
				Remove (go);
			dying.Clear ();
			invokes.Clear ();
			routines.Clear ();
			timedDestroys.Clear ();
			Physics.contacts.Clear ();
		}

		internal static GameObject CloneHierarchy (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject (source.name);
			if (parent is null)
				clone.SetActive (false);
			else {
				clone.SetActive (source.activeSelf);
				clone.transform.parent = parent;
			}
			clone.tag = source.tag;
			clone.transform.CopyPose (source.transform);
			map [source] = clone;
			map [source.transform] = clone.transform;
			foreach (Component component in source.components)
				if (!(component is Transform)) {
					Component copy = (Component)Activator.CreateInstance (component.GetType ());
					copy.gameObject = clone;
					clone.components.Add (copy);
					if (copy is MonoBehaviour script)
						scripts.Add (script);
					map [component] = copy;
				}
			foreach (Transform child in source.transform.children)
				CloneHierarchy (child.gameObject, clone.transform, map);
			return clone;
		}

		/// <summary>Copies field values; fields that point into the cloned hierarchy point at the clone's own parts.</summary>
		internal static void CopyFields (Component source, Component target, Dictionary<Object, Object> map)
		{
			for (Type type = source.GetType (); type != typeof(Component); type = type.BaseType) {
				if (type == typeof(MonoBehaviour))
					continue;
				// Copies every non-readonly instance field, private ones included, unlike Unity's
				// Instantiate, which copies only serialized fields.
				foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (field.IsInitOnly)
						continue;
					object value = field.GetValue (source);
					if (value is Object reference && map.TryGetValue (reference, out Object mapped))
						value = mapped;
					else if (value is Array array && typeof(Object).IsAssignableFrom (array.GetType ().GetElementType ())) {
						Array copy = (Array)array.Clone ();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue (i) is Object element && map.TryGetValue (element, out Object mappedElement))
								copy.SetValue (mappedElement, i);
						value = copy;
					}
					field.SetValue (target, value);
				}
			}
		}
	}
}
