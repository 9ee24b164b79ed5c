/*
 * Builds one MissionData per mission for a fantasy. Fantasy 0 takes each mission's settings from
 * row i of the story table. Any other fantasy gives every mission the same time-attack settings.
 * All missions then get their objective coin bonuses by objective index.
 */
using UnityEngine;

// The missions of one fantasy (0: the story, 1: time attack, 2: unused), with each mission's settings.
public class FantasyData
{
	public MissionData[] m_MissionData;
	
	// name, recommended weapon, seconds allotted, gold bars for all objectives, enemies, collectables, difficulty
	private static readonly object[,] m_StoryMissions = {
		{ "Docks", eWeapons.MP7, 300, 2, 20, 5, "EASY" },
		{ "Warehouse", eWeapons.MP7, 320, 2, 24, 5, "EASY" },
		{ "Highway_Chase", eWeapons.KRISS, 240, 3, 18, 4, "EASY" },
		{ "Old_Town", eWeapons.KRISS, 340, 3, 28, 6, "MEDIUM" },
		{ "Bridge", eWeapons.SPAS12, 360, 3, 30, 6, "MEDIUM" },
		{ "Rail_Yard", eWeapons.G36C, 380, 4, 32, 6, "MEDIUM" },
		{ "Night_Chase", eWeapons.G36C, 260, 4, 22, 4, "MEDIUM" },
		{ "Factory", eWeapons.RHINO, 400, 4, 36, 7, "HARD" },
		{ "Harbour", eWeapons.VIPERX2, 420, 5, 38, 7, "HARD" },
		{ "Airfield", eWeapons.VIPERX2, 440, 5, 40, 8, "HARD" },
		{ "Convoy", eWeapons.GATLING, 300, 6, 34, 6, "HARD" },
		{ "Stronghold", eWeapons.GATLING, 480, 8, 45, 8, "HARD" }
	};
	
	// coins for each of the six objectives of a mission
	private static readonly int[] m_ObjectiveCoinBonus = { 100, 150, 150, 200, 200, 300 };
	
	public FantasyData(int fantasyNo)
	{
		m_MissionData = new MissionData[(int)eMissions.TOTAL_MISSIONS];
		// Row i of the story table serves mission i, so fantasy 0 needs a row for every mission
		// index.
		for(int i = 0; i < m_MissionData.Length; i++)
		{
			MissionData mission = new MissionData();
			if(fantasyNo == 0)
			{
				// The casts unbox the table's cells, so each cell must hold exactly the type read
				// here: strings for name and difficulty, an eWeapons for the weapon, ints for the
				// rest.
				mission.SetMissionName((string)m_StoryMissions[i, 0]);
				mission.SetRecommenedWeaponName((eWeapons)m_StoryMissions[i, 1]);
				mission.SetTimeAllotedToFinishMission((int)m_StoryMissions[i, 2]);
				mission.SetGoldBarBonus((int)m_StoryMissions[i, 3]);
				mission.SetTotalEnemiesInTheMission((int)m_StoryMissions[i, 4]);
				mission.SetTotalCollectablesInMission((int)m_StoryMissions[i, 5]);
				mission.SetDifficultyLevel((string)m_StoryMissions[i, 6]);
			}
			else
			{
				// Gold bars, enemies and collectables are left as a new MissionData has them.
				mission.SetMissionName("Time_Attack");
				mission.SetRecommenedWeaponName(eWeapons.MP7);
				mission.SetTimeAllotedToFinishMission((int)Globals.ARCADE_MODE_INITIAL_TIME);
				mission.SetDifficultyLevel("HARD");
			}
			for(int j = 0; j < mission.m_MissionObjectives.Length; j++)
			{
				// Objective j earns the j-th bonus: objective 3 earns 200 coins. The table covers
				// six objectives.
				mission.m_MissionObjectives[j].CoinBonus = m_ObjectiveCoinBonus[j];
			}
			m_MissionData[i] = mission;
		}
	}
}
