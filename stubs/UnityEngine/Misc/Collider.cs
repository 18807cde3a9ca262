// Stand-in for UnityEngine.Collider, BoxCollider, CharacterController and Collision: shapes that detect nothing; a test builds a Collision to deliver one.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		// Moves by speed (units per second) over this frame, along the ground: the y part is
		// ignored and, with no ground to land on, no gravity is added. Reports being grounded.
		public bool SimpleMove(Vector3 speed)
		{
			transform.position += new Vector3(speed.x, 0f, speed.z) * Time.deltaTime;
			return true;
		}
	}

	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }

		public Collider collider { get; private set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
}
