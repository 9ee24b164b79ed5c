/*
 * A random countdown: Reset draws a duration between start and end. Update or UpdateFixed subtract
 * the elapsed time and return true once it drops below zero, and they stay true until the next
 * Reset.
 */
using UnityEngine;

public class TimeRange
	{
	float 	m_random=1.0f;
	float 	m_duration=1.0f;
	
	public float 	m_timeRangeStart=0, m_timeRangeEnd 		= 1.0f;
	
	public TimeRange()
		{
		}
	
	public TimeRange(float start, float end)
		{
		Set(start,end);
		}
	
	public float GetCurrentValue()
		{
		return m_random; 
		}
	
	
	public float GetStart()
		{
		return m_timeRangeStart; 
		}
	public float GetEnd()
		{
		return m_timeRangeEnd;
		}
	public float GetProgress()
		{
		// Fraction elapsed: a 2 s draw with 0.5 s left gives 0.75.
		return m_duration > 0 ? 1-m_random/m_duration : 1.0f;
		}
	
	public void Trigger()
		{
		// Zero remaining makes progress 1, and the next Update returns true.
		m_random	= 0.0f;
		}
	
	public void Set(float start, float end)
		{
		if(start>end)
			{
			float temp=start;
			start=end;
			end=temp;
			}
		
		m_timeRangeStart 	= start;
		m_timeRangeEnd 	= end;
		Reset();
		}
	
	public void Reset()
		{
		m_random =Random.Range(m_timeRangeStart,m_timeRangeEnd);
		m_duration = m_random;
		}
	
	public bool Update()
		{
		m_random -=Time.deltaTime;
		if(m_random<0)
			{
			return true;
			}
		return false;
		}
	public bool UpdateFixed()
		{
		m_random -=Time.fixedDeltaTime;
		if(m_random<0)
			{
			return true;
			}
		return false;
		}
		
	}
