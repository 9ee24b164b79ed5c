/*
 * Ties a placed spawn point to a pooled AI object. Spawn borrows an AI of the matching type from
 * EnemyManager and parents it under this object. It then hands it to a child route follower,
 * starts its EnemyBase, and turns colliders back on. RemoveLink detaches the AI and returns it to
 * the manager unless m_aiOwned is set, then destroys this hierarchy. Both Spawn and RemoveLink use
 * m_enemyManager, which is only assigned in SecondInit.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{	
	public eEnemyType m_type;
	public GameObject m_ai;
	/// <summary>
	/// When true, RemoveLink skips the release, so an AI still parented here is destroyed along
	/// with this hierarchy.
	/// </summary>
	private bool m_aiOwned = false;
	
	private EnemyBase m_enemyBase;
	
	private EnemyManager m_enemyManager;
	
	/// <summary>
	/// Used only for Lori and Cohegan, and only when it is zero or more, so the default 0 is
	/// applied.
	/// </summary>
	public int m_removeBelowHealth = 0;
	public int m_initialHealth = 100;
	
	public eEnemyType GetEnemyType()
	{
		return m_type;
	}
	
	private void Start()
	{
	}
	
	private void SecondInit()
	{
		// Finds the manager by the scene object name "EnemyManager"; a missing object makes this
		// line throw.
		m_enemyManager = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();
	}
	
	private GameObject FindFollower()
	{
		// Searches direct children only, by exact name.
		Transform follower = transform.FindChild("AiRouteFollower");
		return follower != null ? follower.gameObject : null;
	}
	
	public void SpawnDelay()
	{
		EnemyGlobal g = EnemyGlobal.instance;
	}
	
	public void RemoveLink()
	{
		if (m_aiOwned) {
		}
		else if (m_ai) {
			// Detaching first keeps the pooled AI out of the recursive destroy below.
			m_ai.transform.parent = null;
			m_enemyManager.ReleaseEnemy(m_ai);
		}
		
		DestroyRecur(gameObject);
	}
	
	public void RemovePhysics()
	{
		RemovePhysicsRecursive(gameObject);
	}
	
	/// <summary>
	/// Disables colliders on descendants only, never on go itself, and walks the hierarchy
	/// depth-first.
	/// </summary>
	public void RemovePhysicsRecursive( GameObject go )
	{
		foreach(Transform t in go.transform)
		{
			if (t.collider != null) {
				t.collider.enabled = false;
			}
			
			RemovePhysicsRecursive(t.transform.gameObject);
		}
	}
	
	public void EnablePhysics()
	{
		EnablePhysicsRecursive(gameObject);
	}
	
	public void EnablePhysicsRecursive( GameObject go )
	{
		foreach(Transform t in go.transform)
		{
			if (t.collider != null) {
				t.collider.enabled = true;
			}
			
			EnablePhysicsRecursive(t.transform.gameObject);
		}
	}
	
	/// <summary>
	/// Children are queued for destruction before their parent; Unity carries out Destroy at the
	/// end of the frame.
	/// </summary>
	private void DestroyRecur( GameObject go )
	{
		foreach(Transform t in go.transform)
		{
			DestroyRecur(t.gameObject);
		}
		
		Destroy(go);
	}
	
	public void Spawn()
	{
		EnemyGlobal g = EnemyGlobal.instance;
		
		switch (m_type)
		{
		// The default label shares this branch, so any unlisted type falls back to a WhiteSynth.
		case eEnemyType.WhiteSynth:
        default:		    
			m_ai = m_enemyManager.GetFreeEnemy(eEnemyType.WhiteSynth);
			if (m_ai == null) {
			}
			break;
		case eEnemyType.BlackSynth: 
			m_ai = m_enemyManager.GetFreeEnemy(eEnemyType.BlackSynth);
			if (m_ai == null) {
			}
			break;
		case eEnemyType.Cohegan:
			m_ai = m_enemyManager.GetFreeEnemy(eEnemyType.Cohegan);
			if (m_ai == null) {
			}
			break;
		case eEnemyType.GreySynth: 
			m_ai = m_enemyManager.GetFreeEnemy(eEnemyType.GreySynth);
			if (m_ai == null) {
			}
			break;
		case eEnemyType.Lori:
			m_ai = m_enemyManager.GetFreeEnemy(eEnemyType.Lori);
			if (m_ai == null) {
			}
			break;
		case eEnemyType.WhiteCop:
			m_ai = m_enemyManager.GetFreeEnemy(eEnemyType.WhiteCop);
			if (m_ai == null) {
			}
			break;
		case eEnemyType.BlackCop:
			m_ai = m_enemyManager.GetFreeEnemy(eEnemyType.BlackCop);
			if (m_ai == null) {
			}
			break;
		case eEnemyType.RedSynth:
			m_ai = m_enemyManager.GetFreeEnemy(eEnemyType.RedSynth);
			if (m_ai == null) {
			}
			break;
		case eEnemyType.GreyCop:
			m_ai = m_enemyManager.GetFreeEnemy(eEnemyType.GreyCop);
			if (m_ai == null) {
			}
			break;
		case eEnemyType.RedCop:
			m_ai = m_enemyManager.GetFreeEnemy(eEnemyType.RedCop);
			if (m_ai == null) {
			}
			break;
		}
		
		if (m_ai) {
			m_ai.transform.parent = transform;
			
			GameObject f = FindFollower();
			if (f != null) {
				RouteFollowerBase rbase = f.GetComponent<RouteFollowerBase>();
				// The follower's Reset forces FS_NONE while m_parent is null, so this link must
				// exist before the follower resets.
				rbase.m_parent = m_ai;
				
				m_enemyBase = m_ai.GetComponent<EnemyBase>();
				if (m_enemyBase) {
					m_enemyBase.m_follower = f;
					m_enemyBase.Spawn();					
					
					if ((m_type == eEnemyType.Lori) ||
						(m_type == eEnemyType.Cohegan)) {
						if (m_removeBelowHealth >= 0) {
							EnemyBase me = m_ai.GetComponent<EnemyBase>();
							me.SetRemoveBelowHealth(m_removeBelowHealth);
							me.SetHealth(m_initialHealth);
							// The ceiling is fixed, so m_initialHealth 100 starts the enemy at 100
							// of 1000.
							me.SetMaxHealth(1000);
						}
					}
				}
			} else {
			}
			
			// Runs after parenting, so colliders on the borrowed AI are enabled as well.
			EnablePhysics();
		}
	}
	
	public void RemoveMe()
	{
		
	}
}
