using UnityEngine;

// The "Loading" scene: after a moment on the loading screen (in real time: a mission may end with the
// clock stopped) it loads the level the game asked for (Globals.gNextLeveltoLoad).
public class LevelLoader : MonoBehaviour
{
	public float m_delay = 0.5f;
	private float m_startedAt;
	private bool m_loading = false;
	
	void Start()
	{
		Globals.DEBUG_LOG("Loading " + Globals.gNextLeveltoLoad);
		m_startedAt = Time.realtimeSinceStartup;
	}
	
	void Update()
	{
		if(!m_loading && Time.realtimeSinceStartup - m_startedAt >= m_delay)
		{
			m_loading = true;
			Application.LoadLevel(Globals.gNextLeveltoLoad);
		}
	}
}
