// Stand-in for UnityEngine.Animator, AnimatorStateInfo and StateMachineBehaviour: stores parameters; with no controller it stays in one unnamed state timed by Time.time (length 1 s).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string name;
		internal string tag;

		public float normalizedTime { get; internal set; }

		public bool IsName(string name) { return this.name == name; }
		public bool IsTag(string tag) { return this.tag == tag; }
	}

	public class Animator : Behaviour
	{
		// No controller (no art): the entry state has no name or tag and lasts one second.
		const float StateLength = 1f;

		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		float stateStart = Time.time;

		public void SetInteger(string name, int value) { integers[name] = value; }

		public int GetInteger(string name)
		{
			int value;
			return integers.TryGetValue(name, out value) ? value : 0;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo
			{
				name = "",
				tag = "",
				normalizedTime = (Time.time - stateStart) / StateLength
			};
		}
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
}
