using UnityEngine;

// Fades a panel out: the texts and buttons under it lose their colour's alpha over the fade time;
// reset brings them back.
public class FadeInOut : MonoBehaviour
{
	public float m_FadeTime = 0.3f;
	private float m_Alpha = 1.0f;
	private bool m_Fading = false;
	
	public void FadeOut()
	{
		m_Fading = true;
	}
	
	public void reset()
	{
		m_Fading = false;
		m_Alpha = 1.0f;
		SetAlpha(m_Alpha);
	}
	
	void Update()
	{
		if(!m_Fading)
		{
			return;
		}
		m_Alpha = Mathf.Max(0.0f, m_Alpha - Time.deltaTime / m_FadeTime);
		SetAlpha(m_Alpha);
		m_Fading = m_Alpha > 0.0f;
	}
	
	private void SetAlpha(float alpha)
	{
		foreach(SpriteText text in GetComponentsInChildren<SpriteText>(true))
		{
			Color c = text.Color;
			c.a = alpha;
			text.SetColor(c);
		}
		foreach(UIButton button in GetComponentsInChildren<UIButton>(true))
		{
			Color c = button.Color;
			c.a = alpha;
			button.SetColor(c);
		}
	}
}
