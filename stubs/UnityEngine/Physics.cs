// Part of the engine stand-in for Unity (see README): plain physics with boxes, contacts and rays, and no collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationZ = 64
	}

	/// <summary>A body of mass 1 that each physics step moves by its velocity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity;
		public float drag;
		public RigidbodyConstraints constraints;
		public bool freezeRotation;
		Vector3 force;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce (Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Impulse)
				velocity += force;
			else
				this.force += force;
		}

		internal void Step (float seconds)
		{
			if (useGravity)
				velocity.y -= 9.81f * seconds;
			velocity += force * seconds;
			force = Vector3.zero;
			position += velocity * seconds;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;

		internal virtual Vector3 Size { get { return new Vector3 (1, 1, 1); } }
		internal Vector3 Min { get { return transform.position - Size / 2; } }
		internal Vector3 Max { get { return transform.position + Size / 2; } }
	}

	/// <summary>A box centred on the transform's position; its rotation is ignored.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);

		internal override Vector3 Size { get { return size; } }
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }

		internal Collision (Collider collider) { this.collider = collider; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();

		static List<Collider> Colliders ()
		{
			List<Collider> colliders = new List<Collider> ();
			foreach (GameObject go in Scene.objects)
				if (go.Running)
					foreach (Component component in go.components)
						if (component is Collider collider)
							colliders.Add (collider);
			return colliders;
		}

		static bool Overlap (Collider a, Collider b)
		{
			Vector3 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
			return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
		}

		/// <summary>Moves the bodies, then sends the contacts that begin or last.</summary>
		internal static void Step (float seconds)
		{
			foreach (GameObject go in Scene.objects.ToArray ())
				if (go.Running)
					foreach (Component component in go.components)
						if (component is Rigidbody body && !body.isKinematic)
							body.Step (seconds);
			List<Collider> colliders = Colliders ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			List<(Collider, Collider)> events = new List<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if (ReferenceEquals (a.gameObject, b.gameObject) || !Overlap (a, b))
						continue;
					now.Add ((a, b));
					if (!contacts.Contains ((a, b)) || !(a.isTrigger || b.isTrigger))
						events.Add ((a, b));
				}
			foreach ((Collider a, Collider b) in events) {
				bool trigger = a.isTrigger || b.isTrigger;
				string message = trigger ? "OnTriggerEnter" : contacts.Contains ((a, b)) ? "OnCollisionStay" : "OnCollisionEnter";
				Tell (a, message, trigger ? b : (object)new Collision (b));
				Tell (b, message, trigger ? a : (object)new Collision (a));
			}
			contacts.Clear ();
			contacts.UnionWith (now);
		}

		static void Tell (Collider to, string message, object other)
		{
			foreach (MonoBehaviour script in to.gameObject.Scripts ())
				if (script.enabled && script.gameObject.Running)
					script.Send (message, other);
		}

		/// <summary>The nearest box that the ray enters within the distance, leaving out boxes that hold the origin.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (Collider collider in Colliders ()) {
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
				Vector3 min = collider.Min, max = collider.Max;
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				float enter = float.MinValue, exit = float.MaxValue;
				bool inside = true;
				for (int axis = 0; axis < 3; axis++) {
					inside &= o [axis] >= lo [axis] && o [axis] <= hi [axis];
					if (dir [axis] == 0) {
						if (o [axis] < lo [axis] || o [axis] > hi [axis])
							exit = float.MinValue;
						continue;
					}
					float t1 = (lo [axis] - o [axis]) / dir [axis], t2 = (hi [axis] - o [axis]) / dir [axis];
					enter = Math.Max (enter, Math.Min (t1, t2));
					exit = Math.Min (exit, Math.Max (t1, t2));
				}
				if (inside || enter > exit || enter < 0 || enter > maxDistance || enter >= nearest)
					continue;
				nearest = enter;
				hitInfo.collider = collider;
			}
			return hitInfo.collider != null;
		}

		/// <summary>Every collider whose box touches the sphere.</summary>
		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider> ();
			foreach (Collider collider in Colliders ()) {
				Vector3 min = collider.Min, max = collider.Max;
				Vector3 closest = new Vector3 (Mathf.Clamp (position.x, min.x, max.x), Mathf.Clamp (position.y, min.y, max.y), Mathf.Clamp (position.z, min.z, max.z));
				if (Vector3.Distance (closest, position) <= radius)
					found.Add (collider);
			}
			return found.ToArray ();
		}
	}
}
