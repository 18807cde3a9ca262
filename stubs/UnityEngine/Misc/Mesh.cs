// Stand-in for UnityEngine.Mesh: a blank mesh asset.
namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		public Mesh() { }
	}
}
