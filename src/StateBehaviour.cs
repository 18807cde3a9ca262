using UnityEngine;

/// <summary>
/// Base of the menu panels. UIState shows a panel's object for its MState and then calls
/// OnEnterState, after the panel's own OnEnable has run.
/// </summary>
public class StateBehaviour : MonoBehaviour
{
	public virtual void OnEnterState()
	{
	}
}
