// Stand-in for Unity's physics: colliders as their world bounds (box, sphere, capsule), Physics.Raycast
// against the scene's enabled colliders (nearest hit, honouring the layer mask), Rigidbody moving by its
// velocity each fixed step (no gravity: the stand-in world has no ground), and OnCollisionEnter/Stay
// sent when a moving body's bounds meet another collider's.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 size { get { return extents * 2f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects(Bounds o)
		{
			return Math.Abs(center.x - o.center.x) <= extents.x + o.extents.x
				&& Math.Abs(center.y - o.center.y) <= extents.y + o.extents.y
				&& Math.Abs(center.z - o.center.z) <= extents.z + o.extents.z;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		/// <summary>
		/// Unity also finds a Rigidbody on a parent object; this lookup only checks the collider's
		/// own GameObject.
		/// </summary>
		public Rigidbody attachedRigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 size = Vector3.Scale(new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)), LocalSize);
				return new Bounds(transform.TransformPoint(center), size);
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalSize { get { return size; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;
		internal override Vector3 LocalSize
		{
			get
			{
				Vector3 v = Vector3.one * radius * 2f;
				v[direction] = Math.Max(height, radius * 2f);
				return v;
			}
		}
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Vector3 relativeVelocity;
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		internal readonly HashSet<Collider> m_touching = new HashSet<Collider>();

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Force) velocity += force / mass * Time.fixedDeltaTime;
			else if (mode == ForceMode.Acceleration) velocity += force * Time.fixedDeltaTime;
			else if (mode == ForceMode.Impulse) velocity += force / mass;
			else velocity += force;
		}
		/// <summary>
		/// The mode is only checked for VelocityChange: every other mode divides by mass, and none
		/// scales by the time step or the inertia tensor, unlike Unity.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity += mode == ForceMode.VelocityChange ? torque : torque / mass; }
		public void AddRelativeTorque(Vector3 torque, ForceMode mode) { AddTorque(transform.TransformDirection(torque), mode); }
		public void AddRelativeTorque(Vector3 torque) { AddRelativeTorque(torque, ForceMode.Force); }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in EngineLoop.AllObjects())
			{
				if (!go.active || !go.m_inScene) continue;
				foreach (Component c in go.m_components)
					if (c is Collider col && col.enabled && col.IsAlive) yield return col;
			}
		}

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(origin, direction, out h, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir.sqrMagnitude == 0f) return false;
			bool hit = false;
			float best = distance;
			foreach (Collider c in Colliders())
			{
				if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t;
				Vector3 normal;
				// Unity does not report a collider whose volume contains the ray's origin; here
				// such a collider is hit at distance 0 and can win as the nearest.
				if (!RayBox(origin, dir, c.bounds, out t, out normal) || t > best) continue;
				best = t;
				hit = true;
				hitInfo = new RaycastHit { point = origin + dir * t, normal = normal, distance = t, collider = c };
			}
			return hit;
		}

		// slab test of a ray against an axis-aligned box; a ray starting inside hits at distance 0
		static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float tHit, out Vector3 normal)
		{
			float tMin = 0f, tMax = float.MaxValue;
			int axis = -1;
			float sign = 0f;
			Vector3 min = b.min, max = b.max;
			tHit = 0f;
			normal = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				float s = -1f;
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1f; }
				if (t1 > tMin) { tMin = t1; axis = i; sign = s; }
				if (t2 < tMax) tMax = t2;
				if (tMin > tMax) return false;
			}
			tHit = tMin;
			if (axis >= 0) normal[axis] = sign;
			else normal = -d;
			return true;
		}

		// one fixed step of the bodies: move by velocity, then report contacts
		internal static void Step(float dt)
		{
			List<Collider> all = new List<Collider>(Colliders());
			foreach (GameObject go in EngineLoop.AllObjects())
			{
				if (!go.active) continue;
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null) continue;
				if (!rb.isKinematic)
				{
					go.transform.position += rb.velocity * dt;
					if (rb.drag > 0f) rb.velocity *= Math.Max(0f, 1f - rb.drag * dt);
				}
				Collider own = go.GetComponent<Collider>();
				if (own == null || !own.enabled) continue;
				Bounds ob = own.bounds;
				foreach (Collider other in all)
				{
					if (other.gameObject == go || other.isTrigger || own.isTrigger) continue;
					bool touching = ob.Intersects(other.bounds);
					bool was = rb.m_touching.Contains(other);
					// When contact ends the entry is dropped silently: no OnCollisionExit is sent,
					// which Unity does send; triggers are skipped above, so no OnTrigger messages
					// arrive either.
					if (!touching) { rb.m_touching.Remove(other); continue; }
					Collision col = new Collision { collider = other, relativeVelocity = rb.velocity };
					// The contact point is the other collider's bounds centre and the normal
					// points between the two centres, not the true surface contact Unity reports.
					col.contacts = new[] { new ContactPoint { point = other.bounds.center, normal = (ob.center - other.bounds.center).normalized, thisCollider = own, otherCollider = other } };
					rb.m_touching.Add(other);
					go.SendMessage(was ? "OnCollisionStay" : "OnCollisionEnter", col, SendMessageOptions.DontRequireReceiver);
					if (!was)
						other.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = own, contacts = col.contacts, relativeVelocity = -rb.velocity }, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
