/*
 * Enables this object's AudioSource only when the "AudioStatus" pref is "ON" (the default).
 * setAudioStatus is public and can be called again after the pref changes.
 */
using UnityEngine;

public class volumeScript : MonoBehaviour {

	void Start () {
		setAudioStatus ();
	}

	public void setAudioStatus () {
		string audioStatus = PlayerPrefs.GetString ("AudioStatus", "ON");
		if (audioStatus == "ON") {
			gameObject.GetComponent<AudioSource> ().enabled = true;
		} else {
			gameObject.GetComponent<AudioSource> ().enabled = false;
		}
	}
}
