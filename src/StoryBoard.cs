using UnityEngine;

// The "StoryBoard" scene: the comic of the current mission, before it (then the mission loads) or at
// its end (then the menu, on the level selection). Its pages turn by themselves, or at a tap.
public class StoryBoard : MonoBehaviour
{
	public int m_pages = 3;
	public float m_pageTime = 3.0f;
	private int m_page = 0;
	private Waiter m_pageTimer = new Waiter();
	
	void Start()
	{
		int mission = PlayerData.Instance.GetMissionNo();
		Globals.currentResumepoint = storyboardData.Instance.m_storyboardLevelData[mission].GetResumepointInLevel(0);
		m_pageTimer.Set(m_pageTime);
		Globals.DEBUG_LOG("StoryBoard of mission " + (mission + 1) + (Globals.g_bIsSBOnEndEnabled ? " (end)" : " (start)"));
	}
	
	void Update()
	{
		if(m_pageTimer.Update())
		{
			OnTapNextPage();
		}
	}
	
	void OnTapNextPage()
	{
		m_page++;
		m_pageTimer.Reset();
		if(m_page < m_pages)
		{
			return;
		}
		if(Globals.g_bIsSBOnEndEnabled)
		{
			Globals.g_bIsSBOnEndEnabled = false;
			Globals.gNextLeveltoLoad = "MenuSystem";
		}
		else
		{
			Globals.gNextLeveltoLoad = Globals.LevelNames[PlayerData.Instance.GetMissionNo()];
		}
		enabled = false;
		Application.LoadLevel("Loading");
	}
}
