/*
 * Exercises the game's data singletons without a scene: progress written through PlayerData and
 * Weapon survives Restart, which reloads the prefs file and rebuilds the singletons; the weapon
 * and pack catalogue matches its enums and unlock rules and is read the same under a comma-decimal
 * culture; and mission statistics have defined values before anything has been played. Each
 * expected value after the restart is a start value changed by what the test did before it.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class DataModelTests : EngineTest
{
	[Fact]
	public void SavedProgressSurvivesARestart()
	{
		PlayerData player = PlayerData.Instance;
		Weapon weapons = Weapon.Instance;
		// Traced against the asserts below: 2000 coins owned after -500, 15 gold bars after +5, 4
		// medkits after +3, 3 boosters after +2, and 70 XP for 700 coins earned.
		player.IncrementCoinsOwnedByValue(-500);
		player.IncrementCoinsEarnedByValue(700);
		player.IncrementGoldBarOwnedByValue(5);
		weapons.m_Weapons[(int)eWeapons.DESERT_EAGLE].SetWeaponStatus(eStatus.EQUIPPED);
		weapons.m_Weapons[(int)eWeapons.BERETTA].SetWeaponStatus(eStatus.OWNED);
		weapons.m_Weapons[(int)eWeapons.DESERT_EAGLE].SetTotalBulletsAvailable(21);
		player.SetSecondaryWeapon(eWeapons.DESERT_EAGLE);
		player.IncrementNoOfMedKitsAvailiableByValue(3);
		player.IncrementNoOfAttackBoosterAvailiableByValue(2);
		player.SetPlayerArmor(Items.Instance.m_ArmorData[(int)eArmorType.ARMOR_MEDIUM]);
		player.IncrementWeaponUsedCount((int)eWeapons.MP7);
		MissionData mission = player.m_FantasyData[0].m_MissionData[0];
		mission.SetMissionCompleted(1);
		mission.SetGradeEarned(eGrades.GRADE_A);
		mission.setObjectiveCompleted(2, MissionData.COMPLETED);
		mission.SetNoOfEnemyKilled(14);
		mission.IncrementTimeSpentInLvlByValue(95);
		player.m_TutorialModeActive = false;
		player.m_GameCenter.UnlockAchievement(eAchievement.MISSION1_COMPLETED);
		player.m_GameCenterLeaderBoard[(int)eLeaderBoard.MISSION1_BEST_TIME] = 95;
		// Player and weapon data are saved by separate calls, and both must run before Restart or
		// those values are lost.
		player.SavePlayerPrefData();
		weapons.SaveWeaponPrefData();

		Restart();
		player = PlayerData.Instance;
		weapons = Weapon.Instance;
		Assert.Equal(2000, player.GetCoinsOwned());
		Assert.Equal(700, player.GetTotalPlayerCoin());
		Assert.Equal(70, player.GetXPEarned());
		Assert.Equal(15, player.GetGoldBarOwned());
		Assert.Equal(eStatus.EQUIPPED, weapons.m_Weapons[(int)eWeapons.DESERT_EAGLE].GetWeaponStatus());
		Assert.Equal(eStatus.OWNED, weapons.m_Weapons[(int)eWeapons.BERETTA].GetWeaponStatus());
		Assert.Equal(21, weapons.m_Weapons[(int)eWeapons.DESERT_EAGLE].GetTotalBulletsAvailable());
		Assert.Equal(eWeapons.DESERT_EAGLE, player.GetSecondaryWeapon());
		Assert.Equal(4, player.GetNoOfMedKitsAvailiable());
		Assert.Equal(3, player.GetNoOfAttackBoosterAvailiable());
		Assert.Equal(eArmorType.ARMOR_MEDIUM, player.GetPlayerArmor().m_ArmorIndex);
		Assert.Equal((int)eWeapons.MP7, player.GetMostUsedWeaponInMission());
		mission = player.m_FantasyData[0].m_MissionData[0];
		// Only mission 0 was touched, so the totals over all missions equal its values: one
		// mission, one objective, 14 kills, 95 s of play.
		Assert.Equal(1, player.GetTotalMissionsCompleted());
		Assert.Equal(eGrades.GRADE_A, mission.GetGradeEarned());
		Assert.Equal(1, player.TotalObjectivesCompleted());
		Assert.Equal(14, player.GetTotalEnemiesKilledInAllMission());
		Assert.Equal(95, player.GetTotalGamePlayTime());
		Assert.False(player.m_TutorialModeActive);
		// An achievement unlocked through m_GameCenter must read back as 1 in
		// m_GameCenterAchievement.
		Assert.Equal(1, player.m_GameCenterAchievement[(int)eAchievement.MISSION1_COMPLETED]);
		Assert.Equal(95, player.m_GameCenterLeaderBoard[(int)eLeaderBoard.MISSION1_BEST_TIME]);
	}

	[Fact]
	public void TheCatalogueFollowsTheEnumsAndItsRules()
	{
		Weapon weapons = Weapon.Instance;
		// Every weapon slot below MAX_WEAPONS holds the weapon of that index, has a price above -1
		// in coins or gold bars, and starts with full ammunition.
		for(int i = 0; i < (int)eWeapons.MAX_WEAPONS; i++)
		{
			WeaponData weapon = weapons.m_Weapons[i];
			Assert.Equal((eWeapons)i, weapon.GetWeaponIndex());
			Assert.True(weapon.GetWeaponCostInCoins() > -1 || weapon.GetWeaponCostInGoldBar() > -1);
			Assert.Equal(weapon.GetMaxBulletsAvailiable(), weapon.GetTotalBulletsAvailable());
		}
		// something affordable at the start, something too dear, something locked by level
		PlayerData player = PlayerData.Instance;
		// Desert Eagle is both affordable and unlocked at the start, Falcon costs more gold bars
		// than the player has, and Kriss needs a later level.
		WeaponData eagle = weapons.m_Weapons[(int)eWeapons.DESERT_EAGLE];
		Assert.True(eagle.GetWeaponCostInCoins() <= player.GetCoinsOwned() && eagle.GetMissionUnlockNo() <= Globals.gLevelsUnlocked);
		Assert.True(weapons.m_Weapons[(int)eWeapons.FALCON].GetWeaponCostInGoldBar() > player.GetGoldBarOwned());
		Assert.True(weapons.m_Weapons[(int)eWeapons.KRISS].GetMissionUnlockNo() > Globals.gLevelsUnlocked);
		// Pack 3 reports unlock level 4 while one level is open, and -1 once gLevelsUnlocked
		// reaches 4; pack 1 reports -1 from the start.
		Assert.Equal(-1, Packs.Instance.m_PacksData[(int)ePacksIndex.PACK1].GetMissionUnlockNo());
		Assert.Equal(4, Packs.Instance.m_PacksData[(int)ePacksIndex.PACK3].GetMissionUnlockNo());
		Globals.gLevelsUnlocked = 4;
		Assert.Equal(-1, Packs.Instance.m_PacksData[(int)ePacksIndex.PACK3].GetMissionUnlockNo());

		// on a device whose numbers take a decimal comma the catalogue reads the same
		CultureInfo culture = CultureInfo.CurrentCulture;
		// A copy of the invariant culture with comma decimals and dot grouping, so "0.09" read
		// with the current culture would not give 0.09.
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		try
		{
			// Restart rebuilds the catalogue under the comma culture, and MP7's first fire rate
			// must still be 0.09.
			Restart();
			Assert.Equal(0.09f, Weapon.Instance.m_Weapons[(int)eWeapons.MP7].GetFireRateFirstMode());
		}
		finally
		{
			// The culture is restored even if the assert fails, so later tests read numbers
			// normally.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void StatisticsWithNothingPlayedAreZeroAndTheMostUsedWeaponIsNone()
	{
		PlayerData player = PlayerData.Instance;
		// With no weapon used the most used weapon is -1, and accuracy with no shots fired is 0.
		Assert.Equal(-1, player.GetMostUsedWeaponInMission());
		Assert.Equal(0, player.GetAllMissionAccuracy());
		MissionData mission = player.m_FantasyData[0].m_MissionData[3];
		mission.SetTotalBulletsFiredInMission(8);
		mission.SetTotalBulletsHitTargetInMission(6);
		// 6 hits out of 8 shots in mission slot 3 give 75.
		Assert.Equal(75, player.GetAllMissionAccuracy());
	}
}
