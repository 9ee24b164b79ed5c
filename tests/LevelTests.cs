/*
 * Loads Mission1 and checks the player's start and route through the level's own objects. The
 * first test times the start-up: the fader appears, then the player, then the loaded flag. The
 * others let the follower walk to the cover node and on to the end, swap that node's cover type,
 * and turn the view by mouse axis and tilt within the node's look limits. Each test ends by
 * expecting no logged engine errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The level's start and the player's route.
public class LevelTests : LevelTest
{
	/// <summary>
	/// Looked up anew on every read, so it never holds an object from an earlier scene.
	/// </summary>
	static RouteFollower Follower { get { return Find<RouteFollower>("PlayerFollower"); } }

	[Fact]
	public void ALevelStartsBehindTheFaderAndInitialisesTheGameMainSceneItLoads()
	{
		// Loads the scene directly instead of calling StartMission, so the test can check the
		// start-up at 0.5, 1.05 and 1.2 seconds; those checkpoints are where the 1.2 seconds in
		// StartMission come from.
		EngineLoop.SceneLoader = Scenes.Create;
		EngineLoop.LoadScene("Mission1");
		EngineLoop.RunSeconds(0.5f);
		Assert.NotNull(GameObject.Find("ScreenFader_Start(Clone)"));
		Assert.Null(GameObject.Find("Player"));
		EngineLoop.RunSeconds(0.55f);
		Assert.NotNull(GameObject.Find("Player"));
		// At 1.05 seconds the player exists but start-up has not finished; the flag is only true
		// by 1.2 seconds.
		Assert.False(Startup.g_loaded);
		EngineLoop.RunSeconds(0.15f);
		Assert.True(Startup.g_loaded);
		Assert.Same(GameObject.Find("Player"), EnemyGlobal.gPlayer);
		WeaponManager weapons = EnemyGlobal.gWeaponManager;
		// Null slots in weaponsInUse are skipped, so only the two equipped weapons are compared,
		// primary first.
		Assert.Equal(new[] { (int)eWeapons.MP7, (int)eWeapons.BERETTA }, weapons.weaponsInUse.Where(w => w != null).Select(w => w.GetComponent<WeaponIndex>().setWeapon));
		Assert.Equal(1f, EnemyGlobal.gPlayer.transform.position.y);
		Assert.Equal(100, EnemyGlobal.gPlayer.GetComponent<CharDamage>().GetHealth());
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void ThePlayerWalksToTheCoverNodeTakesItsCoverAndMovesOnWhenItIsClear()
	{
		StartMission("Mission1");
		// The follower stops at the cover node near z = 4 and crouches there within five seconds.
		RunUntil(() => Follower.GetCurrentState() == ePlayerStates.PCS_COVER_CROUCH, 5f);
		Assert.Equal(4f, Follower.transform.position.z, 1);
		Assert.True(Follower.m_isCoverPresent);
		EngineLoop.Step(2);
		// After the stand button the player is still in cover, and the crouch-cover check still
		// holds; the crouch button is what clears it.
		Tap("StandButton");
		Assert.True(PlayerData.Instance.IsInCover());
		Assert.True(EnemyGlobal.gRigidMover.IsCrouchCover());
		EngineLoop.Step(2);
		Tap("CrouchButton");
		Assert.False(EnemyGlobal.gRigidMover.IsCrouchCover());

		// Cuts the cover's forced wait to half a second, so the follower leaves within the one
		// second RunUntil allows and walks on to z = 12, where the mission completes.
		GameObject.Find("RouteNode002").transform.Find("RouteCover").GetComponent<RouteCover>().m_forceMoveAfter = 0.5f;
		RunUntil(() => Follower.GetCurrentState() == ePlayerStates.PCS_NONE, 1f);
		RunUntil(() => Globals.bIsMissionCompleted, 5f);
		Assert.Equal(12f, Follower.transform.position.z, 1);
		Assert.NotNull(GameObject.Find("ScreenFadeIn(Clone)"));
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void AtAWallCoverThePlayerStandsBesideItAndStepsBehindItWhenInCover()
	{
		EngineLoop.SceneLoader = Scenes.Create;
		EngineLoop.LoadScene("Mission1");
		// The cover type is changed after LoadScene but before any frame runs, so the node starts
		// out as a left wall cover.
		GameObject.Find("RouteNode002").transform.Find("RouteCover").GetComponent<RouteCover>().m_coverType = eCoverType.COVER_WALL_LEFT;
		EngineLoop.RunSeconds(1.2f);
		RunUntil(() => Follower.GetCurrentState() == ePlayerStates.PCS_COVER_WALL_LEFT, 5f);
		EngineLoop.Step(1);
		// At a wall the player stands beside it at z = 3.9; the crouch button moves the player
		// behind it to z = 5.1.
		Assert.Equal(3.9f, Follower.transform.position.z, 2);
		PlayerData.Instance.CrouchButton();
		EngineLoop.Step(1);
		Assert.Equal(5.1f, Follower.transform.position.z, 2);
		Assert.Empty(EngineLoop.Errors);
	}

	/// <summary>
	/// Maps Unity's 0 to 360 degree yaw onto -180 to 180, so a turn to the left compares as
	/// negative: 350 becomes -10.
	/// </summary>
	static float Yaw(string name)
	{
		float yaw = GameObject.Find(name).transform.localEulerAngles.y;
		return yaw > 180f ? yaw - 360f : yaw;
	}

	[Fact]
	public void DraggingOrTiltingTurnsTheViewWithTheSensitivityWithinTheNodesLimits()
	{
		StartMission("Mission1");
		// With sensitivity 0.5, one frame of Mouse X at 0.1 is expected to turn the weapon camera
		// by 4.5 degrees.
		Globals.gMouseSensitivity = 0.5f;
		float start = Yaw("WeaponCameraRoot");
		Input.SetAxis("Mouse X", 0.1f);
		EngineLoop.Step(1);
		Input.SetAxis("Mouse X", 0f);
		EngineLoop.Step(1);
		Assert.Equal(start + 4.5f, Yaw("WeaponCameraRoot"), 1);
		Taps.Do("swipe 0 -64 1");
		// the drag and the device's tilt, at most a fifth of a degree
		Assert.InRange(GameObject.Find("FallAnim").transform.localEulerAngles.x, 4.5f, 4.7f);

		// Lowers the node's right-hand limit to 20 degrees, so a Mouse X of 5 is clamped to start
		// + 20.
		GameObject.Find("RouteNode002").GetComponentInChildren<RouteLookAt>().m_lookAtMaxX = 20f;
		Input.SetAxis("Mouse X", 5f);
		EngineLoop.Step(1);
		Input.SetAxis("Mouse X", 0f);
		Assert.Equal(start + 20f, Yaw("WeaponCameraRoot"), 1);

		// Turning the other way is clamped to start - 60, the node's left limit as loaded.
		Input.SetAxis("Mouse X", -5f);
		EngineLoop.Step(1);
		Input.SetAxis("Mouse X", 0f);
		Assert.Equal(start - 60f, Yaw("WeaponCameraRoot"), 1);
		// A device tilt held for a second has to move the view away from that limit.
		Taps.Do("tilt 0 -0.5 -0.8");
		EngineLoop.RunSeconds(1f);
		Assert.NotEqual(start - 60f, Yaw("WeaponCameraRoot"), 1);
		Assert.Empty(EngineLoop.Errors);
	}
}
