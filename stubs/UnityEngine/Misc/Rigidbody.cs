// Stand-in for UnityEngine.Rigidbody: a body with a velocity that forces change and Physics.Simulate moves.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		internal bool useGravity = true;
		internal float mass = 1f;
		public bool freezeRotation;

		// The change a force makes in one physics step (Time.fixedDeltaTime), by mode.
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: velocity += force * Time.fixedDeltaTime / mass; break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
		}
	}
}
