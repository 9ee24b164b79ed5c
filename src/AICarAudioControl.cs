/*
 * Starts the attached audio source and keeps it playing at the global sound volume.
 */
using UnityEngine;

public class AICarAudioControl : MonoBehaviour {
	void Start () {
		audio.volume = 1.0f * Globals.gSoundVol;
		audio.Play();		
	}
	
	void Update () {				
		audio.volume = 1.0f * Globals.gSoundVol;
		if(!audio.isPlaying)
			audio.Play();
	}
}
