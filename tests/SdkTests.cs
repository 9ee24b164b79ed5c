/*
 * Checks that GameCenter marks achievements in PlayerData and posts them and leaderboard scores
 * through MNDirect, with analytics events logged along the way. With gPlayPhone off, achievements
 * are still marked locally but nothing is posted. A demo component's buttons are pressed to check
 * that they log no errors.
 */
using System.Linq;
using PlayPhone.MultiNet;
using UnityEngine;
using Xunit;

public class SdkTests : EngineTest
{
	[Fact]
	public void GameCenterMarksAchievementsAndPostsThemAndScoresThroughPlayPhone()
	{
		GameCenter gameCenter = PlayerData.Instance.m_GameCenter;
		gameCenter.UnlockAchievement(eAchievement.MISSION2_COMPLETED);
		Assert.Equal(1, PlayerData.Instance.m_GameCenterAchievement[(int)eAchievement.MISSION2_COMPLETED]);
		Assert.True(MNDirect.GetAchievementsProvider().IsPlayerAchievementUnlocked(1002));
		Assert.Contains("achievement MISSION2_COMPLETED", ClariticsManager.Instance.events);
		Assert.Equal("Achievement", FlurryAndroid.events.Last().Key);

		// Offsetting the leaderboard by 2 selects the third level's boards. The best time of 75
		// seconds is posted as 75000 to 2003 and the kill count as 17 to 2011.
		gameCenter.SubmitMissionBestTimeScores((eLeaderBoard)(eLeaderBoard.LEVEL1_BEST_TIME + 2), 75);
		gameCenter.SubmitMissionTotalKills((eLeaderBoard)(eLeaderBoard.LEVEL1_KILLS + 2), 17);
		Assert.Contains(75000L, MNDirect.GetPostedScores(2003));
		Assert.Contains(17L, MNDirect.GetPostedScores(2011));
		Assert.Contains("Leaderboard score submitted successfully!......", Debug.Lines);
	}

	[Fact]
	public void WithPlayPhoneOffNothingIsPosted()
	{
		Globals.gPlayPhone = false;
		try
		{
			PlayerData.Instance.m_GameCenter.UnlockAchievement(eAchievement.DEAD_EYE);
			PlayerData.Instance.m_GameCenter.SubmitMissionTotalKills(eLeaderBoard.MISSION9_TOTAL_KILLS, 5);
		}
		finally
		{
			// Restored in finally so that a throwing call cannot leave the global off for later
			// tests.
			Globals.gPlayPhone = true;
		}
		// The flag is set in PlayerData even though provider id 1020 stays locked and board 2020
		// receives nothing.
		Assert.Equal(1, PlayerData.Instance.m_GameCenterAchievement[(int)eAchievement.DEAD_EYE]);
		Assert.False(MNDirect.GetAchievementsProvider().IsPlayerAchievementUnlocked(1020));
		Assert.Empty(MNDirect.GetPostedScores(2020));
	}

	[Fact]
	public void ApsalarDemoButtonsSendNothingOffIPhone()
	{
		new GameObject("Apsalar").AddComponent<ApSalarDemo>();
		EngineLoop.Step();
		GUI.Press("Send Event");
		GUI.Press("Send Event With Args");
		EngineLoop.Step();
		Assert.Empty(EngineLoop.Errors);
	}
}
