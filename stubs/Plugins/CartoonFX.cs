// Stand-in for the game's customised copy of Cartoon FX's CFX_AutoDestructShuriken: it plays its effect
// for its lifetime, then hands its object back to the game's effects pool (the scene's VfxManager,
// ReleaseVfx) instead of destroying it. Its type is the pool it belongs to.
using UnityEngine;

public class CFX_AutoDestructShuriken : MonoBehaviour
{
	// the values are the effects pool's slots (eVfxType)
	public enum eVfxControl { Vfx_BloodImpact = 0, Vfx_SparkOnRobot = 1, Vfx_WallImpact = 2, Vfx_OneShotSmoke2 = 8, Vfx_BarrelSmoke = 9, Vfx_Shell = 10 }

	public int m_type;
	public float lifetime = 1f;
	float m_age;

	public void SetType(eVfxControl type) { m_type = (int)type; }
	public void SetType(int type) { m_type = type; }
	public new int GetType() { return m_type; }
	public void Restart() { m_age = 0f; }

	void Update()
	{
		m_age += Time.deltaTime;
		if (m_age < lifetime) return;
		m_age = 0f;
		foreach (Component pool in Object.FindObjectsOfType(typeof(Component)))
			if (pool.GetType().Name == "VfxManager")
			{
				pool.SendMessage("ReleaseVfx", gameObject);
				return;
			}
	}
}
