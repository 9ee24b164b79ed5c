using UnityEngine;

// The "Loading" scene: after a moment on the loading screen it loads the level the game asked for
// (Globals.gNextLeveltoLoad).
public class LevelLoader : MonoBehaviour
{
	public float m_delay = 0.5f;
	
	void Start()
	{
		Globals.DEBUG_LOG("Loading " + Globals.gNextLeveltoLoad);
		Invoke("LoadNextLevel", m_delay);
	}
	
	void LoadNextLevel()
	{
		Application.LoadLevel(Globals.gNextLeveltoLoad);
	}
}
