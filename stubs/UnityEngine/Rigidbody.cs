// Stand-in for Unity physics, plain: Rigidbody, ForceMode, RigidbodyConstraints and the other rigidbody enums.
namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	[System.Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezeRotation = 112, FreezeAll = 126
	}

	public enum RigidbodyInterpolation { Interpolate = 1 }

	public enum CollisionDetectionMode { }

	public class Rigidbody : Component
	{
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }	// radians per second, world space
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }

		// Pending changes applied at the next step: accelerations (times dt) and direct velocity changes.
		Vector3 accel, deltaV, angAccel, deltaW;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			Add(force, mode, ref accel, ref deltaV);
		}

		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
		{
			AddForce(new Vector3(x, y, z), mode);
		}

		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			AddForce(transform.rotation * force, mode);
		}

		public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
		{
			AddRelativeForce(new Vector3(x, y, z), mode);
		}

		// Torque: the inertia tensor is taken as mass (plain).
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			Add(torque, mode, ref angAccel, ref deltaW);
		}

		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			AddTorque(transform.rotation * torque, mode);
		}

		public void AddRelativeTorque(float x, float y, float z, ForceMode mode = ForceMode.Force)
		{
			AddRelativeTorque(new Vector3(x, y, z), mode);
		}

		// Applied at once (plain).
		public void MovePosition(Vector3 position) { transform.position = position; }

		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		void Add(Vector3 v, ForceMode mode, ref Vector3 acc, ref Vector3 dv)
		{
			if (isKinematic)
				return;
			float m = mass > 0f ? mass : 1f;
			switch (mode)
			{
				case ForceMode.Force: acc += v * (1f / m); break;
				case ForceMode.Acceleration: acc += v; break;
				case ForceMode.Impulse: dv += v * (1f / m); break;
				default: dv += v; break;
			}
		}

		internal void Integrate(float dt)
		{
			if (isKinematic)
			{
				accel = deltaV = angAccel = deltaW = Vector3.zero;
				return;
			}
			Vector3 v = velocity + accel * dt + deltaV;
			if (useGravity)
				v += Physics.gravity * dt;
			v = v * Mathf.Clamp01(1f - drag * dt);
			Vector3 w = angularVelocity + angAccel * dt + deltaW;
			w = w * Mathf.Clamp01(1f - angularDrag * dt);
			if (w.magnitude > 7f)	// Unity's default maxAngularVelocity
				w = w.normalized * 7f;
			accel = deltaV = angAccel = deltaW = Vector3.zero;

			var c = constraints;
			if ((c & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
			if ((c & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
			if ((c & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
			if ((c & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0f;
			if ((c & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0f;
			if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0f;
			velocity = v;
			angularVelocity = w;

			transform.position = transform.position + v * dt;
			float speed = w.magnitude;
			if (speed > 0f)
				transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, w * (1f / speed)) * transform.rotation;
		}
	}
}
