// A stand-in for the Unity engine, not the engine: plain physics. Bodies move by their velocity each
// fixed step under gravity and drag; colliders are boxes (size times scale about the transform's
// position, turned by its z rotation, 2D ones ignore z); overlaps that start send OnTriggerEnter(2D)
// or OnCollisionEnter(2D).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		internal Vector3 velocity;
		internal bool useGravity = true;
		public float mass = 1f, drag;
		public bool isKinematic;
		internal bool resting;
		internal float spin;	// degrees a second about z

		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 centre = explosionPosition - Vector3.up * upwardsModifier, away = transform.position - centre;
			float distance = away.magnitude;
			if (distance > explosionRadius) return;
			Vector3 force = away.normalized * explosionForce * (1 - distance / explosionRadius);
			AddForce(force);
			// As in Unity, the force acts where the box is nearest the explosion, so it turns the body too.
			BoxCollider box = GetComponent<BoxCollider>();
			if (box == null || isKinematic) return;
			Vector3 size = Vector3.Scale(box.size, transform.lossyScale) / 2, at = transform.position;
			Vector3 arm = new Vector3(Mathf.Clamp(centre.x, at.x - size.x, at.x + size.x), Mathf.Clamp(centre.y, at.y - size.y, at.y + size.y), 0) - at;
			float inertia = mass * (size.x * size.x + size.y * size.y) / 3;
			if (inertia > 0) spin += (arm.x * force.y - arm.y * force.x) / inertia * Time.fixedDeltaTime * 57.29578f;
		}
	}

	public class Rigidbody2D : Component
	{
		internal Vector2 velocity;
		internal float drag, angularVelocity;
		public float mass = 1f, gravityScale = 1f;
		public bool isKinematic, fixedAngle;
		internal bool resting;

		internal void AddForce(Vector2 force) { if (!isKinematic) velocity += force * (Time.fixedDeltaTime / mass); }
		public void AddRelativeForce(Vector2 force) { AddForce(transform.rotation * (Vector3)force); }
		public void AddTorque(float torque) { if (!isKinematic && !fixedAngle) angularVelocity += torque / mass * Time.fixedDeltaTime; }
	}

	interface IBox
	{
		bool Trigger { get; }
		bool TwoD { get; }
		Vector3 Size { get; }
	}

	public class Collider : Component, IBox
	{
		public bool isTrigger;
		bool IBox.Trigger { get { return isTrigger; } }
		bool IBox.TwoD { get { return false; } }
		Vector3 IBox.Size { get { return BoxSize; } }
		internal virtual Vector3 BoxSize { get { return Vector3.one; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 BoxSize { get { return size; } }
	}

	public class Collider2D : Behaviour, IBox
	{
		public bool isTrigger;
		bool IBox.Trigger { get { return isTrigger; } }
		bool IBox.TwoD { get { return true; } }
		Vector3 IBox.Size { get { return BoxSize; } }
		internal virtual Vector3 BoxSize { get { return Vector3.one; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector3 BoxSize { get { return new Vector3(size.x, size.y, 1); } }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Vector2 relativeVelocity { get; internal set; }
	}

	/// <summary>The project's 2D layer collision settings, which the host sets.</summary>
	public static class Physics2D
	{
		internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		public static void IgnoreLayerCollision(int layer1, int layer2) { ignored.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2))); }
	}

	public static class Physics
	{
		static readonly HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
		static Dictionary<Component, Vector3> last = new Dictionary<Component, Vector3>();

		internal static void Reset() { touching.Clear(); last.Clear(); }

		struct Box
		{
			public Component c; public IBox shape; public Component body; public Vector3 was, at, half;
			public float cos, sin;	// the box's z rotation
			public Vector3 u { get { return new Vector3(cos, sin, 0); } }
			public Vector3 v { get { return new Vector3(-sin, cos, 0); } }
			// An offset from the box's centre, in the box's own axes.
			public Vector3 Local(Vector3 d) { return new Vector3(d.x * cos + d.y * sin, d.y * cos - d.x * sin, d.z); }
		}

		static Component Body(Component c, bool twoD)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				Component b = twoD ? t.GetComponent<Rigidbody2D>() : (Component)t.GetComponent<Rigidbody>();
				if (b != null) return b;
			}
			return null;
		}

		static Box Bounds(Component c, Vector3 at)
		{
			IBox shape = (IBox)c;
			Vector3 s = Vector3.Scale(shape.Size, c.transform.lossyScale);
			double angle = c.transform.rotation.eulerAngles.z * Math.PI / 180;
			return new Box { c = c, shape = shape, was = at, at = at, half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2, cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle) };
		}

		static List<Box> Colliders()
		{
			var boxes = new List<Box>();
			var seen = new Dictionary<Component, Vector3>();	// a collider that wasn't there last step starts where it is
			foreach (GameObject go in Engine.AllActive())
				foreach (Component c in go.components)
					if (c is IBox shape && !(c is Behaviour b && !b.enabled))
					{
						Box box = Bounds(c, c.transform.position);
						if (last.TryGetValue(c, out Vector3 was)) box.was = was;
						seen[c] = box.at;
						box.body = Body(c, shape.TwoD);
						boxes.Add(box);
					}
			last = seen;
			return boxes;
		}

		// Checked along the step's motion in pieces no longer than the boxes, so fast shells don't pass through;
		// the turned boxes overlap when no axis of either one separates them.
		static bool Overlap(Box a, Box b, bool twoD)
		{
			float pieces = Math.Max(Pieces(a), Pieces(b));
			for (int k = 1; k <= pieces; k++)
			{
				Vector3 d = a.was - b.was + (a.at - a.was - b.at + b.was) * (k / pieces);
				if (!twoD && Math.Abs(d.z) > a.half.z + b.half.z) continue;
				if (new[] { a.u, a.v, b.u, b.v }.All(n => Math.Abs(Dot(d, n)) <= Reach(a, n) + Reach(b, n))) return true;
			}
			return false;
		}
		static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		static float Reach(Box box, Vector3 n) { return box.half.x * Math.Abs(Dot(box.u, n)) + box.half.y * Math.Abs(Dot(box.v, n)); }
		static float Pieces(Box box)
		{
			float small = Math.Max(0.05f, Math.Min(box.half.x, box.half.y));
			return Math.Min(20, Math.Max(1, (float)Math.Ceiling((box.at - box.was).magnitude / small)));
		}

		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (GameObject go in Engine.AllActive().ToList())
				foreach (Component c in go.components.ToArray())
				{
					if (c is Rigidbody2D b2 && !b2.isKinematic)
					{
						// Gravity is skipped while the body touched a solid collider in the
						// previous step, for 2D and 3D bodies alike; Unity applies gravity on
						// every step and lets contacts push back.
						if (!b2.resting) b2.velocity += new Vector2(0, -9.81f * b2.gravityScale * dt);
						b2.velocity = b2.velocity * (1 / (1 + dt * b2.drag));
						b2.transform.position += (Vector3)(b2.velocity * dt);
						if (b2.angularVelocity != 0 && !b2.fixedAngle) b2.transform.rotation = Quaternion.Euler(0, 0, b2.angularVelocity * dt) * b2.transform.rotation;
					}
					else if (c is Rigidbody b3 && !b3.isKinematic)
					{
						if (b3.useGravity && !b3.resting) b3.velocity += new Vector3(0, -9.81f * dt, 0);
						b3.velocity = b3.velocity * (1 / (1 + dt * b3.drag));
						b3.transform.position += b3.velocity * dt;
						b3.spin *= 1 / (1 + dt * (b3.drag + 0.05f));
						if (b3.spin != 0) b3.transform.rotation = Quaternion.Euler(0, 0, b3.spin * dt) * b3.transform.rotation;
					}
				}

			List<Box> boxes = Colliders();
			var now = new HashSet<(Component, Component)>();
			var resting = new HashSet<Component>();
			var started = new List<(Box, Box)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Box a = boxes[i], b = boxes[j];
					bool twoD = a.shape.TwoD;
					// Kinematic bodies count like any other here, so colliders whose only bodies
					// are kinematic still get OnCollisionEnter, which Unity's collision matrix
					// sends only when a non-kinematic body is involved.
					if (twoD != b.shape.TwoD || (a.body == null && b.body == null) || (a.body != null && a.body == b.body)) continue;
					if (twoD && Physics2D.ignored.Contains((Math.Min(a.c.gameObject.layer, b.c.gameObject.layer), Math.Max(a.c.gameObject.layer, b.c.gameObject.layer)))) continue;
					if (!Overlap(a, b, twoD)) continue;
					now.Add((a.c, b.c));
					if (!a.shape.Trigger && !b.shape.Trigger)
					{
						if (a.body != null) resting.Add(a.body);
						if (b.body != null) resting.Add(b.body);
					}
					if (!touching.Contains((a.c, b.c))) started.Add((a, b));
				}
			// Only entering is reported: pairs that stop touching are dropped without a message,
			// and no OnTriggerExit, OnCollisionExit or Stay messages are sent as Unity sends them.
			touching.Clear();
			touching.UnionWith(now);
			foreach (GameObject go in Engine.AllActive())
				foreach (Component c in go.components)
				{
					if (c is Rigidbody2D b2) b2.resting = resting.Contains(c);
					else if (c is Rigidbody b3) b3.resting = resting.Contains(c);
				}
			foreach (var (a, b) in started)
			{
				if (a.c.destroyed || b.c.destroyed) continue;
				bool twoD = a.shape.TwoD;
				if (a.shape.Trigger || b.shape.Trigger)
				{
					string message = twoD ? "OnTriggerEnter2D" : "OnTriggerEnter";
					Tell(a.c, message, b.c);
					Tell(b.c, message, a.c);
					continue;
				}
				Vector3 va = Velocity(a.body), vb = Velocity(b.body);
				// A collision only zeroes both bodies' velocities, and a 2D body's angular
				// velocity; nothing pushes them apart or bounces them, unlike Unity's solver.
				Stop(a.body); Stop(b.body);
				if (twoD)
				{
					Tell(a.c, "OnCollisionEnter2D", new Collision2D { gameObject = b.c.gameObject, relativeVelocity = vb - va });
					Tell(b.c, "OnCollisionEnter2D", new Collision2D { gameObject = a.c.gameObject, relativeVelocity = va - vb });
				}
				else
				{
					Tell(a.c, "OnCollisionEnter", new Collision { gameObject = b.c.gameObject });
					Tell(b.c, "OnCollisionEnter", new Collision { gameObject = a.c.gameObject });
				}
			}
		}

		static Vector3 Velocity(Component body)
		{
			if (body is Rigidbody2D b2) return b2.velocity;
			if (body is Rigidbody b3) return b3.velocity;
			return Vector3.zero;
		}
		static void Stop(Component body)
		{
			if (body is Rigidbody2D b2) { b2.velocity = Vector2.up * 0; b2.angularVelocity = 0; }
			else if (body is Rigidbody b3) b3.velocity = Vector3.zero;
		}
		static void Tell(Component c, string message, object argument)
		{
			// Disabled scripts are skipped, whereas Unity also sends trigger and collision
			// messages to disabled MonoBehaviours.
			foreach (Component script in c.gameObject.components.ToArray())
				if (script is MonoBehaviour mb && !mb.destroyed && mb.enabled) Engine.Send(mb, message, argument);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var found = new List<Collider>();
			foreach (GameObject go in Engine.AllActive())
				foreach (Component c in go.components)
					if (c is Collider col)
					{
						Box box = Bounds(col, col.transform.position);
						Vector3 p = box.Local(position - box.at);
						float dx = Math.Max(0, Math.Abs(p.x) - box.half.x), dy = Math.Max(0, Math.Abs(p.y) - box.half.y), dz = Math.Max(0, Math.Abs(p.z) - box.half.z);
						if (dx * dx + dy * dy + dz * dz <= radius * radius) found.Add(col);
					}
			return found.ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			bool hit = false;
			foreach (GameObject go in Engine.AllActive())
				foreach (Component c in go.components)
				{
					if (!(c is Collider col) || (layerMask & (1 << go.layer)) == 0) continue;
					Box box = Bounds(col, col.transform.position);
					if (Enter(ray, box, out float t) && t <= best)
					{
						best = t; hit = true;
						hitInfo = new RaycastHit { point = ray.origin + ray.direction * t };
					}
				}
			return hit;
		}
		// Slab test in the box's own axes: where the ray enters the box.
		static bool Enter(Ray ray, Box box, out float t)
		{
			float near = 0, far = float.PositiveInfinity;
			Vector3 origin = box.Local(ray.origin - box.at), direction = box.Local(ray.direction);
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z }, hi = { box.half.x, box.half.y, box.half.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (Math.Abs(o[i]) > hi[i]) { t = 0; return false; } continue; }
				float t1 = (-hi[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			// A ray starting inside the box enters at t = 0 and counts as a hit, whereas Unity's
			// Raycast does not detect colliders that contain its origin.
			t = near;
			return near <= far;
		}
	}
}
