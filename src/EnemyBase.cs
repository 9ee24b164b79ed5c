/*
 * Runs one pooled enemy on foot for each life it is spawned for. Spawn resets its damage and
 * follower and rebuilds its cover states. Each frame, Update switches states on request and runs
 * the current cover state; outside cover it walks behind the follower and fires at the player.
 * Hits come in through OnHurt and OnDeath; a kill or a scripted health limit sends it through
 * LeaveFight, which frees the body later. Kills and head shots go into the current mission's data
 * and the game's globals.
 */
using System.Collections.Generic;
using UnityEngine;

// An enemy on foot: it walks behind its route follower, takes the covers the follower reaches (the
// EnemyCover* states), fires bursts at the player, reacts to hurt and dies. It sits on the pooled AI
// object, next to EnemyDamage, with the animated model as its child "Enemy".
public class EnemyBase : MonoBehaviour
{
	public GameObject m_follower;
	public GameObject m_enemyModel;
	public eEnemyType m_enemyType;
	public int m_damage = 5;
	public float m_hurtTime = 0.4f;
	public float m_deathTime = 1.5f;
	// seconds a kill adds to the time-attack clock
	public int m_arcadeTimeBonus = 5;
	public string m_fireAnimation = "fire";
	public string m_hurtAnimation = "hurt";
	public string m_deathAnimation = "death";
	// the enemies' colliders are on this layer; their own shots pass them
	public int m_enemyLayer = 10;
	
	private Dictionary<eEnemyStates, EnemyState> m_states;
	/// <summary>
	/// ES_COUNT stands for no state here: as current it means nothing to exit, as next it means no
	/// switch is pending.
	/// </summary>
	private eEnemyStates m_currentState = eEnemyStates.ES_COUNT;
	private eEnemyStates m_nextState = eEnemyStates.ES_COUNT;
	private RouteFollowerBase m_followerComp;
	private EnemyDamage m_damageComp;
	/// <summary>
	/// -1 means no limit; 0 or more is the health at which the enemy leaves the fight without being
	/// killed.
	/// </summary>
	private int m_removeBelowHealth = -1;
	private float m_hurtTimer = 0.0f;
	private bool m_animMotionDisabled = false;
	private bool m_dead = false;
	/// <summary>
	/// Paces the shots fired while moving; it is set again from the follower's fire interval at
	/// each state change.
	/// </summary>
	private TimeRange m_moveFire = new TimeRange();
	
	public void Spawn()
	{
		// The model is looked up by its child's name once and kept for later spawns of the same
		// pooled object.
		if(m_enemyModel == null)
		{
			m_enemyModel = transform.FindChild("Enemy").gameObject;
		}
		m_damageComp = GetComponent<EnemyDamage>();
		// Damage is reset before anything else, so the new life starts with fresh health.
		m_damageComp.Reset();
		m_followerComp = m_follower.GetComponent<RouteFollowerBase>();
		m_followerComp.Spawn();
		m_dead = false;
		m_hurtTimer = 0.0f;
		m_removeBelowHealth = -1;
		m_animMotionDisabled = false;
		// The states are made anew at each spawn, so no timer or count carries over from a former
		// life.
		m_states = new Dictionary<eEnemyStates, EnemyState>();
		m_states[eEnemyStates.ES_COVER] = new EnemyCoverCrouched((int)eEnemyStates.ES_COVER, "cover crouched", gameObject, m_follower);
		m_states[eEnemyStates.ES_COVER_LEFT] = new EnemyCoverLeft((int)eEnemyStates.ES_COVER_LEFT, "cover left", gameObject, m_follower);
		m_states[eEnemyStates.ES_COVER_RIGHT] = new EnemyCoverRight((int)eEnemyStates.ES_COVER_RIGHT, "cover right", gameObject, m_follower);
		m_states[eEnemyStates.ES_COVER_WALK_OUT_LEFT] = new EnemyCoverWalkOutLeft((int)eEnemyStates.ES_COVER_WALK_OUT_LEFT, "walk out left", gameObject, m_follower);
		m_states[eEnemyStates.ES_COVER_WALK_OUT_RIGHT] = new EnemyCoverWalkOutRight((int)eEnemyStates.ES_COVER_WALK_OUT_RIGHT, "walk out right", gameObject, m_follower);
		m_states[eEnemyStates.ES_COVER_ROLL_LEFT] = new EnemyCoverRollOutLeft((int)eEnemyStates.ES_COVER_ROLL_LEFT, "roll out left", gameObject, m_follower);
		m_states[eEnemyStates.ES_COVER_ROLL_RIGHT] = new EnemyCoverRollOutRight((int)eEnemyStates.ES_COVER_ROLL_RIGHT, "roll out right", gameObject, m_follower);
		m_states[eEnemyStates.ES_COVER_STANDING] = new EnemyCoverStanding((int)eEnemyStates.ES_COVER_STANDING, "cover standing", gameObject, m_follower);
		// With nothing current and ES_IDLE pending, the first Update exits no state and enters
		// none, since ES_IDLE has no entry; the enemy starts by following its route.
		m_currentState = eEnemyStates.ES_COUNT;
		m_nextState = eEnemyStates.ES_IDLE;
		enabled = true;
	}
	
