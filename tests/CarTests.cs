/*
 * Drives the car chase mission through the engine loop and checks it from outside: where the
 * player sits and how aiming, tracers and the camera are set, the order in which the manager
 * releases AI cars and how the last death completes the mission, a car held ahead of the player,
 * enemy fire and hurt animations, and a standalone car enemy's posture cycle. StartChase must run
 * first in each test. Shoot is the only way the tests deal damage here, and every test ends by
 * asserting that the engine loop logged no errors.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// A car chase (Levels/CarChase, Mission3): the player in PlayerCar, the AI cars and the enemies they carry.
public class CarTests : LevelTest
{
	static AICarManager Manager()
	{
		return Find<AICarManager>("AICarManager");
	}

	static void StartChase()
	{
		// The mission number is set before the mission starts; index 2 is also the mission slot
		// whose kill count is read back later.
		PlayerData.Instance.SetMissionNo(2);
		StartMission("Mission3");
	}

	// one shot of the player's gun at that part of the car's enemy, from the player
	static void Shoot(GameObject car, string part)
	{
		// The ray starts at the player and ends at the named bone under the car enemy's "Enemy"
		// child, so the shot has to cross the space between the two cars.
		CarEnemyAI1 enemy = car.GetComponentInChildren<CarEnemyAI1>();
		WeaponManager weapons = EnemyGlobal.gWeaponManager;
		// The gun fired is the one in weaponsInUse at weaponToSelect.
		WeaponBase gun = weapons.weaponsInUse[weapons.weaponToSelect].GetComponent<WeaponBase>();
		Vector3 target = enemy.transform.Find("Enemy/" + part).position;
		Vector3 from = EnemyGlobal.gPlayer.transform.position;
		RaycastHit hit;
		float range = 100f;
		// The direction is not normalised, and the mask 1 << 10 limits the ray to layer 10; range
		// is passed by ref at 100 units.
		gun.CheckBulletHitTarget(from, target - from, out hit, ref range, 1 << 10);
	}

	[Fact]
	public void TheStartPutsThePlayerInTheCarWithCarAimingAndLongerTracers()
	{
		StartChase();
		GameObject player = EnemyGlobal.gPlayer;
		Assert.Same(GameObject.Find("PlayerCar").transform, player.transform.parent);
		// The player is turned half round about Y relative to the car.
		Assert.Equal(Quaternion.Euler(0f, 180f, 0f), player.transform.localRotation);
		Assert.False(Find<MouseLook>("WeaponCameraRoot").enabled);
		Assert.False(Find<MouseLook>("FallAnim").enabled);
		Assert.True(Find<CarMouseLook>("WeaponCameraRoot").enabled);
		// Every tracer in every free list, of every tracer type, must have a speed of 300.
		Assert.All(EnemyGlobal.gTracerManager.m_tracerFree.SelectMany(list => list), tracer => Assert.Equal(300f, tracer.GetComponent<BulletTracer>().m_speed));
		Assert.Equal(18000f, Find<Camera>("Weapon Camera").farClipPlane);
		Assert.False(player.rigidbody.useGravity);

		Quaternion before = GameObject.Find("WeaponCameraRoot").transform.localRotation;
		// A non-zero Mouse X held for one frame must turn the weapon camera root; the axis is set
		// back to 0 so later steps do not keep turning it.
		Input.SetAxis("Mouse X", 0.2f);
		EngineLoop.Step(1);
		Input.SetAxis("Mouse X", 0f);
		Assert.NotEqual(before, GameObject.Find("WeaponCameraRoot").transform.localRotation);
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void TheManagerSendsTheFirstCarsThenTheOneThatWaitsForTheirDeathsAndTheLastDeathEndsTheChase()
	{
		StartChase();
		AICarManager manager = Manager();
		Assert.Empty(manager.GetAliveAiCarList());
		// After 3.1 s exactly two cars are out, IDs 0 and 1; the IDs are sorted before comparing,
		// so the list's order does not matter.
		EngineLoop.RunSeconds(3.1f);
		List<GameObject> alive = manager.GetAliveAiCarList();
		Assert.Equal(new[] { 0, 1 }, alive.Select(car => car.GetComponent<AICar>().m_ID).OrderBy(id => id));
		Assert.Equal("AI_BlackSynth", alive[0].GetComponentInChildren<CarEnemyAI1>().name);
		EngineLoop.RunSeconds(4f);
		// Four seconds later the first car must sit at z 15, compared after rounding to whole
		// units.
		Assert.Equal(15f, alive[0].transform.position.z, 0);

		GameObject first = alive[0], second = alive[1];
		// At most 5 head shots, stopping as soon as health reaches 0.
		for(int i = 0; i < 5 && first.GetComponentInChildren<EnemyDamage>().GetHealth() > 0; i++)
		{
			Shoot(first, "Head");
		}
		Assert.NotNull(first.rigidbody);
		EngineLoop.RunSeconds(4.1f);
		// 4.1 s after the kill the car is inactive, the kill is counted in mission slot 2, and one
		// car remains.
		Assert.False(first.active);
		Assert.Equal(1, PlayerData.Instance.m_FantasyData[0].m_MissionData[2].GetNoOfEnemyKilled());
		Assert.Single(manager.GetAliveAiCarList());

		for(int i = 0; i < 10 && second.GetComponentInChildren<EnemyDamage>().GetHealth() > 0; i++)
		{
			Shoot(second, "Spine");
		}
		EngineLoop.RunSeconds(4.1f);
		Assert.Empty(manager.GetAliveAiCarList());
		// With both first cars dead none is alive, and 2.1 s later a single car with ID 2 is out;
		// it must be one of the two earlier car objects, so the manager reuses a dead car's
		// object.
		EngineLoop.RunSeconds(2.1f);
		GameObject last = manager.GetAliveAiCarList().Single();
		Assert.Equal(2, last.GetComponent<AICar>().m_ID);
		Assert.Contains(last, new[] { first, second });

		for(int i = 0; i < 10 && last.GetComponentInChildren<EnemyDamage>().GetHealth() > 0; i++)
		{
			Shoot(last, "Spine");
		}
		EngineLoop.RunSeconds(4.1f);
		// The last death must mark the mission completed and leave a ScreenFadeIn clone in the
		// scene.
		Assert.True(Globals.bIsMissionCompleted);
		Assert.NotNull(GameObject.Find("ScreenFadeIn(Clone)"));
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void ACarSetToStayInFrontHoldsItsPlaceAheadOfThePlayer()
	{
		StartChase();
		// willBeInFront is set on car 1 before the cars are released at about 3 s.
		Manager().m_AICar[1].willBeInFront = true;
		EngineLoop.RunSeconds(3.1f);
		AICar car = Manager().GetAliveAiCarList().Select(go => go.GetComponent<AICar>()).Single(c => c.m_ID == 1);
		float distance = car.m_Distance;
		for(int i = 0; i < 3; i++)
		{
			EngineLoop.Step(1);
			// Its distance must stay the same over three single frames and be shorter than the
			// player car follower's distance.
			Assert.Equal(distance, car.m_Distance);
		}
		Assert.True(distance < Find<ActualCarFollower>("PlayerCar").m_Distance);
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void CarEnemiesCoolDownThenFireTracersOfTheirWeaponsColourThatHurtThePlayer()
	{
		StartChase();
		EngineLoop.RunSeconds(2.1f);
		// After 2.1 s only one car is out, and its enemy starts in crouch_idle.
		GameObject car = Manager().GetAliveAiCarList().Single();
		CarEnemyAI1 enemy = car.GetComponentInChildren<CarEnemyAI1>();
		Animation model = enemy.transform.Find("Enemy").animation;
		Assert.True(model.IsPlaying("crouch_idle"));
		TracerManager tracers = EnemyGlobal.gTracerManager;
		Color seen = Color.clear;
		// The loop steps one frame at a time for up to 6 simulated seconds and stops at the first
		// frame in which a used enemy tracer has a colour other than clear; if several are in use,
		// the last one in the list decides.
		for(float t = 0f; t < 6f && seen == Color.clear; t += Time.deltaTime)
		{
			EngineLoop.Step(1);
			foreach(GameObject tracer in tracers.m_tracerUsed[(int)eTracerType.TT_ENEMY])
			{
				seen = tracer.renderer.material.color;
			}
		}
		Assert.Equal(EnemyWeaponConfig.gTracerColorViper, seen);
		Assert.True(model.IsPlaying("fire"));
		EngineLoop.RunSeconds(2f);
		// After two more seconds of fire the player's health is below 100.
		Assert.True(EnemyGlobal.gPlayerDamage.GetHealth() < 100);

		Shoot(car, "Spine");
		// One spine hit must start either the standing or the crouching hurt clip.
		Assert.True(model.IsPlaying("hurt") || model.IsPlaying("hurt_crouch"));
		Assert.Empty(EngineLoop.Errors);
	}

	static AnimationClip Clip(string name, float length)
	{
		return new AnimationClip { name = name, length = length };
	}

	// a standalone car enemy of that posture in the chase, its animations watched for that long
	static List<string> WatchPosture(CarEnemyAI.EnemyPosture posture, float seconds)
	{
		// The enemy is built by hand: a body holding CarEnemyAI and an Animation for the hurt
		// clips, and a child "Enemy" whose own Animation holds idle, shoot, crouch_idle and
		// crouch_fire. crouch_down and crouch_up are assigned but added to neither Animation, so
		// they can never be recorded.
		GameObject body = new GameObject("CarEnemy");
		GameObject model = new GameObject("Enemy");
		model.transform.parent = body.transform;
		Animation hurts = body.AddComponent<Animation>(), moves = model.AddComponent<Animation>();
		CarEnemyAI ai = body.AddComponent<CarEnemyAI>();
		ai.enemyType = posture;
		ai.idle = Clip("idle", 1f);
		ai.shoot = Clip("shoot", 0.5f);
		ai.crouchIdle = Clip("crouch_idle", 1f);
		ai.crouchDown = Clip("crouch_down", 0.5f);
		ai.crouchFire = Clip("crouch_fire", 0.5f);
		ai.crouchUp = Clip("crouch_up", 0.5f);
		ai.hurtStanding = new[] { Clip("hurt", 0.4f) };
		ai.hurtCrouch = new[] { Clip("hurt_crouch", 0.4f) };
		foreach(AnimationClip clip in new[] { ai.idle, ai.shoot, ai.crouchIdle, ai.crouchFire })
		{
			moves.AddClip(clip, clip.name);
		}
		hurts.AddClip(ai.hurtStanding[0], "hurt");
		hurts.AddClip(ai.hurtCrouch[0], "hurt_crouch");
		List<string> played = new List<string>();
		for(float t = 0f; t < seconds; t += Time.deltaTime)
		{
			EngineLoop.Step(1);
			foreach(Animation anim in new[] { moves, hurts })
			{
				foreach(string name in new[] { "idle", "shoot", "crouch_idle", "crouch_fire", "hurt", "hurt_crouch" })
				{
					// anim[name] is checked first because each Animation holds only some of the
					// names; a name is recorded only when it differs from the last one recorded,
					// across both Animations.
					if(anim[name] != null && anim.IsPlaying(name) && (played.Count == 0 || played[played.Count - 1] != name))
					{
						played.Add(name);
					}
				}
			}
		}
		return played;
	}

	[Fact]
	public void ACarEnemyCyclesItsPosturesStatesOnTheirTimersAndIsNotHurtUnlessHit()
	{
		StartChase();
		List<string> standing = WatchPosture(CarEnemyAI.EnemyPosture.ALWAYS_STAND, 6f);
		// A standing enemy starts in crouch_idle, then goes idle, shoot, idle, and never plays a
		// hurt or crouch_fire clip.
		Assert.Equal("crouch_idle", standing[0]);
		Assert.Equal(new[] { "idle", "shoot", "idle" }, standing.Skip(1).Take(3));
		Assert.DoesNotContain("hurt", standing);
		Assert.DoesNotContain("crouch_fire", standing);

		List<string> crouching = WatchPosture(CarEnemyAI.EnemyPosture.ALWAYS_CROUCH, 6f);
		// A crouching enemy cycles crouch_idle, crouch_fire, crouch_idle and never plays shoot or
		// hurt_crouch.
		Assert.Equal(new[] { "crouch_idle", "crouch_fire", "crouch_idle" }, crouching.Take(3));
		Assert.DoesNotContain("hurt_crouch", crouching);
		Assert.DoesNotContain("shoot", crouching);
		Assert.Empty(EngineLoop.Errors);
	}
}
