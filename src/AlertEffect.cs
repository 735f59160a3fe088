using UnityEngine;

public class AlertEffect : MonoBehaviour {

	public AudioSource audioSource;
	public AudioClip alert;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Does nothing when sound effects are turned off.
	/// </summary>
	public void OnAlert(){
		if (GameState.EFFECT) {
			audioSource.PlayOneShot (alert);
		}
	}
}
