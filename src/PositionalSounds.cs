/*
 * Passes its AudioSource to MenuPlay and sets its volume from the saved "SoundVolume" setting.
 */
using UnityEngine;

public class PositionalSounds : MonoBehaviour 
{

	void Start ()
	{
		MenuPlay.AddAudioSource(gameObject.GetComponent<AudioSource>());
		gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SoundVolume", 1.0f);
	}

}
