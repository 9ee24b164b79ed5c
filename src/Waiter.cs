/*
 * Counts time up from zero. Update or UpdateFixed return true once it reaches m_wait (default 1
 * s), and GetProgress gives elapsed over wait, unclamped.
 */
using UnityEngine;

public class Waiter {

	
	float m_time=0;
	float m_wait=1;
	
	public Waiter()
		{
		Reset();
		}
	
	public void Set(float time)
		{
		m_wait=time;
		Reset();
		}
		
	
	public void Reset()
		{
		m_time=0;
		}
	
	public bool Update()
		{
		m_time+=Time.deltaTime;
		if(m_time>=m_wait)
			{
			
			return true;
			}
		return false;
		}
	public bool UpdateFixed()
		{
		m_time+=Time.fixedDeltaTime;
		if(m_time>=m_wait)
			{
			return true;
			}
		return false;
		}
	
	public float GetProgress()
		{
		return m_time/m_wait;
		}
	
}
