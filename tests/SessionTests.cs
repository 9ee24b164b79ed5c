using UnityEngine;
using Xunit;

// The README's session, typed as a person would: the menu, the first mission, an enemy shot down, the
// mission over and back to the menu with the rewards.
public class SessionTests : EngineTest
{
	/// <summary>
	/// The taps follow the screens in order: level screen, equip, the mission, then the end screens
	/// back to the menu.
	/// </summary>
	static readonly string[] Session =
	{
		"play_bt", "Next_bt", "StartMission_bt", "wait 600",
		"hold FireButton 300", "wait 500",
		"Next_bt", "nextlevel_bt", "wait 700",
	};

	[Fact]
	public void AMissionPlayedFromTheMenuBringsItsRewardsBackToTheMenu()
	{
		EngineLoop.SceneLoader = Scenes.Create;
		EngineLoop.LoadScene(Scenes.Menu);
		// The scene gets a hundred frames before the coins are read, so the starting wallet is
		// settled.
		EngineLoop.Step(100);
		int coins = PlayerData.Instance.GetCoinsOwned();
		foreach(string line in Session)
		{
			Taps.Do(line);
			EngineLoop.Step(Taps.FramesBetweenTaps);
		}
		Assert.Equal(Scenes.Menu, Application.loadedLevelName);
		Assert.True(GameObject.Find("LevelSelcetionscreen").active);
		Assert.Equal(1, PlayerData.Instance.m_FantasyData[0].m_MissionData[0].IsMissionCompleted());
		Assert.Equal(1, PlayerData.Instance.m_FantasyData[0].m_MissionData[0].GetNoOfEnemyKilled());
		Assert.Equal(2, Globals.gLevelsUnlocked);
		// Any coins gained came from the mission's rewards.
		int earned = PlayerData.Instance.GetCoinsOwned() - coins;
		Assert.True(earned > 0);
		Assert.Equal("" + PlayerData.Instance.GetCoinsOwned(), GameObject.Find("gold_coin_text").GetComponent<SpriteText>().Text);
		Assert.Empty(EngineLoop.Errors);
	}
}
