using UnityEngine;

// The storyboard (comic) of one mission: whether it has one, whether it plays before the mission, and
// the resume points of the level it returns to ("-1": none), by ResumePoint.
public class storyboardLevelData {
	private int m_StoryBoardEnable;
	private int m_ShowOnStart;
	private string[] m_ResumePoints;

	public storyboardLevelData(int enable, int showOnStart) {
		m_StoryBoardEnable = enable;
		m_ShowOnStart = showOnStart;
		m_ResumePoints = new string[(int)ResumePoint.MAX_RESUMEPOINT];
		for(int i = 0; i < m_ResumePoints.Length; i++) {
			m_ResumePoints[i] = "-1";
		}
	}

	public int GetStoryBoardEnable() {
		return m_StoryBoardEnable;
	}
	public int GetShowOnStart() {
		return m_ShowOnStart;
	}
	public string GetResumepointInLevel(int index) {
		return m_ResumePoints[index];
	}
}
