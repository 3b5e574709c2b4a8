// Stand-in for Unity physics, plain: colliders as axis-aligned boxes, overlap messages, raycasts, rigid joints.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		// First Rigidbody on this GameObject or its parents.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null)
						return rb;
				}
				return null;
			}
		}

		// World axis-aligned bounds; a plain Collider has no shape.
		internal virtual bool GetBox(out Vector3 min, out Vector3 max)
		{
			min = max = Vector3.zero;
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

		// AABB of the 8 transformed corners.
		internal override bool GetBox(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			Vector3 h = size * 0.5f;
			for (int i = 0; i < 8; i++)
			{
				var local = new Vector3(center.x + ((i & 1) != 0 ? h.x : -h.x),
					center.y + ((i & 2) != 0 ? h.y : -h.y), center.z + ((i & 4) != 0 ? h.z : -h.z));
				Vector3 p = transform.TransformPoint(local);
				min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
				max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
			}
			return true;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }
		public Vector3 relativeVelocity { get; internal set; }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }
	}

	public class Joint : Component
	{
		Rigidbody connected, capturedFor;
		Vector3 offsetPos;
		Quaternion offsetRot;

		// The body follows connectedBody rigidly at the offset it had when connectedBody was set.
		public Rigidbody connectedBody
		{
			get { return connected; }
			set { connected = value; Capture(); }
		}

		void Capture()
		{
			capturedFor = connected;
			if (connected == null)
				return;
			Quaternion inv = Quaternion.Inverse(connected.transform.rotation);
			offsetPos = inv * (transform.position - connected.transform.position);
			offsetRot = inv * transform.rotation;
		}

		internal void Follow(HashSet<Joint> done)
		{
			if (!done.Add(this) || connected == null || !connected.gameObject.activeInHierarchy)
				return;
			foreach (var j in connected.GetComponents<Joint>())
				j.Follow(done);	// place the connected body first when it hangs on a joint too
			if (capturedFor != connected)
				Capture();
			var body = GetComponent<Rigidbody>();
			if (body == null || body.isKinematic)
				return;
			Transform c = connected.transform;
			transform.position = c.position + c.rotation * offsetPos;
			transform.rotation = c.rotation * offsetRot;
			body.velocity = connected.velocity;
			body.angularVelocity = connected.angularVelocity;
		}
	}

	public class FixedJoint : Joint { }

	public class HingeJoint : Joint { }

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;

		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		// Overlapping pairs of the last step; the value says whether the pair is a trigger pair.
		static Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

		struct Shape { public Collider c; public Rigidbody rb; public Vector3 min, max; }

		static List<Shape> Shapes()
		{
			var list = new List<Shape>();
			foreach (var go in Engine.SceneObjects)
			{
				if (go == null || !go.activeInHierarchy)
					continue;
				foreach (var c in go.GetComponents<Collider>())
				{
					Vector3 min, max;
					if (c != null && c.enabled && c.GetBox(out min, out max))
						list.Add(new Shape { c = c, rb = c.attachedRigidbody, min = min, max = max });
				}
			}
			return list;
		}

		internal static void Simulate(float dt)
		{
			var joints = new List<Joint>();
			foreach (var go in Engine.SceneObjects)
			{
				if (go == null || !go.activeInHierarchy)
					continue;
				var rb = go.GetComponent<Rigidbody>();
				if (rb != null)
					rb.Integrate(dt);
				joints.AddRange(go.GetComponents<Joint>());
			}
			var done = new HashSet<Joint>();
			foreach (var j in joints)
				j.Follow(done);

			var shapes = Shapes();
			var now = new Dictionary<(Collider, Collider), bool>();
			var events = new List<(Collider, Collider, string)>();
			for (int i = 0; i < shapes.Count; i++)
			{
				for (int k = i + 1; k < shapes.Count; k++)
				{
					Shape a = shapes[i], b = shapes[k];
					if (a.rb == null && b.rb == null || a.rb == b.rb)
						continue;
					if (a.min.x > b.max.x || b.min.x > a.max.x || a.min.y > b.max.y || b.min.y > a.max.y
						|| a.min.z > b.max.z || b.min.z > a.max.z)
						continue;
					bool trigger = a.c.isTrigger || b.c.isTrigger;
					// Unity: a collision (not a trigger) needs at least one non-kinematic body.
					if (!trigger && (a.rb == null || a.rb.isKinematic) && (b.rb == null || b.rb.isKinematic))
						continue;
					bool had = contacts.ContainsKey((a.c, b.c)) || contacts.ContainsKey((b.c, a.c));
					now[(a.c, b.c)] = trigger;
					events.Add((a.c, b.c, (trigger ? "OnTrigger" : "OnCollision") + (had ? "Stay" : "Enter")));
				}
			}
			// Ended pairs get Exit when both sides still exist; destroyed or inactive ones are dropped.
			foreach (var kv in contacts)
			{
				var (a, b) = kv.Key;
				if (now.ContainsKey((a, b)) || now.ContainsKey((b, a)) || a == null || b == null)
					continue;
				if (a.enabled && b.enabled && a.gameObject != null && b.gameObject != null
					&& a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
					events.Add((a, b, (kv.Value ? "OnTrigger" : "OnCollision") + "Exit"));
			}
			contacts = now;
			foreach (var (a, b, msg) in events)
			{
				Send(a, b, msg);
				Send(b, a, msg);
			}
		}

		// Message to self's GameObject, and to its rigidbody's GameObject when that is another one.
		static void Send(Collider self, Collider other, string msg)
		{
			if (self == null || other == null)
				return;
			object arg = other;
			Rigidbody rb = self.attachedRigidbody;
			if (msg.StartsWith("OnCollision"))
			{
				Rigidbody orb = other.attachedRigidbody;
				Vector3 v = rb != null ? rb.velocity : Vector3.zero;
				Vector3 ov = orb != null ? orb.velocity : Vector3.zero;
				arg = new Collision { collider = other, rigidbody = orb, relativeVelocity = ov - v };
			}
			Engine.SendMessage(self.gameObject, msg, arg);
			if (rb != null && rb.gameObject != self.gameObject && rb.gameObject != null)
				Engine.SendMessage(rb.gameObject, msg, arg);
		}

		// Slab test against the boxes; triggers are not hit (keeps ground probes clean); a ray that
		// starts inside a box does not hit that box, as in Unity.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo,
			float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			float len = direction.magnitude;
			if (len <= 0f)
				return false;
			Vector3 d = direction * (1f / len);
			bool found = false;
			float best = maxDistance;
			foreach (var s in Shapes())
			{
				if (s.c.isTrigger || (layerMask & (1 << s.c.gameObject.layer)) == 0)
					continue;
				float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
				int axis = -1;
				bool miss = false;
				for (int ax = 0; ax < 3 && !miss; ax++)
				{
					float o = ax == 0 ? origin.x : ax == 1 ? origin.y : origin.z;
					float dir = ax == 0 ? d.x : ax == 1 ? d.y : d.z;
					float lo = ax == 0 ? s.min.x : ax == 1 ? s.min.y : s.min.z;
					float hi = ax == 0 ? s.max.x : ax == 1 ? s.max.y : s.max.z;
					if (dir == 0f)
					{
						miss = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
					if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
					if (t1 > tNear) { tNear = t1; axis = ax; }
					if (t2 < tFar) tFar = t2;
					miss = tNear > tFar;
				}
				if (miss || axis < 0 || tNear < 0f || tNear > best)
					continue;
				float sign = (axis == 0 ? d.x : axis == 1 ? d.y : d.z) > 0f ? -1f : 1f;
				best = tNear;
				found = true;
				hitInfo = new RaycastHit
				{
					point = origin + d * tNear,
					normal = new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f),
					distance = tNear,
					collider = s.c
				};
			}
			return found;
		}
	}
}
