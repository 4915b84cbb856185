using UnityEngine;

/// <summary>
/// One channel of MusicMixer, a component next to an AudioSource. Music channels fade the old clip
/// out and the new one in; sfx channels play one-shots. Clips are read with
/// Resources.Load&lt;AudioClip&gt; from the MusicData paths.
/// </summary>
public class MusicPlayer : MonoBehaviour {

	enum FADE {NONE, OUT, IN}

	private AudioSource audioSource;
	private bool loop = true;

	// Path of the music on this channel; null when stopped.
	private string currentMusic;

	// Music waiting for the fade out to end, with its fade in time.
	private string nextMusic;
	private float nextFadeIn;

	private FADE fade = FADE.NONE;
	private float fadeTime;
	private float fadeDuration;
	private float fadeFromVolume;

	/// <summary>
	/// A new object holding an AudioSource and this player. MusicMixer keeps it across scenes.
	/// </summary>
	public static GameObject getNewMusicPlayer() {
		GameObject go = new GameObject();
		go.name = "Music Player";
		go.AddComponent<AudioSource>();
		go.AddComponent<MusicPlayer>();
		return go;
	}

	private AudioSource getAudioSource() {
		if (audioSource == null) {
			audioSource = GetComponent<AudioSource>();
			audioSource.loop = loop;
		}
		return audioSource;
	}

	public void setLoop(bool loop) {
		this.loop = loop;
		getAudioSource().loop = loop;
	}

	public void setName(string name) {
		gameObject.name = name;
	}

	public bool isPlaying() {
		return getAudioSource().isPlaying;
	}

	/// <summary>
	/// Fades the current music out over fadeOut seconds, then starts music and fades it in over
	/// fadeIn seconds. The same music already playing just keeps playing (or comes back if it was
	/// being stopped).
	/// </summary>
	public void play(string music, float fadeOut, float fadeIn) {
		AudioSource source = getAudioSource();

		if (music == currentMusic && source.isPlaying) {
			nextMusic = null;
			if (fade == FADE.OUT) {
				startFade(FADE.IN, fadeIn);
			}
			return;
		}

		if (source.isPlaying && fadeOut > 0f) {
			nextMusic = music;
			nextFadeIn = fadeIn;
			// A fade out already running goes on; otherwise one starts now.
			if (fade != FADE.OUT) {
				startFade(FADE.OUT, fadeOut);
			}
			return;
		}

		source.Stop();
		startMusic(music, fadeIn);
	}

	/// <summary>
	/// Fades the music out over fade seconds and stops it. 0 stops at once.
	/// </summary>
	public void stop(float fade) {
		AudioSource source = getAudioSource();
		nextMusic = null;

		if (!source.isPlaying || fade <= 0f) {
			source.Stop();
			this.fade = FADE.NONE;
			currentMusic = null;
			return;
		}

		if (this.fade != FADE.OUT) {
			startFade(FADE.OUT, fade);
		}
	}

	public void playOneShot(string name, float vol) {
		playOneShot(Resources.Load<AudioClip>(name), vol);
	}

	public void playOneShot(AudioClip clip, float vol) {
		if (clip == null)
			return;
		getAudioSource().PlayOneShot(clip, vol);
	}

	private void startMusic(string music, float fadeIn) {
		AudioSource source = getAudioSource();

		source.clip = Resources.Load<AudioClip>(music);
		source.loop = loop;
		source.volume = fadeIn > 0f ? 0f : 1f;
		source.Play();
		currentMusic = music;

		if (fadeIn > 0f) {
			startFade(FADE.IN, fadeIn);
		} else {
			fade = FADE.NONE;
		}
	}

	private void startFade(FADE type, float duration) {
		fade = type;
		fadeTime = 0f;
		fadeDuration = duration;
		// The fade starts from the volume it has now, so a fade cut short goes on smoothly.
		fadeFromVolume = getAudioSource().volume;
	}

	void Update() {
		if (fade == FADE.NONE)
			return;

		AudioSource source = getAudioSource();
		fadeTime += Time.deltaTime;
		float t = fadeDuration > 0f ? Mathf.Clamp01(fadeTime / fadeDuration) : 1f;

		if (fade == FADE.OUT) {
			source.volume = Mathf.Lerp(fadeFromVolume, 0f, t);
			if (t >= 1f) {
				source.Stop();
				fade = FADE.NONE;
				currentMusic = null;
				if (nextMusic != null) {
					string music = nextMusic;
					nextMusic = null;
					startMusic(music, nextFadeIn);
				}
			}
		} else {
			source.volume = Mathf.Lerp(fadeFromVolume, 1f, t);
			if (t >= 1f) {
				fade = FADE.NONE;
			}
		}
	}
}
