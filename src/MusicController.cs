using UnityEngine;

// The menu's music: a looping track faded in by a BGAudioStateManager when played, following the
// music volume setting.
public class MusicController : MonoBehaviour
{
	public AudioClip m_Music;
	private BGAudioStateManager m_BGAudioStateManager;
	
	void Awake()
	{
		audioChannel channel = new audioChannel();
		channel.m_audioSource = gameObject.AddComponent<AudioSource>();
		channel.m_audioSource.clip = m_Music != null ? m_Music : Utility.LoadResource("Sounds/MenuMusic", LoadAssetBundles.abResources, typeof(AudioClip)) as AudioClip;
		channel.m_audioSource.loop = true;
		channel.m_audioSource.playOnAwake = false;
		channel.m_audioSource.volume = 0.0f;
		m_BGAudioStateManager = new BGAudioStateManager(channel);
	}
	
	public void Play()
	{
		m_BGAudioStateManager.SetState(E_BGAudioStates.EBGS_FADEIN);
	}
	
	void Update()
	{
		m_BGAudioStateManager.Update();
	}
}
