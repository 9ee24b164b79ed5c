using PlayPhone.MultiNet;
using UnityEngine;
using Xunit;

// A mission from its HUD to its end: pause menu, mission over, grades and rewards, time attack.
public class MissionTests : LevelTest
{
	static bool Shown(string name)
	{
		GameObject screen = GameObject.Find(name);
		return screen != null && screen.active;
	}

	static MissionData Mission()
	{
		PlayerData player = PlayerData.Instance;
		return player.m_FantasyData[player.GetFantasyNo()].m_MissionData[player.GetMissionNo()];
	}

	// holds the fire button until the mission has that many kills
	static void FireUntilKills(int kills, float seconds)
	{
		UIButton fire = Find<UIButton>("FireButton");
		fire.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
		RunUntil(() => Mission().GetNoOfEnemyKilled() >= kills, seconds);
		fire.SetControlState(UIButton.CONTROL_STATE.NORMAL);
	}

	[Fact]
	public void ClearingTheRouteGradesTheMissionPaysItsBonusesUnlocksTheNextAndSaves()
	{
		int coins = PlayerData.Instance.GetCoinsOwned();
		StartMission("Mission1");
		FireUntilKills(1, 10f);
		RunUntil(() => Shown("MissionChallengeScreen"), 10f);
		Assert.Equal(1, Mission().IsMissionCompleted());
		Assert.Equal(50, Mission().m_KillBonus);
		int objectives = 0;
		for(int i = 0; i < 6; i++)
		{
			objectives += Mission().IsObjectiveCompleted(i) == 1 ? Mission().m_MissionObjectives[i].CoinBonus : 0;
		}
		Assert.Equal(coins + Mission().m_TotalBonus + objectives, PlayerData.Instance.GetCoinsOwned());
		Assert.Equal(new[] { 50, 100, 200, 300, 500 }[(int)Mission().GetMissionGrade()], Mission().m_GradeBonus);
		Assert.Equal(ePlayerLevelUp.LEVEL_UP_2, PlayerData.Instance.GetPlayerLevelUpState());
		Assert.Equal(1, PlayerData.Instance.m_GameCenterAchievement[(int)eAchievement.MISSION1_COMPLETED]);
		Assert.True(MNDirect.GetAchievementsProvider().IsPlayerAchievementUnlocked(1001));
		Assert.Contains(1L, MNDirect.GetPostedScores(2009));

		Tap("Next_bt");
		Assert.True(Shown("GameStatsScreen"));
		Assert.Equal(2, Globals.gLevelsUnlocked);
		Assert.Equal(2, PlayerPrefs.GetInt("TR_LVL_UNLOCK"));
		for(int i = 0; i < 5; i++)
		{
			UIButton medal = GameObject.Find("GoldMedals" + (i + 1)).GetComponent<UIButton>();
			Assert.Equal(i <= (int)Mission().GetMissionGrade() ? UIButton.CONTROL_STATE.ACTIVE : UIButton.CONTROL_STATE.DISABLED, medal.controlState);
		}
		Tap("nextlevel_bt");
		EngineLoop.Step(5);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Empty(EngineLoop.Errors);

		int owned = PlayerData.Instance.GetCoinsOwned();
		Restart();
		Assert.Equal(1, Mission().IsMissionCompleted());
		Assert.Equal(ePlayerLevelUp.LEVEL_UP_2, PlayerData.Instance.GetPlayerLevelUpState());
		Assert.Equal(owned, PlayerData.Instance.GetCoinsOwned());
	}
}
