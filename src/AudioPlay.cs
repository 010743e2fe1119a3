/*
 * Keeps one object alive across scenes that plays click and touch sounds as one-shots on a single
 * AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (AudioSource))]
public class AudioPlay : MonoBehaviour {
	public static AudioPlay instance = null;

	public AudioClip clickClip;
	public AudioClip touchClip;

	public AudioSource audio;
	// Use this for initialization
	void Awake() {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad(gameObject);
		} else if (instance != this) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// RequireComponent guarantees the AudioSource exists. PlayClick and PlayTouch depend on audio
	/// being cached here.
	/// </summary>
	void Start () {
		if (instance == null)
			instance = this;
		else if (instance != this )
			Destroy(gameObject);

		audio = GetComponent<AudioSource> ();
	}

	public void PlayClick() {
		audio.PlayOneShot(clickClip);
	}

	public void PlayTouch() {
		audio.PlayOneShot(touchClip);
	}
}
