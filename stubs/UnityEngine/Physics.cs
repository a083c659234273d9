// Stand-in for the engine's 2D physics (UnityEngine): plain bodies, gravity, forces, axis-aligned triggers.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public enum RigidbodyInterpolation2D { None, Interpolate, Extrapolate }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		bool kinematic;
		public float gravityScale = 1;
		public float mass = 1;
		public RigidbodyInterpolation2D interpolation;
		Vector2 force;

		// A kinematic body moves by its velocity under the scripts' control; switching to it stops the body.
		public bool isKinematic {
			get { return kinematic; }
			set { if (value && !kinematic) velocity = Vector2.zero; kinematic = value; }
		}

		public void AddForce (Vector2 f) { AddForce (f, ForceMode2D.Force); }
		public void AddForce (Vector2 f, ForceMode2D mode)
		{
			if (mode == ForceMode2D.Impulse) velocity += f / mass;
			else force += f;
		}
		public void AddForceAtPosition (Vector2 f, Vector2 position) { AddForce (f); }

		internal void Step (float dt)
		{
			if (!kinematic) velocity += (new Vector2 (0, Physics2D.gravity.y * gravityScale) + force / mass) * dt;
			force = Vector2.zero;
			transform.position += (Vector3)(velocity * dt);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal virtual Rect Box { get { Vector3 s = transform.localScale; return Around (transform.position, new Vector2 (Mathf.Abs (s.x), Mathf.Abs (s.y))); } }
		internal static Rect Around (Vector2 c, Vector2 size) { return new Rect (c.x - size.x / 2, c.y - size.y / 2, size.x, size.y); }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = new Vector2 (1, 1);
		internal override Rect Box {
			get {
				Vector3 s = transform.localScale, p = transform.position;
				return Around (new Vector2 (p.x + offset.x * s.x, p.y + offset.y * s.y), new Vector2 (Mathf.Abs (size.x * s.x), Mathf.Abs (size.y * s.y)));
			}
		}
	}

	public class PolygonCollider2D : Collider2D { }

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2 (0, -9.81f);
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		static bool Overlap (Rect a, Rect b) { return a.x < b.x + b.width && b.x < a.x + a.width && a.y < b.y + b.height && b.y < a.y + a.height; }

		internal static void Step ()
		{
			var live = Host.objects.Where (o => !o.destroyed).ToList ();
			foreach (Rigidbody2D rb in live.SelectMany (o => o.GetComponents<Rigidbody2D> ())) rb.Step (Time.deltaTime);
			var colliders = live.SelectMany (o => o.GetComponents<Collider2D> ()).Where (c => c.enabled).ToList ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			var body = colliders.Select (c => c.GetComponent<Rigidbody2D> () != null).ToList ();
			var boxes = colliders.Select (c => c.Box).ToList ();
			for (int i = 0; i < colliders.Count; i++) {
				if (!body[i]) continue;
				for (int j = 0; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (b.gameObject == a.gameObject || !(a.isTrigger || b.isTrigger) || body[j] && j < i) continue;
					if (Overlap (boxes[i], boxes[j])) now.Add ((a, b));
				}
			}
			foreach (var pair in now) {
				string message = touching.Contains (pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				foreach (Component c in pair.Item1.gameObject.Live.ToList ()) Host.Call (c, message, pair.Item2);
				foreach (Component c in pair.Item2.gameObject.Live.ToList ()) Host.Call (c, message, pair.Item1);
			}
			touching = now;
		}
	}
}
