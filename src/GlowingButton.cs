/*
 * Pulses the alpha of the SpriteText or UIButton on the same object while enable is set. When
 * glowing starts, Glow saves the current colour. The saved colour's alpha is then scaled every
 * frame, and it is put back when enable is cleared.
 */
using UnityEngine;

// Makes a button or text glow: while enabled, its colour's alpha pulses; disabled, the colour it had
// comes back.
public class GlowingButton : MonoBehaviour
{
	public bool enable = false;
	public float m_PulsesPerSecond = 1.0f;
	
	private bool m_Glowing = false;
	private Color m_Color;
	
	public void SetEnable(bool on)
	{
		enable = on;
		Glow();
	}
	
	void Update()
	{
		Glow();
	}
	
	private void Glow()
	{
		if(enable && !m_Glowing)
		{
			m_Color = GetColor();
			m_Glowing = true;
		}
		else if(!enable && m_Glowing)
		{
			SetColor(m_Color);
			m_Glowing = false;
		}
		if(m_Glowing)
		{
			Color c = m_Color;
			// The factor runs from 1 to 0 and back; at one pulse per second, Time.time 0.5 gives
			// 0.
			c.a = m_Color.a * (0.5f + 0.5f * Mathf.Cos(Time.time * m_PulsesPerSecond * 2.0f * Mathf.PI));
			SetColor(c);
		}
	}
	
	private Color GetColor()
	{
		SpriteText text = GetComponent<SpriteText>();
		UIButton button = GetComponent<UIButton>();
		return text != null ? text.Color : button != null ? button.Color : Color.white;
	}
	
	private void SetColor(Color c)
	{
		SpriteText text = GetComponent<SpriteText>();
		UIButton button = GetComponent<UIButton>();
		if(text != null)
		{
			text.SetColor(c);
		}
		if(button != null)
		{
			button.SetColor(c);
		}
	}
}
