// Stands in for uGUI's UnityEngine.UI.ScrollRect: keeps the normalized scroll position; no content is moved.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour
	{
		public float horizontalNormalizedPosition { get; set; }
	}
}
