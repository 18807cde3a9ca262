// Stands in for uGUI's controls (UnityEngine.UI Selectable, Button, Toggle, ToggleGroup, Scrollbar): state and events; a run presses a Button with onClick.Invoke() and a Toggle by setting isOn.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		public Graphic targetGraphic { get; set; }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick
		{
			get { return m_OnClick; }
			set { m_OnClick = value; }
		}
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		public ToggleEvent onValueChanged = new ToggleEvent();

		bool m_IsOn;

		ToggleGroup m_Group;

		public ToggleGroup group
		{
			get { return m_Group; }
			set { m_Group?.toggles.Remove(this); m_Group = value; m_Group?.toggles.Add(this); }
		}

		// Setting a new value fires onValueChanged with it; setting the same value does nothing.
		// Turned on in a group, it first turns the group's other toggles off.
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value)
					return;
				m_IsOn = value;
				if (m_IsOn && m_Group != null)
					foreach (Toggle other in m_Group.toggles.ToArray())
						if (other != this) other.isOn = false;
				onValueChanged.Invoke(m_IsOn);
			}
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		internal readonly List<Toggle> toggles = new List<Toggle>();
	}

	public class Scrollbar : Selectable
	{
		public class ScrollEvent : UnityEvent<float>
		{
		}

		ScrollEvent m_OnValueChanged = new ScrollEvent();

		public ScrollEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		float m_Value;

		// Kept within 0..1; a change fires onValueChanged with the new value.
		public float value
		{
			get { return m_Value; }
			set
			{
				float previous = m_Value;
				m_Value = Mathf.Clamp01(value);
				if (previous == m_Value)
					return;
				onValueChanged.Invoke(m_Value);
			}
		}
	}
}
