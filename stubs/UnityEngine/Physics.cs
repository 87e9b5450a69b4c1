// Engine stand-in: colliders as boxes around their centre, the character controller, ray and line
// casts, and the navigation agent (a straight path).
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		internal virtual Vector3 Extents { get { return Vector3.zero; } }
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal Vector3 Center { get { return transform.TransformPoint(LocalCenter); } }
		internal Vector3 Half
		{
			get {
				Vector3 s = transform.lossyScale, e = Extents;
				return new Vector3(Mathf.Abs(s.x) * e.x, Mathf.Abs(s.y) * e.y, Mathf.Abs(s.z) * e.z);
			}
		}
		/// <summary>
		/// Overlap compares axis-aligned boxes built from each centre and its scaled half extents,
		/// so a sphere overlaps as its bounding cube and rotation is ignored, unlike Unity, which
		/// tests the real shapes.
		/// </summary>
		internal bool Overlaps (Collider o)
		{
			Vector3 d = Center - o.Center, h = Half + o.Half;
			return Mathf.Abs(d.x) < h.x && Mathf.Abs(d.y) < h.y && Mathf.Abs(d.z) < h.z;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 Extents { get { return new Vector3(radius, radius, radius); } }
		internal override Vector3 LocalCenter { get { return center; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Extents { get { return size * 0.5f; } }
		internal override Vector3 LocalCenter { get { return center; } }
	}

	public enum CollisionFlags { None = 0, Below = 4 }

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; private set; }
		internal override Vector3 Extents { get { return new Vector3(radius, height * 0.5f, radius); } }
		internal override Vector3 LocalCenter { get { return center; } }

		/// <summary>Moves the transform and stops it at the flat floor, y = 0; a disabled controller stays.</summary>
		public CollisionFlags Move (Vector3 motion)
		{
			// Other colliders never block the motion in this stub, only the floor at y = 0 does,
			// unlike Unity's controller, which collides with the colliders around it.
			if (!enabled) return CollisionFlags.None;
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			velocity = Time.deltaTime > 0 ? (p - transform.position) / Time.deltaTime : Vector3.zero;
			transform.position = p;
			return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}
		public bool SimpleMove (Vector3 speed)
		{
			speed.y = 0;
			Move((speed + Physics.gravity) * Time.deltaTime);
			return isGrounded;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast (Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(origin, direction, out h, distance); }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(origin, direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity); }
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance); }

		/// <summary>The nearest non-trigger box that the ray enters (not one holding its start) within distance and mask.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = distance;
			bool found = false;
			foreach (Collider c in Engine.ActiveComponents().OfType<Collider>()) {
				// Triggers are always skipped here, unlike Unity, whose rays hit triggers by
				// default (Physics.queriesHitTriggers), and each box is tested unrotated.
				if (!c.enabled || c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 n;
				float t = Enter(origin, d, c.Center, c.Half, out n);
				if (t >= 0 && t <= best) {
					best = t; found = true;
					hit = new RaycastHit { collider = c, distance = t, point = origin + d * t, normal = n };
				}
			}
			return found;
		}

		public static bool Linecast (Vector3 start, Vector3 end) { RaycastHit h; return Linecast(start, end, out h); }
		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hit) { return Linecast(start, end, out hit, DefaultRaycastLayers); }
		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hit, int layerMask) { return Raycast(start, end - start, out hit, Vector3.Distance(start, end), layerMask); }

		// Slab test: the distance at which the ray enters the box, or -1 (also when it starts inside).
		static float Enter (Vector3 o, Vector3 d, Vector3 c, Vector3 h, out Vector3 normal)
		{
			normal = Vector3.zero;
			float tin = float.NegativeInfinity, tout = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float lo = (i == 0 ? c.x - h.x : i == 1 ? c.y - h.y : c.z - h.z), hi = (i == 0 ? c.x + h.x : i == 1 ? c.y + h.y : c.z + h.z);
				if (Mathf.Abs(di) < 1e-8f) {
					if (oi < lo || oi > hi) return -1;
					continue;
				}
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				float near = Math.Min(t1, t2), far = Math.Max(t1, t2);
				if (near > tin) {
					tin = near;
					normal = Vector3.zero;
					float s = di > 0 ? -1 : 1;
					if (i == 0) normal.x = s; else if (i == 1) normal.y = s; else normal.z = s;
				}
				tout = Math.Min(tout, far);
			}
			return tin >= 0 && tin <= tout ? tin : -1;
		}
	}

	public class NavMeshPath { public Vector3[] corners = new Vector3[0]; }

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 target;
		public bool hasPath { get; private set; }
		public Vector3 destination { get { return target; } set { SetDestination(value); } }
		public bool SetDestination (Vector3 p) { target = p; hasPath = true; return true; }
		public bool CalculatePath (Vector3 targetPosition, NavMeshPath path)
		{
			path.corners = new[] { transform.position, targetPosition };
			return true;
		}

		// Walks the straight line to the destination at speed, facing the way it goes.
		internal void Tick ()
		{
			// The agent turns at once and walks straight through obstacles, unlike Unity's, which
			// follows a path on the baked navigation mesh and turns at its angular speed.
			if (!hasPath) return;
			Vector3 p = transform.position, to = target - p;
			to.y = 0;
			if (to.magnitude <= 1e-4f) return;
			transform.rotation = Quaternion.LookRotation(to);
			transform.position = Vector3.MoveTowards(p, new Vector3(target.x, p.y, target.z), speed * Time.deltaTime);
		}
	}
}
