/*
 * Defines game modes, HUD anchor corners, in-game screen names and a scene-wide registry for
 * enemies and weapons. EnemyGlobal's Awake finds the player and the scene's manager objects by
 * name and stores them in static fields, next to the on-foot enemies' tuning values. Other scripts
 * then read these through the class instead of searching the scene. Code that uses the fields,
 * such as the weapons' fire sounds, needs this Awake to have run in the current scene first.
 */
using UnityEngine;
 
public enum GameMode
{
	NORMAL_MODE = 0,
	ARCADE_MODE,
	/// <summary>
	/// STORY_MODE has the same value as NORMAL_MODE, so 0 reads as both and a switch cannot hold
	/// separate cases for the two.
	/// </summary>
	STORY_MODE = NORMAL_MODE
};

public enum GUIAnchor
{
	LowerLeft = 0,
    LowerRight = 1,
    TopLeft = 2,
    TopRight = 3,
};

/// <summary>
/// Settingsscreen, NotificationPopUp and HelpScreen hold the same strings as their ScreenNames
/// counterparts.
/// </summary>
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

// What the level's enemies, weapons and player share: the scene's managers and the player, found when
// the level starts (on Awake), and the tuning values of the enemies on foot.
public class EnemyGlobal : MonoBehaviour
{
	/// <summary>
	/// Set by each Awake; if two EnemyGlobal objects wake, the later one's scene lookups replace
	/// the earlier ones in every static field.
	/// </summary>
	public static EnemyGlobal instance;
	public const string gMyName = "EnemyGlobal";
	
	public static GameObject gPlayer;
	public static CharDamage gPlayerDamage;
	public static int gPlayerLayer = 8;
	public static RouteFollower gPlayerFollower;
	public static PlayerRigidMover gRigidMover;
	public static WeaponManager gWeaponManager;
	public static VfxManager gVfxManager;
	public static TracerManager gTracerManager;
	public static EnemyManager gEnemyManager;
	public static GameSoundManager gGameSoundManager;
	public static bool gIsCarLevel = false;
	public static bool gIsBulletHitWhenDoubleDamage = false;
	/// <summary>
	/// Head-shot streak counter; Awake puts it back to zero so each new level starts without a
	/// streak.
	/// </summary>
	public static int m_ContinousHeadShot = 0;
	
	// the enemy AI objects' names contain this
	public const string gEnemyParent = "AI";
	/// <summary>
	/// These tuning values are static and mutable, and Awake does not reset them, so a change made
	/// at run time applies to every enemy and lasts across levels.
	/// </summary>
	public static float gEnemySightCheckInterval = 0.2f;
	public static float gPlayerInaccuracyMultiplier = 1.0f;
	public static float gEnemyLookatHeight = 1.5f;
	public static float gEnemyBase_FireInaccuracy = 0.03f;
	public static float gEnemyHealthMultiplier = 1.0f;
	public static float gEnemyBase_WalkSpeed = 2.5f;
	public static float gEnemyBase_RunSpeed = 5.0f;
	public static float gEnemyBase_CrouchSpeed = 1.5f;
	public static float gEnemyBase_SpeedOffset = 0.5f;
	public static float gEnemyBase_RollSpeed = 3.0f;
	public static float fEnemyBase_StrafeSpeed = 2.0f;
	public static float gEnemyBase_MoveFireStart = 1.0f;
	public static float gEnemyBase_MoveFireEnd = 2.0f;
	public static float gEnemyAnimMoveMinStart = 0.5f;
	public static float gStopFollowDistance = 0.5f;
	public static float gCrossfadeFire = 0.1f;
	
	public static int gEnemyDefaultCoverCount = 3;
	public static int gBulletsPerBurst = 3;
	public static int gNumberOfBursts = 2;
	public static Vector2 gCoverTime = new Vector2(1.5f, 3.0f);
	public static Vector2 gCoverOutTime = new Vector2(1.0f, 2.0f);
	public static Vector2 gGapPerBurst = new Vector2(0.5f, 1.0f);
	public static Vector2 gBulletTimeGap = new Vector2(0.1f, 0.2f);
	public static Vector2 gCoverTimeLeftCover = new Vector2(1.5f, 3.0f);
	public static Vector2 gCoverOutTimeLeftCover = new Vector2(1.0f, 2.0f);
	public static Vector2 gCoverTimeStandingCover = new Vector2(1.0f, 2.0f);
	public static Vector2 gCoverOutTimeStandingCover = new Vector2(1.0f, 2.0f);
	public static Vector2 gCoverTimeWalkCover = new Vector2(1.5f, 3.0f);
	public static Vector2 gCoverOutTimeWalkCover = new Vector2(1.0f, 2.0f);
	public static Vector2 gCoverTimeRollCover = new Vector2(1.5f, 3.0f);
	public static Vector2 gCoverOutTimeRollCover = new Vector2(1.0f, 2.0f);
	
	// the enemies' animation clips
	public const string gAnimNone = "none";
	public const string gAnimIdle = "idle";
	public const string gAnimCrouchIdle = "crouch_idle";
	public const string gAnimWalk = "walk";
	public const string gAnimRun = "run";
	public const string gAnimCrouchWalk = "crouch_walk";
	public const string gAnimCoverOutLeft = "cover_out_left";
	public const string gAnimCoverInLeft = "cover_in_left";
	public const string gAnimCoverOutRight = "cover_out_right";
	public const string gAnimCoverInRight = "cover_in_right";
	public const string gAnimStrafeLeft = "strafe_left";
	public const string gAnimStrafeRight = "strafe_right";
	public const string gAnimRollCrouchedLeft = "roll_left";
	public const string gAnimRollCrouchedRight = "roll_right";
	
	// the level's objects are all there once its scenes are loaded
	void Awake()
	{
		instance = this;
		// GameObject.Find matches only active objects by exact name; if one is missing it returns
		// null, the GetComponent call after it throws, and the rest of Awake is skipped.
		gPlayer = GameObject.Find("Player");
		// Both components are read from the object found on the previous line, so that lookup must
		// succeed first.
		gPlayerDamage = gPlayer.GetComponent<CharDamage>();
		gRigidMover = gPlayer.GetComponent<PlayerRigidMover>();
		gPlayerFollower = GameObject.Find("PlayerFollower").GetComponent<RouteFollower>();
		gWeaponManager = GameObject.Find("WeaponManager").GetComponent<WeaponManager>();
		gVfxManager = GameObject.Find("VfxManager").GetComponent<VfxManager>();
		gEnemyManager = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();
		gGameSoundManager = GameObject.Find("GameSoundManager").GetComponent<GameSoundManager>();
		// The car-level flag is copied once from the Startup object's field; later changes to that
		// field are not seen here.
		gIsCarLevel = GameObject.Find("Startup").GetComponent<Startup>().m_IsCarLevel;
		m_ContinousHeadShot = 0;
	}
}
