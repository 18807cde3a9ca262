// Stand-in for UnityEngine.Animation, AnimationState and AnimationClip: clips play for their length (default 1 s) by Time.time; nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public AnimationClip() { }

		// There is no art here: a clip lasts one second unless told otherwise.
		public float length { get; internal set; } = 1f;
	}

	public class AnimationState
	{
		internal readonly AnimationClip clip;
		internal bool playing;
		float baseTime;       // state time when last rebased
		float rebasedAt;      // Time.time when last rebased
		float m_Speed = 1f;

		internal AnimationState(AnimationClip clip) { this.clip = clip; }

		public string name { get { return clip.name; } }
		public float length { get { return clip.length; } }

		public float speed
		{
			get { return m_Speed; }
			set { Rebase(); m_Speed = value; }
		}

		public float time
		{
			get { return playing ? baseTime + (Time.time - rebasedAt) * m_Speed : baseTime; }
			set { baseTime = value; rebasedAt = Time.time; }
		}

		void Rebase()
		{
			baseTime = time;
			rebasedAt = Time.time;
		}

		internal void Start()
		{
			baseTime = m_Speed < 0f ? length : 0f;
			rebasedAt = Time.time;
			playing = true;
		}

		internal void Stop()
		{
			playing = false;
			baseTime = 0f;
		}

		// A clip plays once: it stops when its time runs past the end (or, backwards, the start).
		internal bool IsPlaying
		{
			get
			{
				if (!playing) return false;
				float t = time;
				if (m_Speed >= 0f ? t >= length : t <= 0f)
				{
					playing = false;
					baseTime = m_Speed >= 0f ? length : 0f;
					return false;
				}
				return true;
			}
		}
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		// The default clip; Play() plays it.
		public AnimationClip clip;

		public AnimationState this[string name]
		{
			get { return State(name); }
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states.Values)
					if (s.IsPlaying) return true;
				return false;
			}
		}

		// Plays the default clip (a blank unnamed one when none is set).
		public bool Play() { return Play(clip != null ? clip.name : ""); }

		// Stops the other clips and plays this one from its start.
		public bool Play(string animation)
		{
			AnimationState state = State(animation);
			foreach (AnimationState s in states.Values) s.Stop();
			state.Start();
			return true;
		}

		// Without blending, a cross-fade is a play.
		public void CrossFade(string animation) { Play(animation); }

		public void Stop()
		{
			foreach (AnimationState s in states.Values) s.Stop();
		}

		// The state of a clip by name; a name with no clip (no art here) gets a blank clip.
		AnimationState State(string name)
		{
			AnimationState state;
			if (!states.TryGetValue(name, out state))
			{
				AnimationClip c = clip != null && clip.name == name ? clip : new AnimationClip { name = name };
				state = new AnimationState(c);
				states[name] = state;
			}
			return state;
		}
	}
}
