/*
 * Holds a route's node list and debug line settings, and in arcade mode builds a random wave
 * sequence for Route006 only. The first build keeps the original nodes as templates in routeNodes
 * and rebuilds m_listOfNodes from a clone of the start node, followed by noOfWaves clones of
 * templates picked by GiveNextWaveNoToStart. Each clone gets its enemy types, cover timings and
 * wave duration from Globals. Later builds append another 20 waves.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Route : MonoBehaviour
{
	public List<GameObject> m_listOfNodes;
	public bool m_drawRouteLines = true;
	public bool m_drawCoverLines = false;
	public bool m_drawEnemyLines = false;
	public bool m_drawLookAtLines = false;
	
	public Color m_colorRouteLine = Color.white;
	public Color m_colorCoverLine = Color.green;
	public Color m_colorEnemyLine = Color.red;
	public Color m_colorLookAtLine = Color.grey;
	
	public bool m_isSavePoint;
	
	GameObject[] routeNodes;
	public static int noOfRouteNodes;
	bool[] isWaveAlreadyAttacked; 
	public int LastWaveIndex;		// This property is an INDEX to the wave that was last played.
	public int noOfWaves;
	
	void FirstInit()
	{
		if(Globals.eGameMode == GameMode.ARCADE_MODE)
		{
			FillEnemyWaveData();
		}
	}
	public bool IsSavePoint()
	{
		return m_isSavePoint;
	}
	
	public void FillEnemyWaveData() //only in Route006 i.e ~Arcadezone
	{
		if(!gameObject.name.Contains("Route006"))
		{
			return;
		}
		
		if(routeNodes == null)
		{
			routeNodes = new GameObject[m_listOfNodes.Count];
			for (int i = 0; i < m_listOfNodes.Count; i++)
			{
				GameObject routeZone = m_listOfNodes[i];
				routeZone.transform.parent = null;
				routeNodes[i] = routeZone;
			}
		
			// noOfRouteNodes is static, so it is shared by every Route.
			noOfRouteNodes = m_listOfNodes.Count;
			isWaveAlreadyAttacked = new bool[noOfRouteNodes];
			
			m_listOfNodes.Clear();
		
			// Node 0 is the start zone and always comes first, because the random picker only
			// draws from 1 upward.
			GameObject preferedStartNode = (GameObject)GameObject.Instantiate(routeNodes[0]);
			m_listOfNodes.Add(preferedStartNode);
		
			for (int i = 0; i < noOfWaves; i++)
			{
				int nextWaveNo = GiveNextWaveNoToStart();
				GameObject nodeToSpawn = (GameObject)GameObject.Instantiate(routeNodes[nextWaveNo]);
				nodeToSpawn.name = "" + i;
				AssignEnemyTypeAndWaveTime(i , nodeToSpawn);
				m_listOfNodes.Add(nodeToSpawn);
			}
		}
		else
		{
			for (int i = noOfWaves; i < noOfWaves + 20; i++)
			{
				int nextWaveNo = GiveNextWaveNoToStart();
				GameObject nodeToSpawn = (GameObject)GameObject.Instantiate(routeNodes[nextWaveNo]);
				nodeToSpawn.name = "" + i;
				// Here i-noOfWaves runs from 0 to 19, so for example i=noOfWaves+7 uses entry
				// 29+2=31.
				AssignEnemyTypeAndWaveTime(29 + ((i - noOfWaves)%5) , nodeToSpawn);		// This MOD 5 is so that we use the last 5 123 ZONES.
				m_listOfNodes.Add(nodeToSpawn);
			}
			// The count excludes the start node: 10 waves give 11 nodes, and after 20 more waves
			// noOfWaves becomes 30.
			noOfWaves = m_listOfNodes.Count - 1;
		}
	}
	
	public int GiveNextWaveNoToStart() 
	{
		bool allAttacked = true;
		// Picks are made without repeats; once every template from 1 up has been used, all flags
		// are cleared and a new round starts.
		for (int i = 1; i < noOfRouteNodes; i++)
		{
			if(!isWaveAlreadyAttacked[i])
			{
				allAttacked = false;
			}
		}
		if(allAttacked)
		{
			for (int i = 1; i < noOfRouteNodes; i++)
			{
				isWaveAlreadyAttacked[i] = false;
			}
		}
		
		while(true)
		{
			// The int overload of Random.Range excludes noOfRouteNodes, so results run from 1 to
			// noOfRouteNodes-1.
			int randomWaveToCall = UnityEngine.Random.Range(1, noOfRouteNodes); //0 is reserved as start zone
			if(!isWaveAlreadyAttacked[randomWaveToCall])
			{
				isWaveAlreadyAttacked[randomWaveToCall] = true;
				
				// Save this for our special weapons.
				LastWaveIndex = randomWaveToCall;
				return randomWaveToCall;
			}
		}
	}
	
	public void CallNextWave()
	{
		var nextWaveNo = GiveNextWaveNoToStart();
	}
	
	public void OnWaveTimeElapsedCallNextWave()
	{
		CallNextWave();
	}
	
	public void OnAllEnemyDeadinWaveBeforeWaveTimeElapsed()
	{
		CallNextWave();
	}
	
	void Update()
	{
		//testing purpose
		if(Input.GetKeyUp(KeyCode.N))
		{
			// After the first build, each N release appends 20 more waves.
			FillEnemyWaveData();
		}
		
	}
	void AssignEnemyTypeAndWaveTime(int index, GameObject routeNode)
	{
		var enemys = routeNode.transform.GetComponentsInChildren<Enemy>();
		int enemyScriptableCount = Globals.waveEnemyTypeList[index].enemyTypes.Count;
		
		for (int i = 0; i < enemys.Length; i++) 
		{
			enemys[i].SendMessage("SecondInit",SendMessageOptions.DontRequireReceiver);
			// Types are cycled through the wave's list, so 5 enemies over 2 types get A, B, A, B,
			// A.
			enemys[i].m_type = Globals.waveEnemyTypeList[index].enemyTypes[i % enemyScriptableCount];
			ConfirgureRouteCoverInfo(enemys[i]);
		}
		
		// The node must have a child named RouteCover, whose forced move time becomes the wave
		// duration.
		RouteCover routecover = Utility.FindTransform(routeNode,"RouteCover", false).gameObject.GetComponent<RouteCover>();
		routecover.m_forceMoveAfter = Globals.waveEnemyTypeList[index].waveDuration;
	}

	void ConfirgureRouteCoverInfo(Enemy enemy)
	{
		var changes = enemy.transform.GetComponentsInChildren<RouteCover>();
		for(int i=0;i<changes.Length;i++)
		{
			// Cover settings are looked up by the enemy type's integer value and copied to every
			// RouteCover under the enemy.
			changes[i].m_coverTime = Globals.enemyCoverConfigs[(int)enemy.m_type].m_coverTime;
			changes[i].m_coverOutTime = Globals.enemyCoverConfigs[(int)enemy.m_type].m_coverOutTime;
			changes[i].m_bulletsPerBurst = Globals.enemyCoverConfigs[(int)enemy.m_type].m_bulletsPerBurst;
			changes[i].m_numberOfBursts = Globals.enemyCoverConfigs[(int)enemy.m_type].m_numberOfBursts;
			changes[i].m_gapPerBurst = Globals.enemyCoverConfigs[(int)enemy.m_type].m_gapPerBurst;
			changes[i].m_bulletTimeGap = Globals.enemyCoverConfigs[(int)enemy.m_type].m_bulletTimeGap;
		}
	}
}