	public eEnemyType GetEnemyType()
	{
		return m_enemyType;
	}
	
	public void SetRemoveBelowHealth(int health)
	{
		m_removeBelowHealth = health;
	}
	
	public bool WillBeRemovedBelowHealth()
	{
		return m_removeBelowHealth >= 0;
	}
	
	public int GetRemoveBelowHealth()
	{
		return m_removeBelowHealth;
	}
	
	public void SetHealth(int health)
	{
		m_damageComp.SetHealth(health);
	}
	
	public void SetMaxHealth(int health)
	{
		m_damageComp.SetMaxHealth(health);
	}
	
	public void RequestNextTransition(eEnemyStates next)
	{
		m_nextState = next;
	}
	
	public bool IsHurting()
	{
		return m_hurtTimer > 0.0f;
	}
	
	public void DisableAnimMotion(bool disable)
	{
		m_animMotionDisabled = disable;
	}
	
	public string GetFireAnimationName()
	{
		return m_fireAnimation;
	}
	
	public void OnHurt(eDamageType damageType, Vector3 direction, int damage)
	{
		// For example, with m_hurtTime at 0.4, IsHurting stays true for about 24 frames at 60
		// frames a second.
		m_hurtTimer = m_hurtTime;
		m_enemyModel.animation.Play(m_hurtAnimation);
		// Every hit also checks the scripted health limit.
		UpdateRemoveAtHealth();
	}
	
	// counts the kill (and a head shot) for the mission and the route, then leaves the fight
	public void OnDeath(eDamageType damageType, string bodyPart, Vector3 direction, Vector3 hitPos)
	{
		m_dead = true;
		m_enemyModel.animation.Play(m_deathAnimation);
		PlayerData player = PlayerData.Instance;
		MissionData mission = player.m_FantasyData[player.GetFantasyNo()].m_MissionData[player.GetMissionNo()];
		mission.IncrementNoOfEnemyKilled();
		mission.IncrementNoOfEnemyKilledLocal();
		player.IncrementTotalKills();
		// The body part is the hit collider's name, so any name containing "Head" counts as a head
		// shot.
		if(bodyPart.Contains("Head"))
		{
			mission.IncrementTargetBodyPartShotCount((int)eBodyPart.HEAD);
			mission.IncrementTargetBodyPartShotLocal((int)eBodyPart.HEAD);
			mission.SetEnemyTypeOnHeadShot(m_enemyType);
			// The running count of head shots in a row feeds both the game's and the mission's
			// best run.
			EnemyGlobal.m_ContinousHeadShot++;
			Globals.m_iCurrentMissionMaxContinuousHeadshots = Mathf.Max(Globals.m_iCurrentMissionMaxContinuousHeadshots, EnemyGlobal.m_ContinousHeadShot);
			mission.SetMaxHeadShotInRow(Mathf.Max(mission.GetMaxHeadShotInRow(), EnemyGlobal.m_ContinousHeadShot));
			Globals.totalHeadShotCoins++;
			EnemyGlobal.gGameSoundManager.PlaySound(eGameSound.Headshot, true);
		}
		else
		{
			mission.IncrementTargetBodyPartShotCount((int)eBodyPart.BODY);
			mission.IncrementTargetBodyPartShotLocal((int)eBodyPart.BODY);
			Globals.totalBodyShotCoins++;
		}
		if(Globals.eGameMode == GameMode.ARCADE_MODE)
		{
			// For example, three kills at the default 5 seconds add 15 seconds to the time-attack
			// clock.
			Globals.TOTAL_BONUS_TIME += m_arcadeTimeBonus;
			Globals.showArcadeModeTimeBonus = m_arcadeTimeBonus;
		}
		LeaveFight();
	}
	
	// a scripted enemy leaves the fight once its health is down to its limit
	public void UpdateRemoveAtHealth()
	{
		// For example, with a limit of 30, an enemy at 35 health hit for 10 drops to 25 and leaves
		// the fight, with no kill counted.
		if(!m_dead && WillBeRemovedBelowHealth() && m_damageComp.GetHealth() <= m_removeBelowHealth)
		{
			m_dead = true;
			LeaveFight();
		}
	}
	
	private void LeaveFight()
	{
		EnemyGlobal.gPlayerFollower.EnemyKilled();
		// Physics goes at once, while the body stays for m_deathTime so the death animation can
		// play.
		transform.parent.GetComponent<Enemy>().RemovePhysics();
		// Invoke finds the method by its name, so renaming RemoveBody needs this string changed
		// too.
		Invoke("RemoveBody", m_deathTime);
	}
	
	private void RemoveBody()
	{
		transform.parent.GetComponent<Enemy>().RemoveLink();
	}
	
