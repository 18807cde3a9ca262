// Stands in for UnityEngine.Events (UnityEvent, UnityEvent<T0>, UnityAction) and UnityEditor.Events.UnityEventTools: runtime listeners, and inspector (persistent) ones that a clone keeps.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> m_Calls = new List<UnityAction>();
		// Set as the inspector sets them: saved with the object, so Instantiate gives the copy them,
		// aimed at its own components.
		internal readonly List<UnityAction> m_PersistentCalls = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			m_Calls.Add(call);
		}

		public void RemoveListener(UnityAction call)
		{
			m_Calls.RemoveAll(c => c.Equals(call));
		}

		public void RemoveAllListeners()
		{
			m_Calls.Clear();
		}

		// Listeners added or removed while invoking take effect from the next Invoke.
		public void Invoke()
		{
			foreach (UnityAction call in m_PersistentCalls.ToArray())
				call();
			foreach (UnityAction call in m_Calls.ToArray())
				call();
		}
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			m_Calls.Add(call);
		}

		public void RemoveListener(UnityAction<T0> call)
		{
			m_Calls.RemoveAll(c => c.Equals(call));
		}

		public void RemoveAllListeners()
		{
			m_Calls.Clear();
		}

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in m_Calls.ToArray())
				call(arg0);
		}
	}
}

namespace UnityEditor.Events
{
	public static class UnityEventTools
	{
		public static void AddPersistentListener(UnityEngine.Events.UnityEvent unityEvent, UnityEngine.Events.UnityAction call)
		{
			unityEvent.m_PersistentCalls.Add(call);
		}
	}
}
