/*
 * Plays a random clip from m_AudioClips on this object's AudioSource at the sound-effect volume,
 * repeating at random intervals. StartInterval starts a coroutine that waits, tries to play a clip
 * and then calls StartInterval again, so the loop keeps going.
 */
using UnityEngine;
using System.Collections;

public class SoundEffectsController : MonoBehaviour {

	public AudioClip[] m_AudioClips;
	public float m_MinAudioInterval = 5;
	public float m_MaxAudioInterval = 5;

	int lastRandomClipId;

	// Use this for initialization
	void Start () 
	{
		if (m_AudioClips.Length > 0) {
		    StartInterval();
		}
	}
    
    private void StartInterval()
    {
    	// The float Random.Range can return either bound; with both at 5, the wait is always 5
    	// seconds.
    	float waitTime = Random.Range(m_MinAudioInterval, m_MaxAudioInterval);
    
    	Globals.DEBUG_LOG( "-------------------------------------------------------" );
		StartCoroutine(WaitAndPrint(waitTime));
    	Globals.DEBUG_LOG( "Before WaitAndPrint Finishes " + Time.time );
    }
	
	void playRandomClip()
	{
		// If a clip is still playing, this turn is skipped, but WaitAndPrint still schedules the
		// next interval.
		if(audio.isPlaying == false && m_AudioClips.Length > 0)
		{
			Globals.DEBUG_LOG( "playRandomClip()" );
			int randomClip = Random.Range (0, m_AudioClips.Length);	
			// With more than one clip, draws repeat until they differ from the last one;
			// lastRandomClipId starts at 0, so the first pick also avoids clip 0.
			while (m_AudioClips.Length > 1 && randomClip == lastRandomClipId) {
			    randomClip = Random.Range (0, m_AudioClips.Length);
			}
			lastRandomClipId = randomClip;
			audio.clip = m_AudioClips[randomClip];
			audio.volume = Globals.gSoundVol;
			audio.Play();
			Globals.DEBUG_LOG("PlayClip : " + randomClip + " : " + m_AudioClips[randomClip].name);
		}
	}
	
	private IEnumerator WaitAndPrint(float waitTime) 
	{
    	yield return new WaitForSeconds(waitTime);
    	Globals.DEBUG_LOG( "WaitAndPrint " + Time.time );
    	
    	playRandomClip();
    	
		StartInterval();
	}
}
