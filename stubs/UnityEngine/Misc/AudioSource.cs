// Stand-in for UnityEngine.AudioSource and AudioClip: nothing sounds; a source plays its clip for the clip's length (a loop until stopped) by Time.time.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal AudioClip() { }

		// A blank clip (no sound data here) lasts no time.
		internal float m_Length;
	}

	public sealed class AudioSource : Behaviour
	{
		bool playing;
		float startTime;

		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool loop;

		// As in Unity, a source with no clip plays nothing.
		public void Play()
		{
			if (clip == null) return;
			playing = true;
			startTime = Time.time;
		}

		public void Stop() { playing = false; }

		public bool isPlaying
		{
			get
			{
				if (!playing || clip == null) return false;
				if (!loop && Time.time - startTime >= clip.m_Length) playing = false;
				return playing;
			}
		}
	}
}
