using UnityEngine;

// The mission clock: the time elapsed in the mission (minutes and seconds shown on the HUD) and the time
// played since it was last counted, both running while the timer is not paused.
public class Timer : MonoBehaviour
{
	public static float m_ElapsedTime = 0.0f;
	public static float m_PlayTime = 0.0f;
	public static int m_Min = 0;
	public static int m_Secs = 0;
	private static bool m_Paused = true;
	
	public static void ResetTimer()
	{
		m_ElapsedTime = 0.0f;
		m_Min = 0;
		m_Secs = 0;
	}
	
	public static void InitialiseElapseTime(float secs)
	{
		m_ElapsedTime = secs;
	}
	
	public static void PauseTimer()
	{
		m_Paused = true;
	}
	
	public static void ResumeTimer()
	{
		m_Paused = false;
	}
	
	public static void ResetPlayTimer()
	{
		m_PlayTime = 0.0f;
	}
	
	void Update()
	{
		if(m_Paused)
		{
			return;
		}
		m_ElapsedTime += Time.deltaTime;
		m_PlayTime += Time.deltaTime;
		m_Min = (int)(m_ElapsedTime / 60.0f);
		m_Secs = (int)m_ElapsedTime % 60;
	}
}
