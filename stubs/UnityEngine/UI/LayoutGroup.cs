// Stands in for uGUI's UnityEngine.UI.LayoutGroup: the base of a layout group, with its child list; no layout is computed here.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class LayoutGroup : UIBehaviour
	{
		RectTransform m_Rect;

		protected RectTransform rectTransform
		{
			get
			{
				if (m_Rect == null)
					m_Rect = GetComponent<RectTransform>();
				return m_Rect;
			}
		}

		// The active RectTransform children, in sibling order, as a layout pass collects them.
		protected List<RectTransform> rectChildren
		{
			get
			{
				List<RectTransform> children = new List<RectTransform>();
				Transform t = transform;
				for (int i = 0; i < t.childCount; i++)
				{
					RectTransform child = t.GetChild(i) as RectTransform;
					if (child == null || !child.gameObject.activeInHierarchy)
						continue;
					children.Add(child);
				}
				return children;
			}
		}

		public abstract void CalculateLayoutInputVertical();

		public abstract void SetLayoutHorizontal();

		public abstract void SetLayoutVertical();
	}
}
