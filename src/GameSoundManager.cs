using UnityEngine;

// The sounds of play, one clip an eGameSound (Sounds/<eGameSound name>), each on its own source, at the
// sound volume. A sound asked to overlap starts again each time; one that must not is left playing.
public class GameSoundManager : MonoBehaviour
{
	public AudioClip[] m_Sounds;
	private AudioSource[] m_Sources;
	
	void Awake()
	{
		int count = (int)eGameSound.EnemyFire_Cohegan + 1;
		if(m_Sounds == null || m_Sounds.Length == 0)
		{
			m_Sounds = new AudioClip[count];
			for(int i = 0; i < count; i++)
			{
				m_Sounds[i] = Utility.LoadResource("Sounds/" + (eGameSound)i, LoadAssetBundles.abResources, typeof(AudioClip)) as AudioClip;
			}
		}
		m_Sources = new AudioSource[count];
		for(int i = 0; i < count; i++)
		{
			GameObject source = new GameObject(((eGameSound)i).ToString());
			source.transform.parent = transform;
			m_Sources[i] = source.AddComponent<AudioSource>();
			m_Sources[i].clip = m_Sounds[i];
			m_Sources[i].playOnAwake = false;
		}
	}
	
	public void PlaySoundAtPoint(eGameSound sound, Vector3 position, bool overlap)
	{
		m_Sources[(int)sound].transform.position = position;
		PlaySound(sound, overlap);
	}
	
	public void PlaySound(eGameSound sound, bool overlap)
	{
		AudioSource source = m_Sources[(int)sound];
		source.volume = Globals.gSoundVol;
		if(overlap || !source.isPlaying)
		{
			source.Play();
		}
	}
	
	public void Stop(eGameSound sound)
	{
		m_Sources[(int)sound].Stop();
	}
}
