/*
 * Runs the Mission1 level and follows the first enemy found: how it comes from the pool, walks to
 * cover, hides and fires bursts at the player, how shots to each body part hurt it, and how its
 * death is counted and its body is returned to the pool. Watch steps the loop one frame at a time
 * and records the model's clips as they change; Shoot fires the player's current gun straight at a
 * body part. StartWithEnemyCover loads the level with a chosen cover type so that each cover's way
 * out can be compared.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Enemies on foot in a mission: the pool, their covers, their fire, their death.
public class EnemyTests : LevelTest
{
	/// <summary>
	/// When several of these names play in the same frame, the one earlier in this array is
	/// recorded first.
	/// </summary>
	static readonly string[] Animations = { "walk", "run", "idle", "crouch_idle", "fire", "hurt", "death", "cover_out_left", "cover_in_left", "cover_out_right", "cover_in_right", "strafe_left", "strafe_right", "roll_left", "roll_right" };

	static EnemyBase Enemy()
	{
		return (EnemyBase)Object.FindObjectOfType(typeof(EnemyBase));
	}

	// the animations the enemy's model played over that time, in order
	static List<string> Watch(EnemyBase enemy, float seconds)
	{
		List<string> played = new List<string>();
		// t adds up Time.deltaTime, so seconds is simulated time.
		for(float t = 0f; t < seconds; t += Time.deltaTime)
		{
			EngineLoop.Step(1);
			foreach(string name in Animations)
			{
				// Only changes are recorded: walk, walk, crouch_idle gives [walk, crouch_idle],
				// and a name can come back after another one.
				if(enemy.m_enemyModel.animation.IsPlaying(name) && (played.Count == 0 || played[played.Count - 1] != name))
				{
					played.Add(name);
				}
			}
		}
		return played;
	}

	static void StartWithEnemyCover(eCoverType cover)
	{
		// The level is loaded through Scenes.Create, and the cover type is changed after loading
		// but before any time runs.
		EngineLoop.SceneLoader = Scenes.Create;
		EngineLoop.LoadScene("Mission1");
		GameObject.Find("EnemyRouteCover").GetComponent<RouteCover>().m_coverType = cover;
		EngineLoop.RunSeconds(1.2f);
	}

	[Fact]
	public void AnEnemyFromThePoolWalksToItsCoverHidesComesOutAndFiresBurstsThatHurtThePlayer()
	{
		StartMission("Mission1");
		EnemyBase enemy = Enemy();
		// The enemy is a pooled clone placed under an object named "Enemy", and two more clones
		// stay under EnemyManager.
		Assert.Equal("AI_WhiteSynth(Clone)", enemy.name);
		Assert.Equal("Enemy", enemy.transform.parent.name);
		Assert.Equal(2, GameObject.Find("EnemyManager").transform.Cast<Transform>().Count(t => t.name == "AI_WhiteSynth(Clone)"));
		Assert.Equal(100, enemy.GetComponent<EnemyDamage>().GetHealth());
		// The free enemy tracers are counted now; after the fight the count must not be higher.
		int freeTracers = EnemyGlobal.gTracerManager.m_tracerFree[(int)eTracerType.TT_ENEMY].Count;

		List<string> played = Watch(enemy, 12f);
		Assert.Equal("walk", played[0]);
		// Within 12 s the enemy walks to z between 16 and 17, crouches, fires, and crouches again.
		Assert.InRange(enemy.transform.position.z, 16f, 17f);
		int hidden = played.IndexOf("crouch_idle");
		Assert.True(hidden > 0);
		Assert.Contains("fire", played.Skip(hidden));
		Assert.Contains("crouch_idle", played.Skip(played.IndexOf("fire")));
		Assert.True(EnemyGlobal.gPlayerDamage.GetHealth() < 100);
		Assert.True(PlayerData.Instance.m_FantasyData[0].m_MissionData[0].GetDamageTakenByPlayer() > 0);
		Assert.True(EnemyGlobal.gTracerManager.m_tracerFree[(int)eTracerType.TT_ENEMY].Count <= freeTracers);

		// crouched in cover, the player is out of the enemy's line of fire
		PlayerData.Instance.CrouchButton();
		int health = EnemyGlobal.gPlayerDamage.GetHealth();
		Assert.Contains("fire", Watch(enemy, 10f));
		Assert.Equal(health, EnemyGlobal.gPlayerDamage.GetHealth());
		Assert.Empty(EngineLoop.Errors);
	}

	// one shot of the player's gun from in front of that part of the enemy
	static void Shoot(EnemyBase enemy, string part)
	{
		WeaponManager weapons = EnemyGlobal.gWeaponManager;
		WeaponBase gun = weapons.weaponsInUse[weapons.weaponToSelect].GetComponent<WeaponBase>();
		Vector3 target = enemy.transform.Find("Enemy/" + part).position;
		RaycastHit hit;
		float range = 100f;
		// The shot starts 5 units back along z from the part and travels along +z, masked to the
		// enemy's own layer.
		gun.CheckBulletHitTarget(target - new Vector3(0f, 0f, 5f), Vector3.forward, out hit, ref range, 1 << enemy.m_enemyLayer);
	}

	[Fact]
	public void ShotsHurtByBodyPartAHeadShotKillIsCountedAndTheBodyGoesBackToThePool()
	{
		// One attack booster is given before the start, so the booster button has one to use.
		PlayerData.Instance.SetNoOfAttackBoosterAvailiable(1);
		StartMission("Mission1");
		// Waits up to 1 s for the first gun to be ready, so that the shots below are not lost.
		RunUntil(() => EnemyGlobal.gWeaponManager.weaponsInUse[0].GetComponent<WeaponBase>().isWeaponReady, 1f);
		EnemyBase enemy = Enemy();
		EnemyDamage damage = enemy.GetComponent<EnemyDamage>();
		Shoot(enemy, "Legs");
		// Health traced from 100: legs take 12 to 88, spine 25 to 63, head 50 to 13, and the enemy
		// is still alive, so no kill is counted.
		Assert.Equal(88, damage.GetHealth());
		Shoot(enemy, "Spine");
		Assert.Equal(63, damage.GetHealth());
		Shoot(enemy, "Head");
		Assert.Equal(13, damage.GetHealth());
		Assert.True(enemy.IsHurting());
		MissionData mission = PlayerData.Instance.m_FantasyData[0].m_MissionData[0];
		Assert.Equal(0, mission.GetNoOfEnemyKilled());

		// With the booster on, a head shot kills: one kill, one head shot counted, body count 0,
		// no enemies left on the follower, and the head collider turned off.
		Tap("Boosterbutton");
		Shoot(enemy, "Head");
		Assert.Equal(1, mission.GetNoOfEnemyKilled());
		Assert.Equal(1, mission.GetTargetBodyPartShotCount((int)eBodyPart.HEAD));
		Assert.Equal(0, mission.GetTargetBodyPartShotCount((int)eBodyPart.BODY));
		Assert.Equal(0, EnemyGlobal.gPlayerFollower.GetEnemyCount());
		Assert.False(enemy.transform.Find("Enemy/Head").collider.enabled);

		// After m_deathTime the body is inactive, back under EnemyManager, and gone from
		// RouteNode002.
		EngineLoop.RunSeconds(enemy.m_deathTime + 0.1f);
		Assert.False(enemy.gameObject.active);
		Assert.Same(GameObject.Find("EnemyManager").transform, enemy.transform.parent);
		Assert.Null(GameObject.Find("RouteNode002").transform.Find("Enemy"));

		// a spawn point whose enemy never came out of the pool goes without it
		GameObject spawn = new GameObject("EnemySpawn");
		spawn.AddComponent<Enemy>().RemoveLink();
		EngineLoop.Step(1);
		// After one frame the spawn object compares equal to null, which means it was destroyed.
		Assert.True(spawn == null);
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void AnEnemyShotDeadAfterFiringFromItsWallCoverFiresNoMore()
	{
		StartWithEnemyCover(eCoverType.COVER_WALL_LEFT);
		EnemyBase enemy = Enemy();
		List<string> played = Watch(enemy, 5f);
		Assert.Contains("fire", played.Skip(played.IndexOf("cover_out_left")));
		// 1000 damage to the head right after the enemy has fired from its wall cover must leave
		// death as the only clip in the next 1.5 s.
		enemy.GetComponent<EnemyDamage>().OnHurt(1000, Vector3.zero, "Head", eDamageType.DT_BULLET, Vector3.zero);
		Assert.Equal(new[] { "death" }, Watch(enemy, 1.5f));
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void EachCoverTypeComesOutItsOwnWayAndFires()
	{
		// Each cover type is paired with the clip that must play as it comes out, and fire must
		// follow that clip.
		var covers = new Dictionary<eCoverType, string>
		{
			{ eCoverType.COVER_WALL_LEFT, "cover_out_left" },
			{ eCoverType.COVER_WALL_RIGHT, "cover_out_right" },
			{ eCoverType.COVER_WALL_WALK_OUT_LEFT, "strafe_left" },
			{ eCoverType.COVER_WALL_WALK_OUT_RIGHT, "strafe_right" },
			{ eCoverType.COVER_WALL_ROLL_LEFT, "roll_left" },
			{ eCoverType.COVER_WALL_ROLL_RIGHT, "roll_right" },
			{ eCoverType.COVER_STANDING, "idle" },
		};
		foreach(var cover in covers)
		{
			// The loop is reset for each cover, because the test's constructor prepares a fresh
			// scene only once per test.
			EngineLoop.Reset();
			StartWithEnemyCover(cover.Key);
			List<string> played = Watch(Enemy(), 10f);
			Assert.Contains(cover.Value, played);
			Assert.Contains("fire", played.Skip(played.IndexOf(cover.Value)));
			Assert.Empty(EngineLoop.Errors);
		}
	}
}
