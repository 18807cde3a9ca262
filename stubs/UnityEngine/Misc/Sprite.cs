// Stand-in for UnityEngine.Sprite: a blank 2D image asset.
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		internal Sprite() { }
	}
}
