// Stand-in for UnityEngine.RaycastHit: what a physics ray hit (the stand-in's rays hit nothing).
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
}
