using UnityEngine;

// A tracer of the pool: it flies from where the shot starts along the shot for the shot's length, then
// goes back to the pool.
public class BulletTracer : MonoBehaviour
{
	public float m_speed = 100.0f;
	private int m_type;
	private Vector3 m_direction;
	private float m_length;
	private float m_travelled;
	private bool m_flying = false;
	
	public void Reset(int type)
	{
		m_type = type;
		m_flying = false;
		m_travelled = 0.0f;
	}
	
	public new int GetType()
	{
		return m_type;
	}
	
	public void Shoot(Vector3 pos, Vector3 dir, float length, Vector3 startPos, Color color)
	{
		transform.position = startPos;
		transform.rotation = Quaternion.LookRotation(dir);
		m_direction = dir;
		m_length = length;
		m_travelled = 0.0f;
		m_flying = true;
		Renderer look = GetComponent<Renderer>();
		if(look != null)
		{
			look.material.color = color;
		}
	}
	
	void Update()
	{
		if(!m_flying)
		{
			return;
		}
		float step = m_speed * Time.deltaTime;
		m_travelled += step;
		transform.position += m_direction * step;
		if(m_travelled >= m_length)
		{
			m_flying = false;
			EnemyGlobal.gTracerManager.ReleaseTracer(gameObject);
		}
	}
}
