/*
 * Route waypoint data: movement mode, speed, wait time, firing interval, level end and forced
 * pickup. At start it fills zero firing intervals from global defaults, drops nodes named with
 * "Enemy" onto the ground below, and removes its marker mesh.
 */
using UnityEngine;

public class RouteNode : MonoBehaviour
{
	public eMovementMode m_movementMode;
	public bool m_show;
	public float m_speed = 3.0f;			// this is speed when moving to this node
	
	public float m_waitFor;
	
	public bool  m_enemyFire;
	public float m_enemyFireIntervalStart;
	public float m_enemyFireIntervalEnd;
	
	public bool  m_isLevelEnd;
	public GameObject m_forcedPick;
	
	public bool IsLevelEnd()
	{
		return m_isLevelEnd;
	}
	
	public bool HasForcedPickup()
	{
		return m_forcedPick != null;
	}
	
	public GameObject GetForcedPickup()
	{
		return m_forcedPick;
	}
	
	public eMovementMode GetMovementMode()
	{
		return m_movementMode;
	}

	private void Start()
	{
		// If either bound is zero or less, both are replaced, so the pair always comes from one
		// source.
		if (m_enemyFireIntervalStart <= 0.0f || m_enemyFireIntervalEnd <= 0.0f) {
			m_enemyFireIntervalStart = EnemyGlobal.gEnemyBase_MoveFireStart;
			m_enemyFireIntervalEnd = EnemyGlobal.gEnemyBase_MoveFireEnd;
		}
		
		// Case-sensitive substring match on the object name.
		if (name.Contains("Enemy")) {
			MoveToGround();
		}
		
		Destroy(GetComponent<MeshFilter>());
		Destroy(GetComponent<MeshRenderer>());
	}
	
	public void MoveToGround()
	{
		Vector3 up = transform.position + Vector3.up * 0.5f;
		RaycastHit hit;
		// Casts down 100 units from 0.5 above the node and rests the node 0.01 above the hit; with
		// no hit, the node does not move.
		if (Physics.Raycast( up, -Vector3.up, out hit, 100.0f )) {
			transform.position = hit.point + Vector3.up * 0.01f;			
		}
	}
}
