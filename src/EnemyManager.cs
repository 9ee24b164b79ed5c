/*
 * Keeps a fixed pool of enemy objects for each eEnemyType. SecondInit must run first to build the
 * free lists. GetFreeEnemy moves the front object of a type's list to the used list and activates
 * it. ReleaseEnemy deactivates it and files it back under the type its EnemyBase reports.
 */
using System.Collections.Generic;
using UnityEngine;

// The pool of enemies on foot, by eEnemyType: the AI objects are made once and lent to the spawn points.
public class EnemyManager : MonoBehaviour
{
	public GameObject[] m_enemyPrefabs;
	public int m_preloadPerType = 3;
	
	private List<GameObject>[] m_enemyFree;
	private List<GameObject> m_enemyUsed = new List<GameObject>();
	
	private void SecondInit()
	{
		m_enemyFree = new List<GameObject>[(int)eEnemyType.ENEMY_TYPE_COUNT];
		for(int type = 0; type < m_enemyFree.Length; type++)
		{
			m_enemyFree[type] = new List<GameObject>();
			// A type past the end of the prefab array, or one with a null prefab, gets an empty
			// list, so GetFreeEnemy returns null for it; the pool never grows after this.
			for(int i = 0; type < m_enemyPrefabs.Length && m_enemyPrefabs[type] != null && i < m_preloadPerType; i++)
			{
				GameObject ai = (GameObject)Instantiate(m_enemyPrefabs[type]);
				ai.GetComponent<EnemyBase>().m_enemyType = (eEnemyType)type;
				ai.SetActiveRecursively(false);
				ai.transform.parent = transform;
				m_enemyFree[type].Add(ai);
			}
		}
	}
	
	public GameObject GetFreeEnemy(eEnemyType type)
	{
		if(m_enemyFree[(int)type].Count == 0)
		{
			return null;
		}
		GameObject ai = m_enemyFree[(int)type][0];
		m_enemyFree[(int)type].RemoveAt(0);
		m_enemyUsed.Add(ai);
		ai.SetActiveRecursively(true);
		return ai;
	}
	
	public void ReleaseEnemy(GameObject ai)
	{
		ai.SetActiveRecursively(false);
		ai.transform.parent = transform;
		m_enemyUsed.Remove(ai);
		m_enemyFree[(int)ai.GetComponent<EnemyBase>().GetEnemyType()].Add(ai);
	}
	
	public void GetAllAlive(ref List<GameObject> list)
	{
		// The caller gets a copy, so it may release enemies while walking it.
		list = new List<GameObject>(m_enemyUsed);
	}
}