	// one shot at the player, with the enemies' inaccuracy
	public void Fire()
	{
		Vector3 from = transform.position + Vector3.up * EnemyGlobal.gEnemyLookatHeight;
		Vector3 target = EnemyGlobal.gPlayer.transform.position + Vector3.up * EnemyGlobal.gEnemyLookatHeight;
		Vector3 spread = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
		// Each axis of the spread lies in -1..1 and is scaled by the inaccuracy before the
		// direction is normalized again.
		Vector3 direction = (target - from).normalized + spread * EnemyGlobal.gEnemyBase_FireInaccuracy;
		direction.Normalize();
		float length = (target - from).magnitude;
		RaycastHit hit;
		// The ray reaches twice the distance to the player and passes colliders on the enemy
		// layer. A hit counts only on the player's transform or one of its children.
		if(Physics.Raycast(from, direction, out hit, length * 2.0f, ~(1 << m_enemyLayer)) && hit.transform.IsChildOf(EnemyGlobal.gPlayer.transform))
		{
			// The tracer stops at the hit; for example, a player 8 m away hit at 7.5 m gives a 7.5
			// m tracer.
			length = hit.distance;
			EnemyGlobal.gPlayerDamage.OnHurt(m_damage, from, hit.transform.name, eDamageType.DT_BULLET, hit.point);
		}
		BulletTracer tracer = null;
		GameObject tracerObject = EnemyGlobal.gTracerManager.GetTracer(eTracerType.TT_ENEMY, ref tracer);
		// When the pool gives no tracer, the shot still hits and sounds, just unseen.
		if(tracerObject != null)
		{
			tracerObject.SetActiveRecursively(true);
			tracer.Shoot(from, direction, length, from, Color.white);
		}
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.EnemyFire, from, true);
	}
	
	// moves towards the point at the speed, facing angleOffset degrees off the way; true once there
	public bool MoveTowards(Vector3 point, float speed, int angleOffset)
	{
		Vector3 delta = point - transform.position;
		delta.y = 0.0f;
		// Distance is measured flat, ignoring height, and once within the stop distance the enemy
		// neither moves nor turns.
		if(delta.magnitude <= EnemyGlobal.gStopFollowDistance)
		{
			return true;
		}
		// With animation motion on, only the turn happens here and the enemy keeps its own height.
		if(!m_animMotionDisabled)
		{
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(point.x, transform.position.y, point.z), speed * Time.deltaTime);
		}
		// The offset turns about the enemy's own up axis after facing the way, so 90 faces right
		// of it.
		transform.rotation = Quaternion.LookRotation(delta) * Quaternion.Euler(0, angleOffset, 0);
		return false;
	}
	
	public void FaceTarget(int angleOffset)
	{
		Vector3 delta = EnemyGlobal.gPlayer.transform.position - transform.position;
		delta.y = 0.0f;
		// LookRotation is given no zero vector when the enemy stands on the player's spot.
		if(delta.sqrMagnitude > 0.0f)
		{
			transform.rotation = Quaternion.LookRotation(delta) * Quaternion.Euler(0, angleOffset, 0);
		}
	}
	
	void Update()
	{
		// The hurt timer runs down even after death.
		if(m_hurtTimer > 0.0f)
		{
			m_hurtTimer -= Time.deltaTime;
		}
		// Dead or never spawned, the enemy runs no state and no movement.
		if(m_dead || m_states == null)
		{
			return;
		}
		if(m_nextState != eEnemyStates.ES_COUNT)
		{
			EnemyState state;
			if(m_states.TryGetValue(m_currentState, out state))
			{
				state.Exit();
			}
			m_currentState = m_nextState;
			m_nextState = eEnemyStates.ES_COUNT;
			if(m_states.TryGetValue(m_currentState, out state))
			{
				state.Enter();
			}
			// Each state change restarts the pacing of moving fire with the follower's current
			// interval.
			m_moveFire.Set(m_followerComp.GetFireIntervalStart(), m_followerComp.GetFireIntervalEnd());
		}
		EnemyState current;
		if(m_states.TryGetValue(m_currentState, out current))
		{
			current.Update();
			return;
		}
		// not in cover: walk, run or crouch behind the follower, firing as the route says
		float speed = m_followerComp.GetCurrentSpeed();
		// The speed offset is added to the follower's speed, so the enemy keeps up behind it; when
		// the follower stops or the enemy has reached it, the enemy faces the player idle.
		if(speed > 0.0f && !MoveTowards(m_follower.transform.position, speed + EnemyGlobal.gEnemyBase_SpeedOffset, 0))
		{
			m_enemyModel.animation.CrossFade(m_followerComp.GetCurrentNodeMoveAnim(), 0.1f);
		}
		else
		{
			FaceTarget(0);
			m_enemyModel.animation.CrossFade(EnemyGlobal.gAnimIdle, 0.1f);
		}
		// Each time the interval passes, the timer restarts and one shot is fired, so moving fire
		// gives at most one shot a frame.
		if(m_followerComp.GetFireWhileMoving() && m_moveFire.Update())
		{
			m_moveFire.Reset();
			Fire();
		}
	}
}
