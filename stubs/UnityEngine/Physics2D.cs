// A plain stand-in for the Unity engine: 2D bodies, colliders and joints. Bodies move by their velocities;
// gravity and forces change only the dynamic ones; joints do not pull and nothing collides (contacts are the host's part).
namespace UnityEngine
{
	public enum RigidbodyInterpolation2D
	{
		None,
		Interpolate,
		Extrapolate,
	}

	public enum CollisionDetectionMode2D
	{
		Discrete,
		Continuous,
	}

	public sealed class Rigidbody2D : Component
	{
		private static readonly Vector2 GRAVITY = new Vector2(0f, -9.81f);

		public Vector2 velocity;

		public float angularVelocity;

		public bool isKinematic;

		public float gravityScale = 1f;

		public RigidbodyInterpolation2D interpolation;

		public CollisionDetectionMode2D collisionDetectionMode;

		private Vector2 _force;

		private float _torque;

		public void AddForce(Vector2 force)
		{
			_force += force;
		}

		public void AddTorque(float torque)
		{
			_torque += torque;
		}

		public void MovePosition(Vector2 position)
		{
			transform.position = new Vector3(position.x, position.y, transform.position.z);
		}

		public void MoveRotation(float angle)
		{
			transform.rotation = Quaternion.Euler(0f, 0f, angle);
		}

		/// <summary>A force acts for one frame on a body of unit mass.</summary>
		internal override void Step(float deltaTime)
		{
			if (!isKinematic)
			{
				velocity += (GRAVITY * gravityScale + _force) * deltaTime;
				angularVelocity += _torque * deltaTime;
			}
			_force = Vector2.zero;
			_torque = 0f;
			transform.position += (Vector3)(velocity * deltaTime);
			transform.rotation = Quaternion.Euler(0f, 0f, transform.rotation.eulerAngles.z + angularVelocity * deltaTime);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public struct JointAngleLimits2D
	{
		public float min;

		public float max;
	}

	public class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
	}

	public sealed class HingeJoint2D : Joint2D
	{
		public JointAngleLimits2D limits;
	}

	public sealed class DistanceJoint2D : Joint2D
	{
		public bool autoConfigureDistance = true;

		public float distance;
	}

	public sealed class SurfaceEffector2D : Behaviour
	{
		public float speed;
	}
}
