using UnityEngine;

// The storyboards of the story missions, indexed by mission number: the first mission opens on one.
public class storyboardData
{
	private static storyboardData m_Instance = null;
	
	public storyboardLevelData[] m_storyboardLevelData;
	
	public static storyboardData Instance
	{
		get
		{
			if(m_Instance == null)
			{
				m_Instance = new storyboardData();
			}
			return m_Instance;
		}
	}
	
	private storyboardData()
	{
		m_storyboardLevelData = new storyboardLevelData[(int)eMissions.TOTAL_MISSIONS];
		for(int i = 0; i < m_storyboardLevelData.Length; i++)
		{
			m_storyboardLevelData[i] = i == 0 ? new storyboardLevelData(1, 1) : new storyboardLevelData(0, 0);
		}
	}
}
