// Stand-in for the Unity engine's 2D physics: bodies moved in the fixed step, circle trigger
// colliders, ray casts and circle overlaps by layer mask, and the project's named layers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component {

		public Vector2 velocity;
		public float mass = 1, drag;
		Vector2 force;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
			if (mode == ForceMode2D.Impulse) {
				velocity += force / mass;
			} else {
				this.force += force;
			}
		}

		internal void Move(float dt) {
			velocity = (velocity + force / mass * dt) / (1 + drag * dt);
			force = Vector2.zero;
			transform.position += (Vector3)(velocity * dt);
		}
	}

	// A circle, centred on its object and scaled with it; every collider is a trigger.
	public class Collider2D : Component {

		public float radius = 0.5f;

		internal Vector2 Centre { get { return transform.position; } }

		internal float Radius { get { return radius * MathF.Abs(transform.localScale.x); } }
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {

		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Step() {
			foreach (Rigidbody2D body in Engine.Live().SelectMany(go => go.components).OfType<Rigidbody2D>()) {
				body.Move(Engine.FixedStep);
			}
			Collider2D[] colliders = Colliders(~0);
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if ((a.Centre - b.Centre).magnitude < a.Radius + b.Radius) {
						now.Add((a, b));
					}
				}
			}
			// OnTriggerEnter2D goes to both objects once, when they start to overlap.
			foreach ((Collider2D a, Collider2D b) in now.Except(touching).ToArray()) {
				Engine.SendAll(a.gameObject, "OnTriggerEnter2D", b);
				Engine.SendAll(b.gameObject, "OnTriggerEnter2D", a);
			}
			touching = now;
		}

		static Collider2D[] Colliders(int layerMask) {
			return Engine.Live().Where(go => (layerMask >> go.layer & 1) != 0).SelectMany(go => go.components).OfType<Collider2D>().ToArray();
		}

		// The nearest collider on the layer mask that the ray enters; none gives a null collider.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			RaycastHit2D hit = new RaycastHit2D();
			Vector2 d = direction.normalized;
			foreach (Collider2D c in Colliders(layerMask)) {
				Vector2 to = c.Centre - origin;
				float along = to.x * d.x + to.y * d.y;
				float half = c.Radius * c.Radius - (to.magnitude * to.magnitude - along * along);
				if (half >= 0 && along + MathF.Sqrt(half) >= 0 && MathF.Max(0, along - MathF.Sqrt(half)) <= distance) {
					distance = MathF.Max(0, along - MathF.Sqrt(half));
					hit.collider = c;
				}
			}
			return hit;
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) {
			return Colliders(layerMask).Where(c => (c.Centre - point).magnitude <= radius + c.Radius).ToArray();
		}
	}

	// The project's layer table: a name gets the next user layer, from 8, the first time it is named.
	public struct LayerMask {

		static List<string> names = new List<string>();
		int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

		public static int NameToLayer(string layerName) {
			if (!names.Contains(layerName)) {
				names.Add(layerName);
			}
			return 8 + names.IndexOf(layerName);
		}

		public static int GetMask(params string[] layerNames) {
			return layerNames.Aggregate(0, (mask, name) => mask | 1 << NameToLayer(name));
		}
	}
}
