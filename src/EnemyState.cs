using UnityEngine;

// A state of an enemy's state machine: entered, updated each frame while current, left.
public class EnemyState
{
	protected int m_id;
	protected string m_name;
	
	public EnemyState(int id, string name)
	{
		m_id = id;
		m_name = name;
	}
	
	public virtual void Enter()
	{
	}
	
	public virtual void Exit()
	{
	}
	
	public virtual void Update()
	{
	}
}
