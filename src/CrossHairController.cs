using UnityEngine;

// The crosshair: shown or hidden, its spread (which the weapons read as extra inaccuracy) coming back
// to rest over time, and a hit marker while an enemy was just hurt.
public class CrossHairController : MonoBehaviour
{
	public float m_crosshairDisplacement = 0.0f;
	public float m_enemyHurtTimer = 0.0f;
	public float m_recoverySpeed = 2.0f;
	private bool m_active = false;
	private bool m_shown = false;
	
	public void activate()
	{
		m_active = true;
		resetCrosshair();
	}
	
	public void showCrossHair()
	{
		m_shown = m_active;
		SetVisible(m_shown);
	}
	
	public void hideCrossHair()
	{
		m_shown = false;
		SetVisible(false);
	}
	
	public void resetCrosshair()
	{
		m_crosshairDisplacement = 0.0f;
	}
	
	private void SetVisible(bool visible)
	{
		foreach(Renderer part in GetComponentsInChildren<Renderer>(true))
		{
			part.enabled = visible;
		}
	}
	
	void Update()
	{
		m_crosshairDisplacement = Mathf.Max(0.0f, m_crosshairDisplacement - m_recoverySpeed * Time.deltaTime);
		m_enemyHurtTimer = Mathf.Max(0.0f, m_enemyHurtTimer - Time.deltaTime);
	}
}
