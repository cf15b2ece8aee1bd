// Stand-in for the Unity engine's 2D physics: box colliders and bodies that fall, rest on solid
// tops and report new overlaps as OnTriggerEnter2D or OnCollisionEnter2D.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Physics2D {
		public static Vector2 gravity = new Vector2 (0, -9.81f);
		const float TOUCH = 0.01f;

		/// <summary>
		/// Moves each body under gravity, sets a falling body on the solid top it was on or above,
		/// then sends the messages for the colliders it newly touches.
		/// </summary>
		internal static void Step () {
			List<Component> live = Engine.Objects.Where (g => g.activeInHierarchy).SelectMany (g => g.m_Components).ToList ();
			List<Collider2D> colliders = live.OfType<Collider2D> ().ToList ();
			foreach (Rigidbody2D body in live.OfType<Rigidbody2D> ()) {
				Collider2D own = body.GetComponent<Collider2D> ();
				float before = own.Min.y;
				body.velocity += gravity * body.gravityScale * Time.deltaTime;
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
				foreach (Collider2D c in colliders) {
					if (c != own && !c.isTrigger && body.velocity.y <= 0 && before >= c.Max.y - TOUCH && own.Min.y < c.Max.y && own.Min.x < c.Max.x && c.Min.x < own.Max.x) {
						body.transform.position += Vector3.up * (c.Max.y - own.Min.y);
						body.velocity.y = 0;
					}
				}
				List<Collider2D> touching = colliders.Where (c => c != own && own.Min.x < c.Max.x && c.Min.x < own.Max.x && own.Min.y <= c.Max.y + TOUCH && c.Min.y <= own.Max.y + TOUCH).ToList ();
				foreach (Collider2D c in touching.Except (body.m_Touching)) {
					if (own.isTrigger || c.isTrigger) {
						own.gameObject.Send ("OnTriggerEnter2D", c);
						c.gameObject.Send ("OnTriggerEnter2D", own);
					} else {
						own.gameObject.Send ("OnCollisionEnter2D", new Collision2D (c.gameObject));
						c.gameObject.Send ("OnCollisionEnter2D", new Collision2D (own.gameObject));
					}
				}
				body.m_Touching = touching;
			}
		}
	}

	public abstract class Collider2D : Component {
		public bool isTrigger;
		internal abstract Vector2 Min { get; }
		internal abstract Vector2 Max { get; }
	}

	/// <summary>
	/// An axis-aligned box around the object's position plus offset.
	/// </summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size;
		public Vector2 offset;
		internal override Vector2 Min { get { return (Vector2)transform.position + offset - size * 0.5f; } }
		internal override Vector2 Max { get { return (Vector2)transform.position + offset + size * 0.5f; } }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		internal List<Collider2D> m_Touching = new List<Collider2D> ();
	}

	public class Collision2D {
		internal Collision2D (GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
	}
}
