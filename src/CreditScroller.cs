using UnityEngine;

// Scrolls the credits list up from its first place, from when it is started until the list has passed.
public class CreditScroller : MonoBehaviour
{
	public float m_ScrollSpeed = 40.0f;
	public float m_ItemHeight = 40.0f;
	
	private Vector3 m_StartPosition;
	private bool m_Started = false;
	private bool m_Scrolling = false;
	
	public void SetStartScroll()
	{
		if(!m_Started)
		{
			m_StartPosition = transform.localPosition;
			m_Started = true;
		}
		transform.localPosition = m_StartPosition;
		m_Scrolling = true;
	}
	
	void Update()
	{
		if(!m_Scrolling)
		{
			return;
		}
		transform.localPosition += Vector3.up * m_ScrollSpeed * Time.deltaTime;
		if(transform.localPosition.y - m_StartPosition.y > transform.GetChildCount() * m_ItemHeight)
		{
			m_Scrolling = false;
		}
	}
}
