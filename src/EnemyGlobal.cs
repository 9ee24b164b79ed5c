using UnityEngine;
 
public enum GameMode
{
	NORMAL_MODE = 0,
	ARCADE_MODE,
	STORY_MODE = NORMAL_MODE
};

public enum GUIAnchor
{
	LowerLeft = 0,
    LowerRight = 1,
    TopLeft = 2,
    TopRight = 3,
};

public static class IngameScreenNames
{
	public const string PauseMenuPopUpName = "PauseMenu";
	public const string HudscreenName = "Hud";
	public const string GameStatsScreen = "GameStatsScreen";
	public const string Settingsscreen = "Settingsscreen";
	public const string NotificationPopUp = "NotificationPopUp";
	public const string HelpScreen = "HelpScreen";
	public const string MissionChallengeScreen = "MissionChallengeScreen";
	public const string MissionOverScreen = "MissionOver";
	public const string ArcadeModeGameStatsScreen = "ArcadeModeGameStatsScreen";
	public const string TutorialPopup = "TutorialPopup";
}
