/*
 * Keeps a single AudioSource on its object, reusing one already there or adding one, and plays
 * every clip through it with PlayOneShot, so sounds overlap instead of cutting each other off.
 * SetVolume changes them all at once.
 */
using UnityEngine;

// The menus' sounds, one clip an eSound (Sounds/<eSound name>), played once at the sound volume.
public class SoundManager : MonoBehaviour
{
	public AudioClip[] m_Sounds;
	private AudioSource m_AudioSource;
	
	void Awake()
	{
		m_AudioSource = gameObject.GetComponent<AudioSource>();
		if(m_AudioSource == null)
		{
			m_AudioSource = gameObject.AddComponent<AudioSource>();
		}
		m_AudioSource.volume = Globals.gSoundVol;
		if(m_Sounds == null || m_Sounds.Length == 0)
		{
			// Only when no clips were assigned. Index i equals each eSound's value up to
			// ChairSound, and a missing resource stays null, which PlaySound skips.
			m_Sounds = new AudioClip[(int)eSound.ChairSound + 1];
			for(int i = 0; i < m_Sounds.Length; i++)
			{
				m_Sounds[i] = Utility.LoadResource("Sounds/" + (eSound)i, LoadAssetBundles.abResources, typeof(AudioClip)) as AudioClip;
			}
		}
	}
	
	public void PlaySound(eSound sound)
	{
		AudioClip clip = m_Sounds[(int)sound];
		if(clip != null)
		{
			m_AudioSource.PlayOneShot(clip);
		}
	}
	
	public void SetVolume(float volume)
	{
		m_AudioSource.volume = volume;
	}
}
