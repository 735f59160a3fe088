using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Named sounds and music of the lesson screens; each clip is loaded from Resources by its name.
/// </summary>
public class AudioController : MonoBehaviour {

	private static AudioController instance;

	private AudioSource musicSource;
	private Dictionary<string, AudioSource> soundSources = new Dictionary<string, AudioSource>();

	/// <summary>
	/// The scene's AudioController, made on its own object on first use when the scene has none.
	/// </summary>
	public static AudioController Instance {
		get {
			if (instance == null) {
				instance = new GameObject("AudioController").AddComponent<AudioController>();
			}
			return instance;
		}
	}

	void Awake () {
		instance = this;
		musicSource = gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Plays the clip once, on a source kept for that name.
	/// </summary>
	public void SoundPlay(string name, float volume){
		AudioSource source;
		if (!soundSources.TryGetValue(name, out source)) {
			source = gameObject.AddComponent<AudioSource>();
			source.clip = Resources.Load<AudioClip>(name);
			soundSources[name] = source;
		}
		source.volume = volume;
		source.Play();
	}

	public void BGMPlay(string name, float volume){
		musicSource.clip = Resources.Load<AudioClip>(name);
		musicSource.loop = true;
		musicSource.volume = volume;
		musicSource.Play();
	}

	public void SoundStop(string name){
		AudioSource source;
		if (soundSources.TryGetValue(name, out source)) {
			source.Stop();
		}
	}

	public void SoundAllPause(){
		musicSource.Pause();
		foreach (AudioSource source in soundSources.Values) {
			source.Pause();
		}
	}
}
