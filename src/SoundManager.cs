using UnityEngine;

/// <summary>
/// Plays the game's sounds and its looping music; nothing sounds while muted. The shop can keep the
/// music's place and resume it on leaving.
/// </summary>
public static class SoundManager {
	public static GameAudio GameAudio;
	private static bool mute;
	private static AudioSource music;
	private static AudioSource effects;
	private static AudioClip keptClip;
	private static float keptTime;

	private static void makeSources() {
		if (music && effects) return;
		GameObject go = new GameObject("sound");
		music = go.AddComponent<AudioSource>();
		effects = go.AddComponent<AudioSource>();
	}

	public static void setMute(bool b) {
		mute = b;
		if (mute && music) music.Stop();
	}

	public static void PlaySound(AudioClip clip) {
		makeSources();
		if (!mute) effects.PlayOneShot(clip);
	}

	public static void PlayLoopSound(AudioClip clip) {
		PlayLoopSound(clip, false, false);
	}

	/// <summary>
	/// keep remembers where the music that plays now has got to; resume starts the clip there again
	/// when it is the one kept.
	/// </summary>
	public static void PlayLoopSound(AudioClip clip, bool keep, bool resume) {
		makeSources();
		if (keep) {
			keptClip = music.clip;
			keptTime = music.time;
		}
		music.clip = clip;
		music.loop = true;
		music.time = resume && clip == keptClip ? keptTime : 0f;
		if (mute) music.Stop();
		else music.Play();
	}
}
