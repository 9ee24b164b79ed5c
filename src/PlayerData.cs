/*
 * Holds the player's whole record in one lazily made instance. Creating it builds every fantasy's
 * missions and the game center. LoadPlayerPrefData then fills the fields from PlayerPrefs, using a
 * new player's values for keys never written. Setters change memory only, except the two weapon
 * setters, which write their key at once. SavePlayerPrefData writes the rest, with each mission's
 * statistics under keys built from its fantasy and mission index. Totals over all missions are
 * summed on demand from the MissionData objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The player's record: the mission chosen, wallet, consumables, armour, weapons carried, level, the
// missions of every fantasy, statistics and achievements. It is saved to and loaded from PlayerPrefs.
public class PlayerData
{
	/// <summary>
	/// IGTS_COUNT bounds the load loop and is not a screen itself.
	/// </summary>
	public enum eIngameTutorialScreens
	{
		IGTS_RELOAD = 0,
		IGTS_COUNT
	}
	
	private static PlayerData m_Instance = null;
	
	public FantasyData[] m_FantasyData;
	public GameCenter m_GameCenter;
	/// <summary>
	/// Indexed by eAchievement, and the leaderboards by eLeaderBoard; both are saved and loaded per
	/// index as PD_Ach&lt;i&gt; and PD_LB&lt;i&gt;.
	/// </summary>
	public int[] m_GameCenterAchievement;
	public int[] m_GameCenterLeaderBoard;
	/// <summary>
	/// True for a new player, since the load defaults PD_Tutorial to 1.
	/// </summary>
	public bool m_TutorialModeActive;
	public Dictionary<eIngameTutorialScreens, int> m_IngameTutorialScreenCnt;
	
	// what a new player starts with
	private const int START_COINS = 2500;
	private const int START_GOLD_BARS = 10;
	private const int START_MEDKITS = 1;
	private const int START_BOOSTERS = 1;
	// one experience point for every ten coins earned
	private const int COINS_PER_XP = 10;
	
	private int m_MissionNo;
	private int m_FantasyNo;
	/// <summary>
	/// The mission a saved checkpoint belongs to. It changes only when a non-empty checkpoint is
	/// set.
	/// </summary>
	private int m_ToBeContinueMissionNo;
	private int m_ToBeContinueFantasyNo;
	/// <summary>
	/// Empty means there is no game to resume (see IsLoadingSavedGame).
	/// </summary>
	private string m_LastCheckPoint;
	
	private int m_CoinsOwned;
	/// <summary>
	/// Kept apart from the wallet: spending lowers m_CoinsOwned only. This total drives
	/// GetXPEarned.
	/// </summary>
	private int m_CoinsEarned;
	private int m_GoldBarOwned;
	/// <summary>
	/// Rises only by the positive amounts given to IncrementGoldBarOwnedByValue.
	/// </summary>
	private int m_GoldBarEarned;
	
	private int m_NoOfMedKits;
	private int m_NoOfMedKitsUsed;
	private int m_NoOfAttackBooster;
	private int m_NoOfAttackBoosterUsed;
	/// <summary>
	/// Points into Items.Instance.m_ArmorData, so its wear is shared with the store's table.
	/// </summary>
	private Armor m_PlayerArmor;
	private int m_NoOfTimesArmorUsed;
	
	private eWeapons m_PrimaryWeapon;
	private eWeapons m_SecondaryWeapon;
	/// <summary>
	/// Uses per weapon, indexed by eWeapons.
	/// </summary>
	private int[] m_WeaponUsedCount;
	
	private ePlayerLevelUp m_PlayerLevelUpState;
	private bool m_IsInCover;
	private int m_ReloadingCount;
	private int m_TotalKills;
	
	public static PlayerData Instance
	{
		get
		{
			if(m_Instance == null)
			{
				// assigned before loading: the game center reaches back for it
				m_Instance = new PlayerData();
				// Runs once, after the constructor has built the fantasies it fills.
				m_Instance.LoadPlayerPrefData();
			}
			return m_Instance;
		}
	}
	
	private PlayerData()
	{
		// Each fantasy is built with its own index, so index 0 gets the story missions.
		m_FantasyData = new FantasyData[(int)eFantasy.MAX_FANTASY];
		for(int i = 0; i < m_FantasyData.Length; i++)
		{
			m_FantasyData[i] = new FantasyData(i);
		}
		m_GameCenterAchievement = new int[(int)eAchievement.MAX_ACHIEVEMENT];
		m_GameCenterLeaderBoard = new int[(int)eLeaderBoard.MAX_LEADERBOARD];
		m_WeaponUsedCount = new int[(int)eWeapons.MAX_WEAPONS];
		m_IngameTutorialScreenCnt = new Dictionary<eIngameTutorialScreens, int>();
		m_GameCenter = new GameCenter();
		m_GameCenter.InitGameCenter();
	}
	
	// ---------------- mission and checkpoint ----------------
	public int GetMissionNo() {
		return m_MissionNo;
	}
	public void SetMissionNo(int no) {
		m_MissionNo = no;
	}
	public int GetFantasyNo() {
		return m_FantasyNo;
	}
	public void SetFantasyNo(int no) {
		m_FantasyNo = no;
	}
	public int GetToBeContinueMissionNo() {
		return m_ToBeContinueMissionNo;
	}
	public int GetToBeContinueFantasyNo() {
		return m_ToBeContinueFantasyNo;
	}
	public string GetLastCheckPoint() {
		return m_LastCheckPoint;
	}
	// the route object the level resumes from; the mission it belongs to is the one to continue
	public void SetLastCheckPoint(string checkPoint) {
		m_LastCheckPoint = checkPoint;
		// An empty checkpoint clears the resume point but leaves the mission to continue as it
		// was.
		if(checkPoint != string.Empty) {
			m_ToBeContinueMissionNo = m_MissionNo;
			m_ToBeContinueFantasyNo = m_FantasyNo;
		}
	}
	public bool IsLoadingSavedGame() {
		return m_LastCheckPoint != string.Empty;
	}
	public void LoadPlayerDataOnContinue() {
		// Rereads everything saved, dropping changes made in memory since the last save.
		LoadPlayerPrefData();
	}
	public void LoadPlayerArmorData() {
		// The saved kind picks the shared Armor object from the store's table, and a missing
		// PD_ArmorType gives index 0. Its health is overwritten with the saved value, which
		// defaults to the armour's current total when none was saved.
		Armor armor = Items.Instance.m_ArmorData[PlayerPrefs.GetInt("PD_ArmorType")];
		armor.m_TotalHealth = PlayerPrefs.GetFloat("PD_ArmorHealth", armor.m_TotalHealth);
		// Also marks the store's row for repair when the saved health is below the maximum.
		SetPlayerArmor(armor);
	}
	
	// ---------------- wallet ----------------
	public int GetCoinsOwned() {
		return m_CoinsOwned;
	}
	public void SetCoinsOwned(int coins) {
		m_CoinsOwned = coins;
	}
	public void IncrementCoinsOwnedByValue(int coins) {
		m_CoinsOwned += coins;
	}
	public void IncrementCoinsEarnedByValue(int coins) {
		m_CoinsEarned += coins;
	}
	public int GetGoldBarOwned() {
		return m_GoldBarOwned;
	}
	public void SetGoldBarOwned(int goldBars) {
		m_GoldBarOwned = goldBars;
	}
	public void IncrementGoldBarOwnedByValue(int goldBars) {
		// Negative amounts lower the wallet but not the earned total: +5 then -3 leaves 2 more
		// owned and 5 more earned.
		m_GoldBarOwned += goldBars;
		if(goldBars > 0) {
			m_GoldBarEarned += goldBars;
		}
	}
	public void SaveCoinAndGoldBarData() {
		PlayerPrefs.SetInt("PD_Coins", m_CoinsOwned);
		PlayerPrefs.SetInt("PD_CoinsEarned", m_CoinsEarned);
		PlayerPrefs.SetInt("PD_Gold", m_GoldBarOwned);
		PlayerPrefs.SetInt("PD_GoldEarned", m_GoldBarEarned);
	}
	
	// ---------------- medkits, boosters, armour ----------------
	public int GetNoOfMedKitsAvailiable() {
		return m_NoOfMedKits;
	}
	public void SetNoOfMedKitsAvailiable(int count) {
		m_NoOfMedKits = count;
	}
	public void IncrementNoOfMedKitsAvailiableByValue(int count) {
		m_NoOfMedKits += count;
	}
	public void DecrementNoOfMedKitsAvailiable() {
		m_NoOfMedKits--;
	}
	public void IncrementNoOfMedKitUsed() {
		m_NoOfMedKitsUsed++;
	}
	public int GetNoOfAttackBoosterAvailiable() {
		return m_NoOfAttackBooster;
	}
	public void SetNoOfAttackBoosterAvailiable(int count) {
		m_NoOfAttackBooster = count;
	}
	public void IncrementNoOfAttackBoosterAvailiableByValue(int count) {
		m_NoOfAttackBooster += count;
	}
	public void DecrementNoOfAttackBoosterAvailiable() {
		m_NoOfAttackBooster--;
	}
	public void IncrementNoOfAttackBoosterUsed() {
		m_NoOfAttackBoosterUsed++;
	}
	public Armor GetPlayerArmor() {
		return m_PlayerArmor;
	}
	public void SetPlayerArmor(Armor armor) {
		m_PlayerArmor = armor;
		// the store's row of the armour worn offers its repair once it is worn down
		foreach(ItemsData item in Items.Instance.m_ItemsData) {
			if(item.GetItemType() == eItemsTypes.ARMOR) {
				// With light armour at 30 of 50 health, the light-armour row becomes REPAIR and
				// every other armour row becomes BUY. At 50 of 50, all armour rows are BUY.
				bool worn = item.GetArmour().m_ArmorIndex == armor.m_ArmorIndex && armor.m_TotalHealth < armor.m_MaxHealth;
				item.SetItemStatus(worn ? eItemsStatus.REPAIR : eItemsStatus.BUY);
			}
		}
	}
	public void IncrementNoOfTimesArmorUsed() {
		m_NoOfTimesArmorUsed++;
	}
	public void SaveItemData() {
		PlayerPrefs.SetInt("PD_MedKits", m_NoOfMedKits);
		PlayerPrefs.SetInt("PD_MedKitsUsed", m_NoOfMedKitsUsed);
		PlayerPrefs.SetInt("PD_Boosters", m_NoOfAttackBooster);
		PlayerPrefs.SetInt("PD_BoostersUsed", m_NoOfAttackBoosterUsed);
		PlayerPrefs.SetInt("PD_ArmorType", (int)m_PlayerArmor.m_ArmorIndex);
		// Keeps the armour's wear across sessions; LoadPlayerArmorData puts it back. m_PlayerArmor
		// must be set, which loading always does.
		PlayerPrefs.SetFloat("PD_ArmorHealth", m_PlayerArmor.m_TotalHealth);
		PlayerPrefs.SetInt("PD_ArmorEquipCount", m_NoOfTimesArmorUsed);
	}
	
	// ---------------- weapons carried ----------------
	public eWeapons GetPrimaryWeapon() {
		return m_PrimaryWeapon;
	}
	public void SetPrimaryWeapon(eWeapons weapon) {
		m_PrimaryWeapon = weapon;
		// Written at once, unlike most fields, which wait for SavePlayerPrefData.
		PlayerPrefs.SetInt("PD_Primary", (int)weapon);
	}
	public eWeapons GetSecondaryWeapon() {
		return m_SecondaryWeapon;
	}
	public void SetSecondaryWeapon(eWeapons weapon) {
		m_SecondaryWeapon = weapon;
		PlayerPrefs.SetInt("PD_Secondary", (int)weapon);
	}
	// the slot drawn first: the first weapon carried
	public int GetActiveWeapon() {
		return 0;
	}
	public void IncrementWeaponUsedCount(int weaponIndex) {
		m_WeaponUsedCount[weaponIndex]++;
	}
	public int GetMostUsedWeaponInMission() {
		int most = -1;
		for(int i = 0; i < m_WeaponUsedCount.Length; i++) {
			// Picks the highest count, keeping the lowest index on a tie, and returns -1 when no
			// weapon has been used. Counts {0, 4, 4} give 1.
			if(m_WeaponUsedCount[i] > 0 && (most == -1 || m_WeaponUsedCount[i] > m_WeaponUsedCount[most])) {
				most = i;
			}
		}
		return most;
	}
	public int GetNoOfWeaponOwned() {
		int owned = 0;
		// Counts the weapon table's entries that are OWNED or EQUIPPED.
		foreach(WeaponData weapon in Weapon.Instance.m_Weapons) {
			if(weapon.GetWeaponStatus() == eStatus.OWNED || weapon.GetWeaponStatus() == eStatus.EQUIPPED) {
				owned++;
			}
		}
		return owned;
	}
	
	// ---------------- level, cover, counters ----------------
	public ePlayerLevelUp GetPlayerLevelUpState() {
		return m_PlayerLevelUpState;
	}
	public void SetPlayerLevelUpState(ePlayerLevelUp state) {
		m_PlayerLevelUpState = state;
	}
	public int GetXPEarned() {
		// Integer division, so 95 coins earned give 9 XP.
		return m_CoinsEarned / COINS_PER_XP;
	}
	public bool IsInCover() {
		return m_IsInCover;
	}
	public void CrouchButton() {
		// Toggles; SetCoverStatus sets it outright.
		m_IsInCover = !m_IsInCover;
	}
	public void SetCoverStatus(bool inCover) {
		m_IsInCover = inCover;
	}
	public void IncrementReloadingCount() {
		m_ReloadingCount++;
	}
	public void IncrementTotalKills() {
		m_TotalKills++;
	}
	
	// ---------------- statistics ----------------
	private int SumOfAllMissions(Func<MissionData, int> value) {
		int total = 0;
		foreach(FantasyData fantasy in m_FantasyData) {
			foreach(MissionData mission in fantasy.m_MissionData) {
				total += value(mission);
			}
		}
		return total;
	}
	private MissionData[] StoryMissions() {
		// The counts of completed missions and objectives look only at FANTASY_1's missions.
		return m_FantasyData[(int)eFantasy.FANTASY_1].m_MissionData;
	}
	public int GetTotalMedkitUsedInMission() {
		return m_NoOfMedKitsUsed;
	}
	public int GetTotalNoOfBoosterUsed() {
		return m_NoOfAttackBoosterUsed;
	}
	public int GetNoOfTimesArmorEquipped() {
		return m_NoOfTimesArmorUsed;
	}
	public int GetTotalPlayerCoin() {
		return m_CoinsEarned;
	}
	public int GetTotalPlayerGold() {
		return m_GoldBarEarned;
	}
	public int GetTotalEnemiesKilledInAllMission() {
		return SumOfAllMissions(mission => mission.GetNoOfEnemyKilled());
	}
	public int GetTotalHeadShotInARowInAllMission() {
		int best = 0;
		foreach(FantasyData fantasy in m_FantasyData) {
			foreach(MissionData mission in fantasy.m_MissionData) {
				// The best streak in any one mission, not a sum.
				best = Mathf.Max(best, mission.GetMaxHeadShotInRow());
			}
		}
		return best;
	}
	public int GetTotalHeadShotInAllMission() {
		return SumOfAllMissions(mission => mission.GetTargetBodyPartShotCount((int)eBodyPart.HEAD));
	}
	public int GetTotalBulletsFiredInAllMission() {
		return SumOfAllMissions(mission => mission.GetTotalBulletsFiredInMission());
	}
	// hits of every shot fired in every mission, in per cent
	public int GetAllMissionAccuracy() {
		int fired = GetTotalBulletsFiredInAllMission();
		// Integer per cent, rounded down, and 0 when nothing has been fired: 37 hits of 120 shots
		// give 30.
		return fired == 0 ? 0 : SumOfAllMissions(mission => mission.GetTotalBulletsHitTargetInMission()) * 100 / fired;
	}
	public int GetNoOfDeathsInAllMissions() {
		return SumOfAllMissions(mission => mission.GetNoOfDeaths());
	}
	public int GetTotalMissionsCompleted() {
		int total = 0;
		foreach(MissionData mission in StoryMissions()) {
			// IsMissionCompleted returns an int flag, and only 1 counts.
			if(mission.IsMissionCompleted() == 1) {
				total++;
			}
		}
		return total;
	}
	public int TotalObjectivesCompleted() {
		int total = 0;
		foreach(MissionData mission in StoryMissions()) {
			for(int i = 0; i < mission.m_MissionObjectives.Length; i++) {
				if(mission.IsObjectiveCompleted(i) == MissionData.COMPLETED) {
					total++;
				}
			}
		}
		return total;
	}
	public int GetTotalGamePlayTime() {
		return SumOfAllMissions(mission => mission.GetTimeSpentInEachLevelInSec());
	}
	
	// ---------------- saving and loading ----------------
	public void SaveTotalTimeSpentInLevel() {
		for(int f = 0; f < m_FantasyData.Length; f++) {
			for(int m = 0; m < m_FantasyData[f].m_MissionData.Length; m++) {
				// Uses the same key that LoadPlayerPrefData reads as TimeSpent, so this alone
				// saves play time.
				PlayerPrefs.SetInt("PD_M" + f + "_" + m + "_TimeSpent", m_FantasyData[f].m_MissionData[m].GetTimeSpentInEachLevelInSec());
			}
		}
	}
	
	public void SavePlayerPrefData() {
		// Flags that a full record has been written.
		PlayerPrefs.SetInt("PD_Saved", 1);
		SaveCoinAndGoldBarData();
		SaveItemData();
		SaveTotalTimeSpentInLevel();
		PlayerPrefs.SetInt("PD_Primary", (int)m_PrimaryWeapon);
		PlayerPrefs.SetInt("PD_Secondary", (int)m_SecondaryWeapon);
		PlayerPrefs.SetInt("PD_Level", (int)m_PlayerLevelUpState);
		PlayerPrefs.SetInt("PD_Tutorial", m_TutorialModeActive ? 1 : 0);
		PlayerPrefs.SetInt("PD_Reloads", m_ReloadingCount);
		PlayerPrefs.SetInt("PD_Kills", m_TotalKills);
		PlayerPrefs.SetString("PD_CheckPoint", m_LastCheckPoint);
		PlayerPrefs.SetInt("PD_ContinueMission", m_ToBeContinueMissionNo);
		PlayerPrefs.SetInt("PD_ContinueFantasy", m_ToBeContinueFantasyNo);
		// Writes only the screens present in the dictionary; after a load, that is every screen up
		// to IGTS_COUNT.
		foreach(KeyValuePair<eIngameTutorialScreens, int> screen in m_IngameTutorialScreenCnt) {
			PlayerPrefs.SetInt("PD_TutorialCnt" + (int)screen.Key, screen.Value);
		}
		for(int i = 0; i < m_WeaponUsedCount.Length; i++) {
			PlayerPrefs.SetInt("PD_WeaponUsed" + i, m_WeaponUsedCount[i]);
		}
		for(int i = 0; i < m_GameCenterAchievement.Length; i++) {
			PlayerPrefs.SetInt("PD_Ach" + i, m_GameCenterAchievement[i]);
		}
		for(int i = 0; i < m_GameCenterLeaderBoard.Length; i++) {
			PlayerPrefs.SetInt("PD_LB" + i, m_GameCenterLeaderBoard[i]);
		}
		for(int f = 0; f < m_FantasyData.Length; f++) {
			for(int m = 0; m < m_FantasyData[f].m_MissionData.Length; m++) {
				MissionData mission = m_FantasyData[f].m_MissionData[m];
				// Keys read PD_M<fantasy>_<mission>_<name>, such as PD_M0_3_Kills.
				// LoadPlayerPrefData must build them the same way.
				string key = "PD_M" + f + "_" + m + "_";
				PlayerPrefs.SetInt(key + "Completed", mission.IsMissionCompleted());
				PlayerPrefs.SetInt(key + "Grade", (int)mission.GetGradeEarned());
				PlayerPrefs.SetInt(key + "AllObj", mission.IsAllObjectivesCompleted());
				for(int i = 0; i < mission.m_MissionObjectives.Length; i++) {
					PlayerPrefs.SetInt(key + "Obj" + i, mission.IsObjectiveCompleted(i));
				}
				PlayerPrefs.SetInt(key + "BestTime", mission.GetBestTimeToCompleteMissionInSecs());
				PlayerPrefs.SetInt(key + "HeadShotRow", mission.GetMaxHeadShotInRow());
				PlayerPrefs.SetInt(key + "Kills", mission.GetNoOfEnemyKilled());
				PlayerPrefs.SetInt(key + "HeadShots", mission.GetTargetBodyPartShotCount((int)eBodyPart.HEAD));
				PlayerPrefs.SetInt(key + "Shots", mission.GetTotalBulletsFiredInMission());
				PlayerPrefs.SetInt(key + "Hits", mission.GetTotalBulletsHitTargetInMission());
				PlayerPrefs.SetInt(key + "Deaths", mission.GetNoOfDeaths());
				PlayerPrefs.SetInt(key + "Played", mission.GetNoOfTimeMissionPlayed());
				PlayerPrefs.SetInt(key + "CompletionCount", mission.GetMissionCompletionCount());
				// This key has no PD_M prefix, as in MissionElapsedTime0_3; loading reads the same
				// name.
				PlayerPrefs.SetFloat("MissionElapsedTime" + f + "_" + m, mission.GetMissionElapsedTime());
			}
		}
	}
	
	// Reads the saved record; with nothing saved, the record of a new player.
	public void LoadPlayerPrefData() {
		// Defaults give a new player's record: tutorial on, START_COINS, START_GOLD_BARS, and the
		// starting medkits and boosters. Counts of things used default to 0.
		m_TutorialModeActive = PlayerPrefs.GetInt("PD_Tutorial", 1) == 1;
		m_CoinsOwned = PlayerPrefs.GetInt("PD_Coins", START_COINS);
		m_CoinsEarned = PlayerPrefs.GetInt("PD_CoinsEarned");
		m_GoldBarOwned = PlayerPrefs.GetInt("PD_Gold", START_GOLD_BARS);
		m_GoldBarEarned = PlayerPrefs.GetInt("PD_GoldEarned");
		m_NoOfMedKits = PlayerPrefs.GetInt("PD_MedKits", START_MEDKITS);
		m_NoOfMedKitsUsed = PlayerPrefs.GetInt("PD_MedKitsUsed");
		m_NoOfAttackBooster = PlayerPrefs.GetInt("PD_Boosters", START_BOOSTERS);
		m_NoOfAttackBoosterUsed = PlayerPrefs.GetInt("PD_BoostersUsed");
		m_NoOfTimesArmorUsed = PlayerPrefs.GetInt("PD_ArmorEquipCount");
		// Needs Items.Instance, which this call builds if it does not exist yet. It also sets the
		// store's armour rows to BUY or REPAIR.
		LoadPlayerArmorData();
		m_PrimaryWeapon = (eWeapons)PlayerPrefs.GetInt("PD_Primary", (int)eWeapons.MP7);
		// A new player carries the MP7 and the BERETTA.
		m_SecondaryWeapon = (eWeapons)PlayerPrefs.GetInt("PD_Secondary", (int)eWeapons.BERETTA);
		m_PlayerLevelUpState = (ePlayerLevelUp)PlayerPrefs.GetInt("PD_Level");
		m_ReloadingCount = PlayerPrefs.GetInt("PD_Reloads");
		m_TotalKills = PlayerPrefs.GetInt("PD_Kills");
		m_LastCheckPoint = PlayerPrefs.GetString("PD_CheckPoint");
		m_ToBeContinueMissionNo = PlayerPrefs.GetInt("PD_ContinueMission");
		m_ToBeContinueFantasyNo = PlayerPrefs.GetInt("PD_ContinueFantasy");
		for(int i = 0; i < (int)eIngameTutorialScreens.IGTS_COUNT; i++) {
			// Every screen up to IGTS_COUNT gets an entry, so after loading the dictionary holds
			// them all.
			m_IngameTutorialScreenCnt[(eIngameTutorialScreens)i] = PlayerPrefs.GetInt("PD_TutorialCnt" + i);
		}
		for(int i = 0; i < m_WeaponUsedCount.Length; i++) {
			m_WeaponUsedCount[i] = PlayerPrefs.GetInt("PD_WeaponUsed" + i);
		}
		for(int i = 0; i < m_GameCenterAchievement.Length; i++) {
			m_GameCenterAchievement[i] = PlayerPrefs.GetInt("PD_Ach" + i);
		}
		// best times are replaced by lower ones, so they start at the highest
		for(int i = 0; i < m_GameCenterLeaderBoard.Length; i++) {
			// Relies on every best-time board coming at or before MISSION11_BEST_TIME in
			// eLeaderBoard. With int.MaxValue, any real time is lower, while score boards start at
			// 0.
			bool bestTime = i <= (int)eLeaderBoard.MISSION11_BEST_TIME;
			m_GameCenterLeaderBoard[i] = PlayerPrefs.GetInt("PD_LB" + i, bestTime ? int.MaxValue : 0);
		}
		for(int f = 0; f < m_FantasyData.Length; f++) {
			for(int m = 0; m < m_FantasyData[f].m_MissionData.Length; m++) {
				MissionData mission = m_FantasyData[f].m_MissionData[m];
				string key = "PD_M" + f + "_" + m + "_";
				mission.SetMissionCompleted(PlayerPrefs.GetInt(key + "Completed"));
				// An unsaved grade loads as eGrades.NONE rather than as grade 0.
				mission.SetGradeEarned((eGrades)PlayerPrefs.GetInt(key + "Grade", (int)eGrades.NONE));
				mission.SetAllObjectivesCompleted(PlayerPrefs.GetInt(key + "AllObj"));
				for(int i = 0; i < mission.m_MissionObjectives.Length; i++) {
					mission.setObjectiveCompleted(i, PlayerPrefs.GetInt(key + "Obj" + i));
				}
				// A best time never saved loads as 0.
				mission.SetBestTimeToCompleteMissionInSecs(PlayerPrefs.GetInt(key + "BestTime"));
				mission.SetMaxHeadShotInRow(PlayerPrefs.GetInt(key + "HeadShotRow"));
				mission.SetNoOfEnemyKilled(PlayerPrefs.GetInt(key + "Kills"));
				mission.SetTargetBodyPartShotCount((int)eBodyPart.HEAD, PlayerPrefs.GetInt(key + "HeadShots"));
				mission.SetTotalBulletsFiredInMission(PlayerPrefs.GetInt(key + "Shots"));
				mission.SetTotalBulletsHitTargetInMission(PlayerPrefs.GetInt(key + "Hits"));
				mission.SetNoOfDeaths(PlayerPrefs.GetInt(key + "Deaths"));
				mission.SetNoOfTimeMissionPlayed(PlayerPrefs.GetInt(key + "Played"));
				mission.SetMissionCompletionCount(PlayerPrefs.GetInt(key + "CompletionCount"));
				// Reads the key SaveTotalTimeSpentInLevel writes.
				mission.SetTimeSpentInEachLevelInSec(PlayerPrefs.GetInt(key + "TimeSpent"));
				mission.SetMissionElapsedTime(PlayerPrefs.GetFloat("MissionElapsedTime" + f + "_" + m));
			}
		}
	}
}
