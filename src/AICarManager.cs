/*
 * Spawns and retires enemy cars from a fixed pool, following a list of AICarSetting entries, and
 * ends the level once all are dead. Each setting lists, by index, the settings whose cars must die
 * before it spawns; the list becomes a 64-bit mask that is checked against m_AlreadyDead.
 * SecondInit must run first: it builds the pool, the delay table and the masks, and Update waits
 * for it. SpawnInitialCars queues the settings with no prerequisites, Update counts their delays
 * down and calls AICarBorn, and each AICarDied records the kill and queues the settings it
 * unlocks.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AICarSetting {	

	public bool willBeInFront;	
	public float m_Time = 5.0f;
	public float m_XOffset;
	public float m_Distance = 10.0f;

	public float m_SideDrift;
	public float m_FrontDrift;
	public float m_BackDrift;

	/// <summary>
	/// Indices into the manager's m_AICar list; this car spawns only after all of them have died.
	/// </summary>
	public List<int> m_SpawnAfterDeath;

	bool m_IsFront;
	public E_CAR_ENEMY_TYPE m_AIType;
	bool m_IsSpawned;
	public static int count = 0;

	/// <summary>
	/// Bit n set means setting n must be dead first; filled in by SetSpawnAfterDeathBit.
	/// </summary>
	ulong SpawnAfterDeathBit = 0;
	bool m_IsDead;

	public void SetSpawned(bool a_IsSpawned)
	{
		m_IsSpawned = a_IsSpawned;
	}

	public bool IsSpawned()
	{
		return m_IsSpawned;
	}

	public void SetDead(bool a_IsDead)
	{
		m_IsDead = a_IsDead;
	}

	public bool IsDead()
	{
		return m_IsDead;
	}

	/// <summary>
	/// ORs in bit n for each listed index, so calling it again leaves the mask unchanged. Example:
	/// [0, 2] gives 5. A ulong shift uses only the low six bits of its count, so index 64 sets bit
	/// 0.
	/// </summary>
	public void SetSpawnAfterDeathBit()
	{
		for (int i = 0; i < m_SpawnAfterDeath.Count; i++)
		{
			int setBitNo = m_SpawnAfterDeath[i];
			SpawnAfterDeathBit |= (ulong)1 << setBitNo;
		}		
	}

	public ulong GetSpawnAfterDeathBit()
	{
		return SpawnAfterDeathBit;
	}
};

public class AICarManager : MonoBehaviour 
{
    public List<AICarSetting> m_AICar;
    public Dictionary<int, List<int> > m_AICarSpawn;
    public GameObject m_PlayerCar;
	public GameObject m_ActualCar;
	public int m_MaxAICarsAtATime;
    /// <summary>
    /// Bit n is set once the car of setting n has died.
    /// </summary>
    ulong m_AlreadyDead;

    List<GameObject> m_AICarsAlive;
    List<GameObject> m_AICarsPool;
	public float m_MaxShootStartDistance = 5.0f;
	public bool isForPart_1 = true;
	/// <summary>
	/// Maps a setting index to the seconds left before it spawns; an entry exists only while that
	/// spawn is pending.
	/// </summary>
	Dictionary<int, float> m_CarSpawningDelay;

    bool m_initCalled;

    PlayerData m_PlayerData;
    MissionData m_CurrentMission;
    Transform hInGameMenuController;

    GradeCheck m_GradesCheck;
	MissionObjectives m_MissionObjectives;
	bool m_levelComplete;

	public List<GameObject> GetAliveAiCarList()
	{
		return m_AICarsAlive;
	}

    public void SecondInit()
    {
        m_CarSpawningDelay = new Dictionary<int, float>();      

        m_PlayerData = PlayerData.Instance;
        m_CurrentMission = m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()].m_MissionData[m_PlayerData.GetMissionNo()];

        hInGameMenuController = GameObject.FindGameObjectWithTag("InGameMenu").transform;
        hInGameMenuController.GetComponent<InGameMenuController>().InitGameVariables();

        m_GradesCheck = GameObject.Find("Objectives_Grades").GetComponent<GradeCheck>();
        m_MissionObjectives = GameObject.Find("Objectives_Grades").GetComponent<MissionObjectives>();

		for (int i = 0; i < m_AICar.Count; i++)
		{
			m_AICar[i].SetSpawnAfterDeathBit();
		}

        m_AICarsPool = new List<GameObject>();
		m_AICarsAlive = new List<GameObject>();
        // Creates m_MaxAICarsAtATime inactive cars up front; GetFreeCar hands out inactive ones,
        // so this caps how many cars are alive at once.
        for (int i = 0; i < m_MaxAICarsAtATime; ++i)
        {
			GameObject lFab = Utility.LoadResource("AICar", LoadAssetBundles.abResources, typeof(GameObject)) as GameObject;
			GameObject go = Object.Instantiate(lFab) as GameObject;

            m_AICarsPool.Add(go);
            go.SetActiveRecursively(false);
        }

        m_initCalled = true;
    }

    public void SpawnInitialCars()
    {
        for (int i = 0; i < m_AICar.Count; ++i)
        {
            // Settings with no prerequisites spawn after their own m_Time delay; the others wait
            // for SpawnCarAfterDeath.
            if (m_AICar[i].m_SpawnAfterDeath.Count == 0)
            {
                Globals.DEBUG_LOG("Initial Car Born" + i);
                m_CarSpawningDelay.Add(i, m_AICar[i].m_Time);                
            }
        }
    }

    protected void AICarBorn(int a_ID)
    {
		float delta = 0;
    	GameObject lookAt = GameObject.Find("PlayerCar");
    	ActualCarFollower lActFollower = lookAt.GetComponent<ActualCarFollower>();
    	delta = lActFollower.m_Distance;
    	
    	
        if (a_ID > m_AICar.Count)
        { 
            Globals.DEBUG_LOG("Invalid Index"); 
        }
        m_AICar[a_ID].SetSpawned(true);

		GameObject go = GetFreeCar();
		if (go != null)
		{
			go.SetActiveRecursively(true);			
			AICar car = go.GetComponent("AICar") as AICar;
			car.m_ID = a_ID;
			car.m_TargetToFollow = m_ActualCar;
			car.m_PlayerCar = m_PlayerCar;
			// Clamps the follow distance to at least 10 and writes the clamped value back into the
			// setting.
			if (m_AICar[a_ID].m_Distance < 10.0f)
			{
				m_AICar[a_ID].m_Distance = 10.0f;
			}
			car.m_EndDistance = m_AICar[a_ID].m_Distance;
			car.m_StartDistance = 0.0f;
			// SetInitialValues resets m_Distance from m_StartDistance, so the values assigned
			// below it are the ones that take effect.
			car.SetInitialValues(m_AICar[a_ID]);
			
			// Starts 10 units ahead of the actual car; the follower's LateUpdate moves it onto the
			// follow path on its first frame.
			go.transform.position = car.m_TargetToFollow.transform.position + 10.0f * car.m_TargetToFollow.transform.forward;
			car.willBeInFront =  m_AICar[a_ID].willBeInFront;
			car.m_Distance = m_AICar[a_ID].m_Distance;
			car.sideDrift = m_AICar[a_ID].m_SideDrift;
			car.frontDrift = m_AICar[a_ID].m_FrontDrift;
			car.backDrift = m_AICar[a_ID].m_BackDrift;
			car.isForPart_1 = isForPart_1;

			Globals.DEBUG_LOG("AI Car Born" + a_ID);
			m_AICarsAlive.Add(go);
		}
		else
		{
			Globals.DEBUG_LOG("Cannot Find Free Cars.. Increase MaxAICarATATime variable");
		}
    }

    public void AICarDied(GameObject a_AiCar)
    {
        AICar car = a_AiCar.GetComponent<AICar>();
        if (car.m_ID > m_AICar.Count)
        {
            Globals.DEBUG_LOG("Invalid Index");
        }

        Globals.DEBUG_LOG("AI Car Died" + car.m_ID);
		

        // Records the death so later prerequisite checks can see it.
        m_AlreadyDead |= (ulong)1 << car.m_ID;

		m_AICar[car.m_ID].SetDead(true);
		m_AICarsAlive.Remove(a_AiCar);
        car.ActualDied();
        // Deactivating returns the object to the pool that GetFreeCar scans.
        a_AiCar.active = false;	
        a_AiCar.SetActiveRecursively(false);        

        PlayerData lPlayerData = PlayerData.Instance;
        lPlayerData.m_FantasyData[lPlayerData.GetFantasyNo()].m_MissionData[lPlayerData.GetMissionNo()].IncrementNoOfEnemyKilled();
        lPlayerData.m_FantasyData[lPlayerData.GetFantasyNo()].m_MissionData[lPlayerData.GetMissionNo()].IncrementNoOfEnemyKilledLocal();
        lPlayerData.IncrementTotalKills();

        // Runs after this car has left the alive list, so the end-of-level test can find that list
        // empty.
        SpawnCarAfterDeath();
    }

    void EndLevel()
    {
        // Guarded so the level completes only once.
        if (!m_levelComplete)
        {
            Globals.bIsMissionCompleted = true;
            m_levelComplete = true;            

            // Mission number 10 loads a different fade resource from the other missions.
            if(m_PlayerData.GetMissionNo() == 10)
            {
                Object.Instantiate(Utility.LoadResource("ScreenFadeInLast", LoadAssetBundles.abResources));
            }
            else
            {
                Object.Instantiate(Utility.LoadResource("ScreenFadeIn", LoadAssetBundles.abResources));
            }                 
        }
    }

    public void Update()
    {
        if (!m_initCalled) return;

        // Copies the keys because the loop removes entries, which would break enumeration of the
        // dictionary itself.
        List<int> lKeys = new List<int>(m_CarSpawningDelay.Keys);
        foreach (int lKey in lKeys)
        {
            m_CarSpawningDelay[lKey] = (m_CarSpawningDelay[lKey] - Time.deltaTime);
            if (m_CarSpawningDelay[lKey] <= 0)
            {                
                // Removed before AICarBorn so the same setting is not spawned again on the next
                // frame.
                m_CarSpawningDelay.Remove(lKey);
                AICarBorn(lKey);
            }
        }
    }

    protected void SpawnCarAfterDeath()
    {
		bool spawnPending = false;
        for (int i = 0; i < m_AICar.Count; ++i)
        {        
            ulong checkSpawn = m_AICar[i].GetSpawnAfterDeathBit();

            // Queues a setting that has not spawned, has every prerequisite bit set in
            // m_AlreadyDead and is not already waiting. Example: mask 5 with only car 0 dead gives
            // 1, not 5, so it waits for car 2. A mask of 0 always passes, but those settings are
            // held back by IsSpawned or by the pending check.
            if (!m_AICar[i].IsSpawned() && ((m_AlreadyDead & checkSpawn) == checkSpawn && !m_CarSpawningDelay.ContainsKey(i)))
            {
                m_CarSpawningDelay.Add(i, m_AICar[i].m_Time);
				spawnPending = true;
            }
        }
		// The level ends only when nothing new was queued, no delay is pending and no car is
		// alive.
		if (!spawnPending && (m_CarSpawningDelay.Count == 0) && (m_AICarsAlive.Count == 0))
		{
            Globals.DEBUG_LOG("GAME END GAME END GAME END GAME END ");
			EndLevel();
		}
    }

    protected GameObject GetFreeCar()
    {
		// Returns the first inactive pooled car, or null when every car is in use.
		foreach (GameObject go in m_AICarsPool)
		{
			if (go.active == false)
			{
				return go;
			}
		}
		
		return null;
    }
}
