// Stand-in for UnityEngine.Animator, RuntimeAnimatorController, AnimatorStateInfo and StateMachineBehaviour: stores parameters; a controller's states are entered by an integer parameter's value and timed by Time.time; with no controller, one unnamed state timed from creation (1 s).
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

	/// <summary>
	/// A controller asset as a scene holds it (the host's side; Unity builds these in the editor):
	/// its states, the first of which is the entry state.
	/// </summary>
	public class RuntimeAnimatorController : Object
	{
		public readonly List<AnimatorState> states = new List<AnimatorState>();

		/// <summary>
		/// Adds a state entered when parameter is set to value (no parameter: entered only as the
		/// entry state or another state's exit); exit names the state it goes to when its clip has
		/// played once (none: it stays, its normalizedTime growing past 1).
		/// </summary>
		public AnimatorState Add(string name, string tag, string parameter, int value, string exit = null, params StateMachineBehaviour[] behaviours)
		{
			var state = new AnimatorState { name = name, tag = tag ?? "", parameter = parameter, value = value, exit = exit, behaviours = behaviours };
			states.Add(state);
			return state;
		}

		internal AnimatorState Find(string name) { return states.Find(s => s.name == name); }
	}

	public class AnimatorState
	{
		public string name;
		public string tag;
		public string parameter;
		public int value;
		public float length = 1f;
		public string exit;
		public StateMachineBehaviour[] behaviours;
	}

	public class Animator : Behaviour
	{
		// No controller (no art): the entry state has no name or tag and lasts one second.
		const float StateLength = 1f;

		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		float stateStart = Time.time;
		RuntimeAnimatorController controller;
		AnimatorState current;
		bool notifying;

		/// <summary>
		/// Setting a controller puts the Animator in its entry state.
		/// </summary>
		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return controller; }
			set
			{
				controller = value;
				current = null;
				if (value != null && value.states.Count > 0) Enter(value.states[0], Time.time);
			}
		}

		/// <summary>
		/// Enters the state this value leads to, unless it is the current one. A value set by a
		/// StateMachineBehaviour during a state change is only stored.
		/// </summary>
		public void SetInteger(string name, int value)
		{
			if (notifying)
			{
				integers[name] = value;
				return;
			}
			Advance();
			integers[name] = value;
			if (controller == null) return;
			AnimatorState next = controller.states.Find(s => s.parameter == name && s.value == value);
			if (next != null && next != current) Enter(next, Time.time);
		}

		public int GetInteger(string name)
		{
			int value;
			return integers.TryGetValue(name, out value) ? value : 0;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Advance();
			return Info(current);
		}

		AnimatorStateInfo Info(AnimatorState state)
		{
			return new AnimatorStateInfo
			{
				name = state != null ? state.name : "",
				tag = state != null ? state.tag : "",
				normalizedTime = (Time.time - stateStart) / (state != null ? state.length : StateLength)
			};
		}

		/// <summary>
		/// A state with an exit goes there once its clip has played, the next state's clock
		/// starting when the clip ended.
		/// </summary>
		void Advance()
		{
			while (current != null && current.exit != null && Time.time - stateStart >= current.length)
				Enter(controller.Find(current.exit), stateStart + current.length);
		}

		void Enter(AnimatorState state, float start)
		{
			AnimatorState from = current;
			if (from != null) Notify(from, false);
			current = state;
			stateStart = start;
			Notify(state, true);
		}

		void Notify(AnimatorState state, bool enter)
		{
			if (state.behaviours == null) return;
			AnimatorStateInfo info = Info(state);
			notifying = true;
			foreach (StateMachineBehaviour b in state.behaviours)
			{
				if (enter) b.OnStateEnter(this, info, 0);
				else b.OnStateExit(this, info, 0);
			}
			notifying = false;
		}
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
}
