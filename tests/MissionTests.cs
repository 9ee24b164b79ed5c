/*
 * Plays a mission through its HUD to its end screens and checks grades, rewards, saving, the pause
 * menu and the time attack clock. The Mission helper reads the current mission's data from
 * PlayerData's fantasy and mission indexes, and FireUntilKills holds the fire button until that
 * data counts enough kills. Results are checked in PlayerData, PlayerPrefs, Globals and the scores
 * the MNDirect provider posted. Restart is used to check that results were saved.
 */
using PlayPhone.MultiNet;
using UnityEngine;
using Xunit;

// A mission from its HUD to its end: pause menu, mission over, grades and rewards, time attack.
public class MissionTests : LevelTest
{
	/// <summary>
	/// Returns false both when nothing with the name is found and when the object is inactive.
	/// </summary>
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
		// Adds the coin bonus of each of the six objectives marked completed. The coins gained
		// must equal the total bonus plus these objective bonuses.
		int objectives = 0;
		for(int i = 0; i < 6; i++)
		{
			objectives += Mission().IsObjectiveCompleted(i) == 1 ? Mission().m_MissionObjectives[i].CoinBonus : 0;
		}
		Assert.Equal(coins + Mission().m_TotalBonus + objectives, PlayerData.Instance.GetCoinsOwned());
		// The grade bonus is picked by the grade's index: 50, 100, 200, 300 or 500 coins.
		Assert.Equal(new[] { 50, 100, 200, 300, 500 }[(int)Mission().GetMissionGrade()], Mission().m_GradeBonus);
		Assert.Equal(ePlayerLevelUp.LEVEL_UP_2, PlayerData.Instance.GetPlayerLevelUpState());
		Assert.Equal(1, PlayerData.Instance.m_GameCenterAchievement[(int)eAchievement.MISSION1_COMPLETED]);
		Assert.True(MNDirect.GetAchievementsProvider().IsPlayerAchievementUnlocked(1001));
		Assert.Contains(1L, MNDirect.GetPostedScores(2009));

		Tap("Next_bt");
		Assert.True(Shown("GameStatsScreen"));
		Assert.Equal(2, Globals.gLevelsUnlocked);
		Assert.Equal(2, PlayerPrefs.GetInt("TR_LVL_UNLOCK"));
		Assert.Equal(Globals.gtxtRresources["unlocked_level_text"], Find<SpriteText>("bottom_bar_text").Text);
		for(int i = 0; i < 5; i++)
		{
			UIButton medal = GameObject.Find("GoldMedals" + (i + 1)).GetComponent<UIButton>();
			// Medals up to and including the grade's index are active and the rest are disabled;
			// grade 2 lights medals 1 to 3.
			Assert.Equal(i <= (int)Mission().GetMissionGrade() ? UIButton.CONTROL_STATE.ACTIVE : UIButton.CONTROL_STATE.DISABLED, medal.controlState);
		}
		Assert.Empty(EngineLoop.Errors);

