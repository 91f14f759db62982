// Stand-in for the Unity engine (Unity 4 API), not Unity's code: box colliders as world boxes
// (rotation ignored), raycasts against them, wheel colliders holding their settings, rigidbodies
// holding values (nothing is integrated), and the contact data the host sends each fixed step.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Raycasts test box colliders only, as axis-aligned world boxes. Unity also hits sphere,
	/// capsule, mesh and other shapes and turns boxes with their transform. None of the Raycast
	/// overloads takes the layer mask that Unity's accept.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(center, scale);
			Vector3 s = Vector3.Scale(size, scale);
			Vector3 half = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) * 0.5f;
			min = c - half;
			max = c + half;
		}

		internal bool Raycast(Vector3 origin, Vector3 dir, float maxDistance, out float distance, out Vector3 normal)
		{
			Vector3 min, max;
			Bounds(out min, out max);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			distance = 0;
			normal = Vector3.zero;
			for (int axis = 0; axis < 3; axis++)
			{
				if (Mathf.Abs(dir[axis]) < 1e-8f)
				{
					if (origin[axis] < min[axis] || origin[axis] > max[axis]) return false;
					continue;
				}
				float t1 = (min[axis] - origin[axis]) / dir[axis], t2 = (max[axis] - origin[axis]) / dir[axis];
				if (Mathf.Min(t1, t2) > near)
				{
					near = Mathf.Min(t1, t2);
					normal = Vector3.zero;
					normal[axis] = dir[axis] > 0 ? -1 : 1;
				}
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			// A ray that starts inside the box does not hit it, as in Unity.
			if (near > far || near < 0 || near > maxDistance) return false;
			distance = near;
			return true;
		}

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 aMin, aMax, bMin, bMax;
			Bounds(out aMin, out aMax);
			other.Bounds(out bMin, out bMax);
			for (int axis = 0; axis < 3; axis++)
				if (aMax[axis] < bMin[axis] || bMax[axis] < aMin[axis]) return false;
			return true;
		}
	}

	public struct JointSpring
	{
		public float spring, damper, targetPosition;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	/// <summary>
	/// Unity's WheelHit also carries forwardDir, sidewaysDir, forwardSlip and sidewaysSlip, which
	/// this stub lacks. GetGroundHit leaves force at 0, while Unity gives the suspension force.
	/// </summary>
	public struct WheelHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float force;
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public JointSpring suspensionSpring;
		public float mass = 1f;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { extremumSlip = 1, extremumValue = 20000, asymptoteSlip = 2, asymptoteValue = 10000, stiffness = 1 };
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { extremumSlip = 1, extremumValue = 20000, asymptoteSlip = 2, asymptoteValue = 10000, stiffness = 1 };
		public float motorTorque, brakeTorque, steerAngle;
		/// <summary>
		/// Always 0 here, whereas Unity reports the wheel's spin in revolutions per minute.
		/// </summary>
		public float rpm { get { return 0f; } }

		// A downward ray within radius plus suspension that ignores the wheel's own vehicle.
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			Rigidbody body = attachedRigidbody;
			Transform vehicle = body != null ? body.transform : transform.root;
			foreach (RaycastHit h in Physics.Cast(transform.position, -transform.up, radius + suspensionDistance))
			{
				if (IsUnder(h.collider.transform, vehicle)) continue;
				hit.collider = h.collider;
				hit.point = h.point;
				hit.normal = h.normal;
				return true;
			}
			return false;
		}

		static bool IsUnder(Transform t, Transform ancestor)
		{
			for (; t != null; t = t.parent)
				if (t == ancestor) return true;
			return false;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;
		public Vector3 velocity, angularVelocity, centerOfMass;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	/// <summary>
	/// Unity's Collision also carries the contact points, which this stub lacks.
	/// </summary>
	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray.origin, ray.direction, out hit, maxDistance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, float.PositiveInfinity); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			List<RaycastHit> hits = Cast(origin, direction, maxDistance);
			hit = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) { return Cast(origin, direction, maxDistance).ToArray(); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray.origin, ray.direction, maxDistance); }

		// Hits on enabled box colliders of active objects, nearest first.
		internal static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return hits;
			foreach (BoxCollider box in EngineHost.Live<BoxCollider>())
			{
				float distance;
				Vector3 normal;
				if (box.Raycast(origin, dir, maxDistance, out distance, out normal))
					hits.Add(new RaycastHit { collider = box, distance = distance, point = origin + dir * distance, normal = normal });
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}
	}
}
