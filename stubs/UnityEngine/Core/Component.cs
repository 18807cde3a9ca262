// Stands in for UnityEngine.Component and UnityEngine.Behaviour: a part of a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal bool awoken;       // Awake was sent
		internal bool enabledSeen;  // OnEnable was sent and OnDisable not since
		internal bool started;      // Start was sent

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }

		public override string name
		{
			get { return m_gameObject.name; }
			set { m_gameObject.name = value; }
		}

		public string tag
		{
			get { return m_gameObject.tag; }
			set { m_gameObject.tag = value; }
		}

		public bool CompareTag(string tag) { return m_gameObject.CompareTag(tag); }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }

		/// Behaviours count as enabled only while their enabled flag is set.
		internal virtual bool EnabledFlag { get { return true; } }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;

		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (m_gameObject != null && !destroyed) Engine.Refresh(this);
			}
		}

		internal override bool EnabledFlag { get { return enabledField; } }
	}
}
