// Stand-in for UnityEngine.Physics and ForceMode: no collision detection; rays hit nothing; bodies move by velocity under gravity.
namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Acceleration = 5,
		Impulse = 1,
		VelocityChange = 2
	}

	public static class Physics
	{
		internal static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		// There are no collision shapes here, so a ray hits nothing.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			return false;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			return false;
		}

		// One physics step, called by Engine.Step: every live, enabled-object, non-kinematic
		// Rigidbody falls under gravity (if useGravity) and moves by its velocity.
		public static void Simulate(float step)
		{
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
			{
				if (body == null || body.isKinematic) continue;
				if (body.useGravity) body.velocity += gravity * step;
				body.transform.position += body.velocity * step;
			}
		}
	}
}
