// Stand-in for part of Unity 4's UnityEngine (not the engine): sphere and box colliders (boxes
// axis-aligned), raycasts, trigger messages, and rigidbodies that fall and rest on what is below.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;

		/// <summary>
		/// Size and radius are not multiplied by the transform's scale here, while Unity's
		/// colliders grow with it.
		/// </summary>
		internal abstract Vector3 extents { get; }
		internal Vector3 middle { get { return transform.position + center; } }

		// The point of the collider nearest p; p itself when inside.
		internal virtual Vector3 closest (Vector3 p)
		{
			float[] a = p.axes, m = middle.axes, e = extents.axes;
			for (int i = 0; i < 3; i++) {
				a [i] = Math.Max (m [i] - e [i], Math.Min (m [i] + e [i], a [i]));
			}
			return new Vector3 (a [0], a [1], a [2]);
		}

		// The distance along the ray (direction of length 1) to where it enters, or -1.
		internal virtual float hit (Vector3 origin, Vector3 direction)
		{
			float near = 0, far = float.MaxValue;
			float[] o = origin.axes, d = direction.axes, m = middle.axes, e = extents.axes;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (d [i]) < 1e-9f) {
					if (Math.Abs (o [i] - m [i]) > e [i]) {
						return -1;
					}
					continue;
				}
				float t0 = (m [i] - e [i] - o [i]) / d [i], t1 = (m [i] + e [i] - o [i]) / d [i];
				near = Math.Max (near, Math.Min (t0, t1));
				far = Math.Min (far, Math.Max (t0, t1));
			}
			return near > 0 && near <= far ? near : -1;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 extents { get { return size / 2; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 extents { get { return Vector3.one * radius; } }

		internal override Vector3 closest (Vector3 p)
		{
			Vector3 d = p - middle;
			return d.magnitude <= radius ? p : middle + d.normalized * radius;
		}

		internal override float hit (Vector3 origin, Vector3 direction)
		{
			Vector3 l = middle - origin;
			float along = Vector3.Dot (l, direction), across = Vector3.Dot (l, l) - along * along;
			if (l.magnitude <= radius || along < 0 || across > radius * radius) {
				return -1;
			}
			return along - (float)Math.Sqrt (radius * radius - across);
		}
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public float mass = 1;
		public Vector3 velocity;

		// As Unity's default force mode: over one physics step of 0.02 s.
		public void AddForce (Vector3 force) { velocity += force / mass * 0.02f; }

		/// <summary>
		/// Only landing on a collider's top is resolved here; Unity also stops bodies that hit
		/// colliders from the side or from below.
		/// </summary>
		internal void step (List<Collider> all)
		{
			if (useGravity) {
				velocity.y -= 9.81f * Time.deltaTime;
			}
			Collider own = collider;
			float bottom = own ? own.middle.y - own.extents.y : transform.position.y;
			Vector3 move = velocity * Time.deltaTime;
			transform.position += move;
			Vector3 p = transform.position;
			foreach (Collider c in all) {
				Vector3 m = c.middle, e = c.extents;
				float top = m.y + e.y;
				if (!c.isTrigger && c != own && Math.Abs (p.x - m.x) <= e.x && Math.Abs (p.z - m.z) <= e.z
					&& bottom >= top - 0.01f && bottom + move.y < top) {
					transform.position += new Vector3 (0, top - bottom - move.y, 0);
					velocity = Vector3.zero;
				}
			}
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)> ();

		// The nearest collider along the ray, skipping one that the ray starts inside.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.components<Collider> ()) {
				float t = c.hit (origin, d);
				if (t >= 0 && t <= maxDistance) {
					maxDistance = t;
					hitInfo.transform = c.transform;
					hitInfo.point = origin + d * t;
				}
			}
			return hitInfo.transform != null;
		}

		// Moves the rigidbodies, then sends OnTriggerEnter to both sides of each new trigger overlap.
		internal static void step ()
		{
			List<Collider> all = Engine.components<Collider> ();
			Engine.components<Rigidbody> ().ForEach (b => b.step (all));
			var touching = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					// Pairs with no Rigidbody on either side still get the message here, while
					// Unity sends trigger messages only when one side has a Rigidbody; no
					// OnTriggerStay or OnTriggerExit is sent either.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && overlap (a, b)) {
						touching.Add ((a, b));
						if (!_touching.Contains ((a, b))) {
							a.gameObject.SendMessage ("OnTriggerEnter", b);
							b.gameObject.SendMessage ("OnTriggerEnter", a);
						}
					}
				}
			}
			_touching = touching;
		}

		static bool overlap (Collider a, Collider b)
		{
			SphereCollider s = a as SphereCollider ?? b as SphereCollider;
			if (s != null) {
				Collider other = s == a ? b : a;
				return Vector3.Distance (other.closest (s.middle), s.middle) <= s.radius;
			}
			float[] ma = a.middle.axes, ea = a.extents.axes, mb = b.middle.axes, eb = b.extents.axes;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (ma [i] - mb [i]) > ea [i] + eb [i]) {
					return false;
				}
			}
			return true;
		}
	}
}
