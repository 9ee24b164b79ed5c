using UnityEngine;

// The bottom bar's tip text as a marquee: while rolling, it moves left and comes back in from the right
// once all of it has passed.
public class rollingLabel : MonoBehaviour
{
	public bool bRollingEnabled = false;
	public float m_Speed = 60.0f;
	public float m_Width = 600.0f;
	
	private SpriteText m_Text;
	private Vector3 m_StartPosition;
	private float m_Length = 0.0f;
	
	void Awake()
	{
		m_Text = GetComponent<SpriteText>();
		m_StartPosition = transform.localPosition;
	}
	
	// measures the text now shown
	public void setLength()
	{
		m_Length = m_Text.Text.Length * m_Text.characterSize * 10.0f;
	}
	
	public void resetPos()
	{
		transform.localPosition = m_StartPosition;
	}
	
	void Update()
	{
		if(!bRollingEnabled)
		{
			return;
		}
		transform.localPosition += Vector3.left * m_Speed * Time.deltaTime;
		if(m_StartPosition.x - transform.localPosition.x > m_Length + m_Width)
		{
			transform.localPosition = new Vector3(m_StartPosition.x + m_Width, m_StartPosition.y, m_StartPosition.z);
		}
	}
}
