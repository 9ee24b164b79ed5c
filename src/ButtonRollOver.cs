using UnityEngine;

// Scales the equip screen's buttons up while the finger holds them, back when it lets go.
public class ButtonRollOver : MonoBehaviour
{
	public float m_Scale = 1.1f;
	private UIButton m_Button;
	private Vector3 m_Size;
	private bool m_Over = false;
	
	void Start()
	{
		m_Button = GetComponent<UIButton>();
		m_Size = transform.localScale;
	}
	
	void Update()
	{
		bool over = m_Button != null && m_Button.controlState == UIButton.CONTROL_STATE.ACTIVE;
		if(over != m_Over)
		{
			m_Over = over;
			transform.localScale = over ? m_Size * m_Scale : m_Size;
		}
	}
}
