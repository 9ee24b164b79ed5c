using UnityEngine;

// One music channel: an audio source that fades in up to its maximum volume (times the music volume
// setting) and out to silence, over the number of seconds it is given.
public class audioChannel
{
	public AudioSource m_audioSource;
	public float maximumVolume = 1.0f;
	public float m_currentPosition = 0.0f;
	
	private float m_fadeSeconds = 0.0f;
	private bool m_fadingIn = false;
	
	public void FadeIn(int seconds)
	{
		m_fadeSeconds = seconds;
		m_fadingIn = true;
	}
	
	public void FadeOut(int seconds)
	{
		m_fadeSeconds = seconds;
		m_fadingIn = false;
	}
	
	// plays from where the channel stopped, if it is not playing yet
	public void StartAudio()
	{
		if(!m_audioSource.isPlaying)
		{
			m_audioSource.Play();
			m_audioSource.time = m_currentPosition;
		}
	}
	
	public void Update()
	{
		float target = maximumVolume * Globals.gMusicVol;
		float step = m_fadeSeconds > 0.0f ? target * Time.deltaTime / m_fadeSeconds : target;
		if(m_fadingIn)
		{
			m_audioSource.volume = Mathf.Min(target, m_audioSource.volume + step);
		}
		else
		{
			m_audioSource.volume = Mathf.Max(0.0f, m_audioSource.volume - step);
		}
	}
}
