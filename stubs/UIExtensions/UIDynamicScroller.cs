// Stands in for the Unity UI Extensions' UnityEngine.UI.Extensions.UIDynamicScroller: the scroller component a field holds.
namespace UnityEngine.UI.Extensions
{
	public class UIDynamicScroller : MonoBehaviour
	{
	}
}
