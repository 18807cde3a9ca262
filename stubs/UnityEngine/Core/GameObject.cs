// Stands in for UnityEngine.GameObject: a named, tagged, activatable holder of components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform m_transform;
		internal bool activeSelfField = true;
		internal bool keptOnLoad;    // DontDestroyOnLoad was called on this root
		string m_tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Engine.TrackGameObject(this);
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			components.Add(m_transform);
			Engine.TrackComponent(m_transform);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_transform; } }

		public string tag
		{
			get { return m_tag; }
			// Any string is accepted as a tag in this stub, whereas Unity throws for a tag that is
			// not defined in the project's tag list.
			set { m_tag = value; }
		}

		/// <summary>
		/// This stub only compares strings; Unity logs an error for a tag that is not defined.
		/// </summary>
		public bool CompareTag(string tag) { return m_tag == tag; }

		public bool activeSelf { get { return activeSelfField; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!activeSelfField) return false;
				Transform p = m_transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		/// Unity's old name: reads activeInHierarchy, sets as SetActive does.
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			activeSelfField = value;
			Engine.RefreshHierarchy(this);
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return m_transform;
			if (componentType == typeof(RectTransform) && m_transform is RectTransform) return m_transform;
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.m_gameObject = this;
			FillPlainDefaults(c);
			if (c is Transform)
			{
				// A RectTransform replaces the plain Transform in place.
				var t = (Transform)c;
				m_transform.MoveTo(t);
				components[components.IndexOf(m_transform)] = t;
				Engine.Untrack(m_transform);
				m_transform.destroyed = true;
				m_transform = t;
				Engine.TrackComponent(c);
				return c;
			}
			components.Add(c);
			Engine.TrackComponent(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		/// The first T on this object or an active child, depth first.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform child in m_transform.children)
			{
				c = child.gameObject.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		// ---- finding ----

		public static GameObject Find(string name)
		{
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in Engine.gameObjects)
					if (go.name == name && go.activeInHierarchy && !go.destroyed) return go;
				return null;
			}
			bool rootOnly = name.StartsWith("/");
			string path = rootOnly ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = path.Substring(0, slash), rest = path.Substring(slash + 1);
			foreach (GameObject go in Engine.gameObjects)
			{
				if (go.name != first || go.destroyed || (rootOnly && go.m_transform.parent != null)) continue;
				Transform t = go.m_transform.Find(rest);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// In this stub, as in FindGameObjectsWithTag below, a tag that is not defined simply
			// finds nothing, whereas Unity throws for it.
			foreach (GameObject go in Engine.gameObjects)
				if (go.m_tag == tag && go.activeInHierarchy && !go.destroyed) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var r = new List<GameObject>();
			foreach (GameObject go in Engine.gameObjects)
				if (go.m_tag == tag && go.activeInHierarchy && !go.destroyed) r.Add(go);
			return r.ToArray();
		}
	}
}
