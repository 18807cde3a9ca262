// Stand-in for UnityEngine.Physics and ForceMode: no collision detection; rays hit nothing unless a test says what a tap lands on; bodies move by velocity under gravity.
// Host/test side (not Unity API): Physics.HitForTest = collider   the collider under the player's tap, which the
//   rays then hit (as the engine's ray through the tap would) while its object is active and it is enabled;
//   null (the default, and after Engine.Reset) hits nothing.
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

		public static Collider HitForTest;

		// There are no collision shapes here, so a ray hits nothing but the collider a test put under the tap.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			if (HitForTest == null || !HitForTest.enabled || !HitForTest.gameObject.activeInHierarchy) return false;
			hitInfo.collider = HitForTest;
			hitInfo.point = HitForTest.transform.position;
			return true;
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
