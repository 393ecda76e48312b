// Stand-in for the Unity engine, not Unity itself: plain physics. Colliders are axis-aligned boxes centred
// on the transform's position and sized by its localScale; there is no gravity and no collision response.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
		internal Vector3 min { get { return transform.position - transform.localScale * 0.5f; } }
		internal Vector3 max { get { return transform.position + transform.localScale * 0.5f; } }
	}

	public class BoxCollider : Collider
	{
	}

	public class SphereCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public float height = 2;
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; private set; }

		// Moves by motion; coming from above a box, a bottom that would sink below its top rests on it.
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 from = transform.position;
			Vector3 to = from + motion;
			CollisionFlags flags = CollisionFlags.None;
			foreach (Collider box in Engine.All<Collider>())
			{
				float top = box.max.y;
				if (box.gameObject != gameObject && to.x >= box.min.x && to.x <= box.max.x && to.z >= box.min.z && to.z <= box.max.z
					&& from.y >= top && to.y - height / 2 < top)
				{
					to.y = top + height / 2;
					flags = CollisionFlags.Below;
				}
			}
			transform.position = to;
			velocity = (to - from) * (1 / Time.deltaTime);
			isGrounded = flags == CollisionFlags.Below;
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public bool isKinematic;

		public void AddForce(float x, float y, float z) { velocity = velocity + new Vector3(x, y, z) * (Time.deltaTime / mass); }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force.x, force.y, force.z); }
		public void AddTorque(Vector3 torque) { angularVelocity = angularVelocity + torque * (Time.deltaTime / mass); }

		internal void Step()
		{
			if (isKinematic)
				return;
			transform.position = transform.position + velocity * Time.deltaTime;
			transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * Time.deltaTime * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public struct JointMotor
	{
		public float targetVelocity;
		public float force;
	}

	public class HingeJoint : Component
	{
		public JointMotor motor;
		public float velocity;
		public Vector3 axis = Vector3.right;

		// The motor pulls the velocity (degrees a second) toward its target by at most force times the step.
		internal void Step()
		{
			float most = motor.force * Time.deltaTime;
			velocity += Mathf.Clamp(motor.targetVelocity - velocity, -most, most);
			transform.Rotate(axis * (velocity * Time.deltaTime));
		}
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Collider collider;
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 moveDirection;
	}

	public class Collision
	{
	}

	public class Physics
	{
		// The nearest box of an active object in the mask that the ray enters within distance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = Mathf.Infinity };
			Vector3 d = direction.normalized;
			foreach (Collider box in Engine.All<Collider>())
			{
				if ((layerMask & (1 << box.gameObject.layer)) == 0)
					continue;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0)
					{
						if (origin[i] < box.min[i] || origin[i] > box.max[i])
							near = float.PositiveInfinity;
						continue;
					}
					float a = (box.min[i] - origin[i]) / d[i], b = (box.max[i] - origin[i]) / d[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (near <= far && near >= 0 && near <= distance && near < hitInfo.distance)
					hitInfo = new RaycastHit { distance = near, point = origin + d * near, collider = box };
			}
			return hitInfo.collider != null;
		}
	}
}
