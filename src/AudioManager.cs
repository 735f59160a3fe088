/*
 * Holds the game's music and effect audio sources and exposes them through a static instance;
 * music plays looped when GameState.MUSIC is set, and effects play on a separate source when
 * GameState.EFFECT is set.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager instance;

	public AudioSource MusicPlayer;
	public AudioSource EffectPlayer;
	public AudioClip BgMusic;
	public AudioClip AudioWin;
	public AudioClip BtnTap;

	// Use this for initialization
	void Start () {
		instance = this;
		MusicPlayer.loop = true;
		MusicPlayer.clip = BgMusic;
		PlayBgMusic();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PlayBgMusic(){
		if (GameState.MUSIC) {
			MusicPlayer.Play();
		}
	}

	public void PauseBgMusic(){
		MusicPlayer.Pause();
	}

	public void StopBgMusic(){
		MusicPlayer.Stop();
	}

	/// <summary>
	/// PlayOneShot lets effect clips overlap instead of replacing each other.
	/// </summary>
	public void PlayEffectAudio(AudioClip clip){
		if (GameState.EFFECT) {
			EffectPlayer.PlayOneShot (clip, 1.0f);
		}
	}

	public void OnBtnTap(){
		PlayEffectAudio(BtnTap);
	}

	public void OnWin(){
		PlayEffectAudio(AudioWin);
	}
}
