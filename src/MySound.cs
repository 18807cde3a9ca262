using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the game's sounds. Each clip sounds from a child object named after it under the given
/// transform, so it can be stopped there again. The clip is loaded from Resources/SOUNDS by its
/// SOUND_CLIP name. The settings screens store each switch as 0 for on and 1 for off (a missing
/// key reads 0, on): "soundON" for the menu music, "SFXON" for effects, "commentaryON" for the
/// commentary lines.
/// </summary>
public class MySound : MonoBehaviour
{
	private static MySound _instance = null;

	public static MySound SharedInstance
	{
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(MySound)) as MySound;
			}
			return _instance;
		}
	}

	static Hashtable clipCache = new Hashtable();

	/// <summary>
	/// The source the menu music last played from, which ResumeSound starts again.
	/// </summary>
	static AudioSource musicSource = null;

	public static void playSound(SOUND_CLIP clip, Transform target)
	{
		playSound(clip, target, false);
	}

	public static void playSound(SOUND_CLIP clip, Transform target, bool loop)
	{
		if (!isOn(clip))
			return;
		play(clip, target, loop);
	}

	/// <summary>
	/// A commentary line, heard only while commentary is on.
	/// </summary>
	public static void playCommentary(SOUND_CLIP clip, Transform target, bool loop)
	{
		if (PlayerPrefs.GetInt("commentaryON") == 1)
			return;
		play(clip, target, loop);
	}

	/// <summary>
	/// Stops the clip where it plays under target; nothing happens if it never played there.
	/// </summary>
	public static void StopSound(SOUND_CLIP clip, Transform target)
	{
		Transform holder = target.Find(clip.ToString());
		if (holder != null) {
			holder.GetComponent<AudioSource>().Stop();
		}
	}

	/// <summary>
	/// Starts the menu music again where it last played if music is on and it has stopped, as
	/// after a pause or after the music switch is turned back on.
	/// </summary>
	public void ResumeSound()
	{
		if (PlayerPrefs.GetInt("soundON") == 1)
			return;
		if (musicSource != null && !musicSource.isPlaying) {
			musicSource.Play();
		}
	}

	static bool isOn(SOUND_CLIP clip)
	{
		switch (clip) {
		case SOUND_CLIP.MAIN_MENU:
			return PlayerPrefs.GetInt("soundON") != 1;
		case SOUND_CLIP.COMMENTARY_CATCHOUT:
		case SOUND_CLIP.FOUR_1:
		case SOUND_CLIP.FOUR_2:
		case SOUND_CLIP.FOUR_3:
		case SOUND_CLIP.SIX_1:
		case SOUND_CLIP.SIX_2:
		case SOUND_CLIP.SIX_3:
		case SOUND_CLIP.SIX_4:
			return PlayerPrefs.GetInt("commentaryON") != 1;
		default:
			return PlayerPrefs.GetInt("SFXON") != 1;
		}
	}

	static void play(SOUND_CLIP clip, Transform target, bool loop)
	{
		Transform holder = target.Find(clip.ToString());
		if (holder == null) {
			holder = new GameObject(clip.ToString()).transform;
			holder.parent = target;
			holder.localPosition = Vector3.zero;
			holder.gameObject.AddComponent<AudioSource>();
		}
		AudioSource source = holder.GetComponent<AudioSource>();
		source.clip = getClip(clip);
		source.loop = loop;
		source.Play();

		if (clip == SOUND_CLIP.MAIN_MENU) {
			musicSource = source;
		}
	}

	static AudioClip getClip(SOUND_CLIP clip)
	{
		if (clipCache[clip] == null) {
			clipCache[clip] = Resources.Load("SOUNDS/" + clip) as AudioClip;
		}
		return clipCache[clip] as AudioClip;
	}
}
