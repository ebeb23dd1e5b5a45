/*
 * The N key starts and stops the audio source. Each frame its volume is reread from PlayerPrefs,
 * defaulting to 1 when unset.
 */
using UnityEngine;

public class WhiteNoise : MonoBehaviour
{
	public AudioSource mAudio;
	bool noiseToggle = false;
	
	public void ToggleNoise()
	{
		noiseToggle = !noiseToggle;
		if (noiseToggle) {
			mAudio.Play();
		}
		else {
			mAudio.Stop();
		}
	}
	
	public void Update()
	{
		mAudio.volume = PlayerPrefs.GetFloat("WhiteNoiseVolume", 1.0f);
		
		if (Input.GetKeyDown(KeyCode.N)) {
			ToggleNoise();
		}
	}
}
