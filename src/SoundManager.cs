/*
 * Plays the background sound, and plays or stops the siren, when scripts send it these messages.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource backgroundSound;
	public AudioSource sirenSound;

	void PlaycharacterBGSound () {
		backgroundSound.Play ();
	}

	void PlaySirenSound () {
		sirenSound.Play ();
	}

	void StopSirenSound () {
		sirenSound.Stop ();
	}
}
