// Part of the engine stand-in for Unity 4: plain physics. A collider is a box along the world axes;
// raycasts, trigger messages, CharacterController.Move landing on solid boxes and stopped at their
// sides, and rigidbodies that move by their velocity. No physics engine behind it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Acceleration,
		Impulse,
		VelocityChange
	}

	[System.Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	[System.Flags]
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4,
		CollidedSides = 1,
		CollidedAbove = 2,
		CollidedBelow = 4
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;

		/// <summary>
		/// The world box it fills; false for a collider that has none.
		/// </summary>
		internal virtual bool GetBox(out Vector3 min, out Vector3 max)
		{
			min = max = Vector3.zero;
			return false;
		}

		internal static bool Box(Vector3 center, Vector3 size, out Vector3 min, out Vector3 max)
		{
			min = center - size * 0.5f;
			max = center + size * 0.5f;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override bool GetBox(out Vector3 min, out Vector3 max)
		{
			return Box(transform.TransformPoint(center), size, out min, out max);
		}
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public Vector3 center = Vector3.zero;
		public float stepOffset = 0.3f;
		CollisionFlags m_Flags;

		public bool isGrounded
		{
			get { return (m_Flags & CollisionFlags.CollidedBelow) != 0; }
		}

		internal override bool GetBox(out Vector3 min, out Vector3 max)
		{
			return Box(transform.position + center, new Vector3(radius * 2, Mathf.Max(height, radius * 2), radius * 2), out min, out max);
		}

		/// <summary>
		/// Moves by the motion; a solid box that it would sink into or pass through from above holds
		/// it on top, which counts as collided below and is reported by OnControllerColliderHit. A
		/// solid box that it would walk into stops it where it meets that box's side, which counts as
		/// collided at the sides.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 min, max;
			GetBox(out min, out max);
			float bottomBefore = min.y;
			Vector3 before = transform.position, minBefore = min, maxBefore = max;
			transform.position += motion;
			m_Flags = CollisionFlags.None;
			Collider landedOn = null;
			foreach (Collider other in Physics.LiveColliders())
			{
				Vector3 otherMin, otherMax;
				if (other.isTrigger || other.transform.IsChildOf(transform) || !other.GetBox(out otherMin, out otherMax))
				{
					continue;
				}
				GetBox(out min, out max);
				bool across = min.x < otherMax.x && max.x > otherMin.x && min.z < otherMax.z && max.z > otherMin.z;
				if (across && motion.y <= 0 && min.y < otherMax.y + 0.01f && bottomBefore >= otherMax.y - stepOffset)
				{
					transform.position += new Vector3(0, otherMax.y - min.y, 0);
					m_Flags |= CollisionFlags.CollidedBelow;
					landedOn = other;
				}
				else if (across && min.y < otherMax.y && max.y > otherMin.y)
				{
					// The share of the move made before the box met the side; none if it was in it.
					float share = Mathf.Max(Entry(minBefore.x, maxBefore.x, otherMin.x, otherMax.x, motion.x), Entry(minBefore.z, maxBefore.z, otherMin.z, otherMax.z, motion.z));
					if (share > float.NegativeInfinity)
					{
						share = Mathf.Max(share, 0);
						transform.position = new Vector3(before.x + motion.x * share, transform.position.y, before.z + motion.z * share);
						m_Flags |= CollisionFlags.Sides;
					}
				}
			}
			if (landedOn != null)
			{
				ControllerColliderHit hit = new ControllerColliderHit();
				hit.m_Collider = landedOn;
				hit.m_Controller = this;
				Engine.Broadcast(gameObject, "OnControllerColliderHit", hit, true);
			}
			return m_Flags;
		}

		/// <summary>
		/// The share of a move along one axis after which the span min..max meets the other span;
		/// minus infinity if the two already overlapped (touching counts as apart).
		/// </summary>
		static float Entry(float min, float max, float otherMin, float otherMax, float motion)
		{
			if (max <= otherMin + 0.001f)
			{
				return (otherMin - max) / motion;
			}
			if (min >= otherMax - 0.001f)
			{
				return (otherMax - min) / motion;
			}
			return float.NegativeInfinity;
		}
	}

	/// <summary>
	/// Holds the wheel's settings; it is no box, so rays and triggers pass it by.
	/// </summary>
	public class WheelCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float rpm;
		public float steerAngle;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 velocity = Vector3.zero;
		public float mass = 1f;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Impulse:
					velocity += force / mass;
					break;
				case ForceMode.VelocityChange:
					velocity += force;
					break;
				case ForceMode.Force:
					velocity += force * Time.deltaTime / mass;
					break;
				default:
					velocity += force * Time.deltaTime;
					break;
			}
		}

		internal void Step()
		{
			Vector3 v = velocity;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			transform.position += v * Time.deltaTime;
		}
	}

	public struct RaycastHit
	{
		internal Collider m_Collider;
		internal Vector3 m_Point;
		internal float m_Distance;

		public Collider collider { get { return m_Collider; } }
		public Transform transform { get { return m_Collider.transform; } }
		public Vector3 point { get { return m_Point; } }
		public float distance { get { return m_Distance; } }
	}

	public class ControllerColliderHit
	{
		internal Collider m_Collider;
		internal CharacterController m_Controller;

		public Collider collider { get { return m_Collider; } }
		public CharacterController controller { get { return m_Controller; } }
		public GameObject gameObject { get { return m_Collider.gameObject; } }
		public Transform transform { get { return m_Collider.transform; } }
	}

	public class Collision
	{
		internal Collider m_Collider;

		public Collider collider { get { return m_Collider; } }
		public GameObject gameObject { get { return m_Collider.gameObject; } }
		public Transform transform { get { return m_Collider.transform; } }
	}

	public static class Physics
	{
		internal static readonly HashSet<KeyValuePair<Collider, Collider>> s_Touching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static List<Collider> LiveColliders()
		{
			List<Collider> live = new List<Collider>();
			foreach (Component c in Engine.s_Components)
			{
				Collider collider = c as Collider;
				if (collider != null && collider.m_Live)
				{
					live.Add(collider);
				}
			}
			return live;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance);
		}

		/// <summary>
		/// The nearest live collider that the ray meets within the distance, leaving out one that
		/// holds the ray's start.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			float best = distance;
			bool hit = false;
			foreach (Collider c in LiveColliders())
			{
				Vector3 min, max;
				if (!c.GetBox(out min, out max) || Inside(origin, min, max))
				{
					continue;
				}
				float enter;
				if (Meets(origin, direction, min, max, out enter) && enter <= best)
				{
					best = enter;
					hit = true;
					hitInfo.m_Collider = c;
					hitInfo.m_Distance = enter;
					hitInfo.m_Point = origin + direction * enter;
				}
			}
			return hit;
		}

		static bool Inside(Vector3 p, Vector3 min, Vector3 max)
		{
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}

		static bool Meets(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max, out float enter)
		{
			enter = 0;
			float exit = Mathf.Infinity;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = Axis(origin, axis), d = Axis(direction, axis);
				float lo = Axis(min, axis), hi = Axis(max, axis);
				if (Mathf.Abs(d) < 1e-8f)
				{
					if (o < lo || o > hi)
					{
						return false;
					}
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				enter = Mathf.Max(enter, Mathf.Min(t1, t2));
				exit = Mathf.Min(exit, Mathf.Max(t1, t2));
			}
			return enter <= exit;
		}

		static float Axis(Vector3 v, int axis)
		{
			return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		}

		/// <summary>
		/// The object whose rigidbody or character controller carries the collider, if any.
		/// </summary>
		static GameObject Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				if (t.GetComponent<Rigidbody>() != null || t.GetComponent<CharacterController>() != null)
				{
					return t.gameObject;
				}
			}
			return null;
		}

		/// <summary>
		/// Moves the bodies that are not kinematic, then sends the trigger messages of this frame
		/// to both objects of each pair that a trigger is in: at least one of the two is carried by
		/// a body, and not the same one.
		/// </summary>
		internal static void Step()
		{
			foreach (Component c in Engine.s_Components.ToArray())
			{
				Rigidbody body = c as Rigidbody;
				if (body != null && !body.isKinematic && body.gameObject.activeInHierarchy)
				{
					body.Step();
				}
			}

			List<Collider> live = LiveColliders();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < live.Count; i++)
			{
				Vector3 aMin, aMax;
				if (!live[i].GetBox(out aMin, out aMax))
				{
					continue;
				}
				GameObject aBody = Body(live[i]);
				for (int j = i + 1; j < live.Count; j++)
				{
					Vector3 bMin, bMax;
					if (!live[i].isTrigger && !live[j].isTrigger || !live[j].GetBox(out bMin, out bMax))
					{
						continue;
					}
					GameObject bBody = Body(live[j]);
					if (aBody == null && bBody == null || aBody == bBody)
					{
						continue;
					}
					if (aMin.x < bMax.x && aMax.x > bMin.x && aMin.y < bMax.y && aMax.y > bMin.y && aMin.z < bMax.z && aMax.z > bMin.z)
					{
						now.Add(new KeyValuePair<Collider, Collider>(live[i], live[j]));
					}
				}
			}

			foreach (KeyValuePair<Collider, Collider> pair in now)
			{
				Send(pair, s_Touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			}
			foreach (KeyValuePair<Collider, Collider> pair in s_Touching)
			{
				if (!now.Contains(pair) && pair.Key.m_Live && pair.Value.m_Live)
				{
					Send(pair, "OnTriggerExit");
				}
			}
			s_Touching.Clear();
			s_Touching.UnionWith(now);
		}

		static void Send(KeyValuePair<Collider, Collider> pair, string message)
		{
			if (pair.Key.m_Live && pair.Value.m_Live)
			{
				Engine.Broadcast(pair.Key.gameObject, message, pair.Value, true);
			}
			if (pair.Key.m_Live && pair.Value.m_Live)
			{
				Engine.Broadcast(pair.Value.gameObject, message, pair.Key, true);
			}
		}
	}
}