		// Coins, completion and level-up state have to survive the restart unchanged.
		int owned = PlayerData.Instance.GetCoinsOwned();
		Restart();
		Assert.Equal(1, Mission().IsMissionCompleted());
		Assert.Equal(ePlayerLevelUp.LEVEL_UP_2, PlayerData.Instance.GetPlayerLevelUpState());
		Assert.Equal(owned, PlayerData.Instance.GetCoinsOwned());
	}

	[Fact]
	public void WithoutAGameCenterAMissionStillEndsAndIsSaved()
	{
		PlayerData.Instance.m_FantasyData[0].m_MissionData[5].SetItemCollectedCount(eItemsTypes.COIN_BAG, 100);
		StartMission("Mission1");
		// The game center is removed after the mission starts; the mission must still end without
		// errors and be saved as completed.
		PlayerData.Instance.m_GameCenter = null;
		FireUntilKills(1, 10f);
		RunUntil(() => Shown("MissionChallengeScreen"), 10f);
		EngineLoop.Step(1);
		Assert.Empty(EngineLoop.Errors);
		Restart();
		Assert.Equal(1, Mission().IsMissionCompleted());
	}

	[Fact]
	public void PauseStopsTimeTheSettingsAndHelpOpenAndCloseAndRestartOrQuitLoadTheirScene()
	{
		StartMission("Mission1");
		Tap("pause_bt");
		// The first pause tap comes while the start fader is still running and opens no menu;
		// pause works once the fader is done.
		Assert.False(Shown("PauseMenu"));
		RunUntil(() => !ScreenFader.ms_FaderActive, 5f);
		Tap("pause_bt");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("PauseMenu"));
		Assert.False(Shown("Hud"));
		float elapsed = Timer.m_ElapsedTime;
		Vector3 at = EnemyGlobal.gPlayer.transform.position;
		// With timeScale at 0, fifty frames change neither the mission timer nor the player's
		// position.
		EngineLoop.Step(50);
		Assert.Equal(elapsed, Timer.m_ElapsedTime);
		Assert.Equal(at, EnemyGlobal.gPlayer.transform.position);

		Tap("settings_bt");
		Assert.True(Shown("Settingsscreen"));
		Taps.Do("drag music_bar 0.2");
		EngineLoop.Step(1);
		Assert.Equal(0.2f, Globals.gMusicVol);
		Tap("Back_bt");
		Assert.True(Shown("PauseMenu"));
		Tap("help_bt");
		Assert.True(Shown("HelpScreen"));
		Assert.True(Shown("ControlScrollPanelList"));
		Tap("help_right_bt");
		Assert.True(Shown("RulesScrollPanelList"));
		Tap("Back_bt");
		Assert.True(Shown("PauseMenu"));

		Tap("resume_bt");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("Hud"));
		EngineLoop.RunSeconds(1f);
		Assert.True(Timer.m_ElapsedTime > elapsed);
		// The HUD clock shows elapsed time as "00 : ss", with seconds padded to two digits.
		Assert.Equal("00 : " + ((int)Timer.m_ElapsedTime).ToString("00"), Find<SpriteText>("TimeTextPanel").Text);
		// The Escape key opens the pause menu the same way the pause button does.
		Input.Set("k:Escape", true);
		EngineLoop.Step(1);
		Input.Set("k:Escape", false);
		Assert.True(Shown("PauseMenu"));

		Tap("restart_bt");
		Assert.True(Shown("NotificationPopUp"));
		// Restart asks for confirmation first: no returns to the pause menu, and yes loads
		// Mission1 through the Loading scene.
		Tap("no_bt");
		Assert.True(Shown("PauseMenu"));
		Tap("restart_bt");
		Tap("yes_bt");
		EngineLoop.Step(2);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Mission1", Globals.gNextLeveltoLoad);
		EngineLoop.RunSeconds(3f);
		Assert.Equal("Mission1", Application.loadedLevelName);
		RunUntil(() => Startup.g_loaded && !ScreenFader.ms_FaderActive, 6f);
		Tap("pause_bt");
		Tap("mainmenu_bt");
		Tap("yes_bt");
		EngineLoop.Step(2);
		Assert.Equal("MenuSystem", Globals.gNextLeveltoLoad);
		// Quitting to the main menu sets timeScale back to 1.
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void TheTimeAttackClockRunsDownKillsAddTimeAndAtZeroTheStatsArePosted()
	{
		Globals.eGameMode = GameMode.ARCADE_MODE;
		PlayerData.Instance.SetFantasyNo(1);
		StartMission("TimeAttack1");
		EngineLoop.RunSeconds(2f);
		// The time attack clock starts at 60 seconds, so after about two seconds between 57 and 59
		// remain.
		float left = Globals.arcadeModeTimeRemaining;
		Assert.InRange(left, 57f, 59f);
		Assert.Equal(left.ToString("#00"), Find<SpriteText>("TimeTextPanel").Text);

		FireUntilKills(1, 10f);
		EngineLoop.Step(1);
		Assert.Equal(5f, Globals.TOTAL_BONUS_TIME);
		Assert.Equal("+5 SEC.", Find<SpriteText>("EZGUIVFXTimeBonus").Text);
		// A kill adds 5 seconds: remaining time is about 60 minus elapsed plus 5, with 0.1 seconds
		// of slack.
		Assert.InRange(Globals.arcadeModeTimeRemaining, 60f - Timer.m_ElapsedTime + 4.9f, 60f - Timer.m_ElapsedTime + 5.1f);

		// Pushing elapsed time to 64 against the 65 seconds available runs the clock out within
		// the next few seconds.
		Timer.InitialiseElapseTime(64f);
		RunUntil(() => Shown("ArcadeModeGameStatsScreen"), 5f);
		Assert.Equal(0f, Globals.arcadeModeTimeRemaining);
		Assert.Equal(eGameState.GS_MISSION_OVER, Find<GameState>("Startup").gameState);
		int survived = PlayerData.Instance.m_FantasyData[1].m_MissionData[0].GetBestTimeToCompleteMissionInSecs();
		Assert.InRange(survived, 65, 68);
		// The time survived, 65 to 68 seconds, is posted to leaderboard 2023 in milliseconds,
		// times 1000.
		Assert.Contains(survived * 1000L, MNDirect.GetPostedScores(2023));
		Assert.Empty(EngineLoop.Errors);
	}
}
