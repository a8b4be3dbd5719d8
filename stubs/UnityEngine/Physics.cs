// Stand-in of Unity 4's Physics, written for this project (not Unity's code). Raycast hits the nearest
// enabled collider of an active object (a box: the object's position, rotation and lossyScale times the
// collider's size). Each frame a non-kinematic Rigidbody falls with gravity (when it uses gravity) and moves
// by its velocity; a solid contact stops it at the surface. Collision and trigger messages follow Unity 4's
// rules (see Step).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	internal struct Bounds
	{
		public Vector3 min;
		public Vector3 max;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static Dictionary<(Component, Component), Touch> touching = new Dictionary<(Component, Component), Touch>();

		internal static void Reset ()
		{
			gravity = new Vector3(0f, -9.81f, 0f);
			touching.Clear();
		}

		static bool Live (Collider c)
		{
			return c && c.enabled && c.gameObject.activeInHierarchy;
		}

		static IEnumerable<Collider> Colliders ()
		{
			return Engine.Live<Collider>().Where(Live);
		}

		internal static Bounds WorldBounds (Collider c)
		{
			Transform t = c.transform;
			Vector3 half = c.Size * 0.5f;
			var b = new Bounds { min = Vector3.one * float.MaxValue, max = Vector3.one * float.MinValue };
			for (int i = 0; i < 8; i++) {
				Vector3 corner = c.Center + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
				Vector3 w = t.TransformPoint(corner);
				b.min = new Vector3(Mathf.Min(b.min.x, w.x), Mathf.Min(b.min.y, w.y), Mathf.Min(b.min.z, w.z));
				b.max = new Vector3(Mathf.Max(b.max.x, w.x), Mathf.Max(b.max.y, w.y), Mathf.Max(b.max.z, w.z));
			}
			return b;
		}

		public static bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float best = distance;
			foreach (Collider c in Colliders()) {
				// Into the box's own space, where it is an axis-aligned box.
				Transform t = c.transform;
				Vector3 o = t.InverseTransformPoint(ray.origin) - c.Center;
				Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - c.Center - o;
				Vector3 half = c.Size * 0.5f;
				float near = float.MinValue, far = float.MaxValue;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++) {
					float oa = At(o, axis), da = At(d, axis), h = Mathf.Abs(At(half, axis));
					if (Mathf.Abs(da) < 1e-9f) {
						miss = oa < -h || oa > h;
						continue;
					}
					float t1 = (-h - oa) / da, t2 = (h - oa) / da;
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
					miss = near > far;
				}
				if (miss || far < 0f) continue;
				float at = Mathf.Max(near, 0f);
				if (at <= best) {
					best = at;
					hit = new RaycastHit { collider = c };
				}
			}
			return hit.collider != null;
		}

		// One step: bodies move, overlaps are found and solid ones pushed apart; then the messages. As in Unity 4,
		// a rigidbody with its colliders is one body, and a collider without one is a body of its own; two
		// bodies get one OnCollisionEnter/Exit for all their touching colliders, and only when one of them is a
		// non-kinematic rigidbody. Triggers are per pair of colliders, and one of the two has a rigidbody.
		internal static void Step (float dt)
		{
			var now = new Dictionary<(Component, Component), Touch>();
			List<Collider> colliders = Colliders().ToList();
			foreach (Rigidbody body in Engine.Live<Rigidbody>().ToList()) {
				if (!body || !body.gameObject.activeInHierarchy) continue;
				if (!body.isKinematic) {
					if (body.useGravity) body.velocity += gravity * dt;
					body.transform.position += body.velocity * dt;
				}
				List<Collider> own = BodyColliders(body);
				foreach (Collider mine in own) {
					foreach (Collider other in colliders) {
						if (own.Contains(other) || !Live(mine)) continue;
						Vector3 push;
						if (!Overlap(mine, other, out push)) continue;
						bool trigger = mine.isTrigger || other.isTrigger;
						Component them = Owner(other);
						if (trigger) Record(now, mine, other, mine, other);
						else if (!body.isKinematic || them is Rigidbody && !((Rigidbody)them).isKinematic) Record(now, body, them, mine, other);
						if (trigger || body.isKinematic) continue;
						body.transform.position += push;
						Vector3 n = push.normalized;
						float into = Vector3.Dot(body.velocity, n);
						if (into < 0f) body.velocity -= n * into;
					}
				}
			}
			// Unity sends the trigger messages of a step before its collision messages.
			foreach (Touch t in now.Values.OrderBy(Solid)) {
				if (Find(touching, t.a, t.b) == null) Send(t, true);
			}
			foreach (Touch t in touching.Values.OrderBy(Solid)) {
				if (Find(now, t.a, t.b) == null) Send(t, false);
			}
			touching = now;
		}

		// Two bodies (or, for a trigger, two colliders) that touch: their touching colliders, and a contact
		// for each pair of those, its normal pointing from b towards a.
		class Touch
		{
			public Component a, b;
			public Collider colliderA, colliderB;
			public List<ContactPoint> contacts = new List<ContactPoint>();
		}

		static bool Solid (Touch t)
		{
			return !t.colliderA.isTrigger && !t.colliderB.isTrigger;
		}

		static Touch Find (Dictionary<(Component, Component), Touch> touches, Component a, Component b)
		{
			Touch t;
			return touches.TryGetValue((a, b), out t) || touches.TryGetValue((b, a), out t) ? t : null;
		}

		// Each pair is met from both of its sides when both are rigidbodies; the first side records it.
		static void Record (Dictionary<(Component, Component), Touch> touches, Component a, Component b, Collider mine, Collider other)
		{
			Touch t = Find(touches, a, b);
			if (t != null && t.a != a) return;
			if (t == null) touches[(a, b)] = t = new Touch { a = a, b = b, colliderA = mine, colliderB = other };
			Bounds x = WorldBounds(mine), y = WorldBounds(other);
			Vector3 point = new Vector3((Mathf.Max(x.min.x, y.min.x) + Mathf.Min(x.max.x, y.max.x)) / 2f, (Mathf.Max(x.min.y, y.min.y) + Mathf.Min(x.max.y, y.max.y)) / 2f, (Mathf.Max(x.min.z, y.min.z) + Mathf.Min(x.max.z, y.max.z)) / 2f);
			t.contacts.Add(new ContactPoint { point = point, normal = Normal(x, y) });
		}

		// The rigidbody a collider belongs to, or the collider itself when it has none.
		static Component Owner (Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent) {
				Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
				if (body != null) return body;
			}
			return c;
		}

		static List<Collider> BodyColliders (Rigidbody body)
		{
			var found = new List<Collider>();
			Collect(body.transform, body, found);
			return found;
		}

		static void Collect (Transform t, Rigidbody body, List<Collider> found)
		{
			if (t != body.transform && t.gameObject.GetComponent<Rigidbody>() != null) return;
			found.AddRange(t.gameObject.GetComponents<Collider>().Where(Live));
			foreach (Transform child in t.children) Collect(child, body, found);
		}

		static float At (Vector3 v, int axis)
		{
			return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		}

		static void Put (ref Vector3 v, int axis, float value)
		{
			if (axis == 0) v.x = value;
			else if (axis == 1) v.y = value;
			else v.z = value;
		}

		// True when the boxes meet; push is the shortest move that takes the first out of the second.
		static bool Overlap (Collider a, Collider b, out Vector3 push)
		{
			const float skin = 0.01f;
			Bounds x = WorldBounds(a), y = WorldBounds(b);
			push = Vector3.zero;
			float bestDepth = float.MaxValue;
			for (int axis = 0; axis < 3; axis++) {
				float up = At(y.max, axis) - At(x.min, axis);
				float down = At(x.max, axis) - At(y.min, axis);
				if (up < -skin || down < -skin) return false;
				float depth = Mathf.Min(up, down);
				if (depth < bestDepth) {
					bestDepth = depth;
					push = Vector3.zero;
					Put(ref push, axis, up < down ? Mathf.Max(up, 0f) + 0.0001f : -(Mathf.Max(down, 0f) + 0.0001f));
					if (depth <= 0f) Put(ref push, axis, up < down ? 0.0001f : -0.0001f);
				}
			}
			return true;
		}

		static void Send (Touch t, bool enter)
		{
			if (!t.a || !t.b) return;
			if (!Solid(t)) {
				string m = enter ? "OnTriggerEnter" : "OnTriggerExit";
				Trigger(t.colliderA, m, t.colliderB);
				Trigger(t.colliderB, m, t.colliderA);
				return;
			}
			string message = enter ? "OnCollisionEnter" : "OnCollisionExit";
			Engine.Send(t.a.gameObject, message, new Collision { gameObject = t.b.gameObject, collider = t.colliderB, contacts = t.contacts.ToArray() });
			ContactPoint[] back = t.contacts.Select(c => new ContactPoint { point = c.point, normal = -c.normal }).ToArray();
			Engine.Send(t.b.gameObject, message, new Collision { gameObject = t.a.gameObject, collider = t.colliderA, contacts = back });
		}

		// A trigger message goes to the collider's object, and to its rigidbody's object when that is another.
		static void Trigger (Collider c, string message, Collider other)
		{
			Engine.Send(c.gameObject, message, other);
			Component owner = Owner(c);
			if (owner != c && owner.gameObject != c.gameObject) Engine.Send(owner.gameObject, message, other);
		}

		// The face of b that a rests against, as the normal pointing from b towards a.
		static Vector3 Normal (Bounds a, Bounds b)
		{
			Vector3 best = Vector3.up;
			float bestGap = float.MaxValue;
			for (int axis = 0; axis < 3; axis++) {
				float up = Mathf.Abs(At(b.max, axis) - At(a.min, axis));
				float down = Mathf.Abs(At(a.max, axis) - At(b.min, axis));
				if (Mathf.Min(up, down) < bestGap) {
					bestGap = Mathf.Min(up, down);
					best = Vector3.zero;
					Put(ref best, axis, up < down ? 1f : -1f);
				}
			}
			return best;
		}
	}
}
