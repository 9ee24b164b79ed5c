/*
 * Walks an enemy along the inherited m_listOfNodes and reports each step to the EnemyBase on
 * m_parent. SetRouteNode and CheckNextNode only record a desired state. Update moves the follower
 * for the current state and then calls SetDesiredState, which commits that state and requests the
 * matching EnemyBase transition. Arriving at a node advances the index. A cover child on the new
 * node overrides the movement state, because the last SetState before the commit wins. The getters
 * expose the current node, cover and look-at data, and most of them assume a node has been set.
 */
using UnityEngine;

public class RouteFollowerBase : Route
{	
	/// <summary>
	/// The AI object; Reset reads its EnemyBase and snaps it to the first node.
	/// </summary>
	public GameObject m_parent;
	private EnemyBase m_enemy;

	/// <summary>
	/// Drives Update; changes only through SetDesiredState or a forced SetState.
	/// </summary>
	public eFollowerState m_currentState;
	/// <summary>
	/// Pending state, committed at the end of the next Update.
	/// </summary>
	private eFollowerState m_desiredState;
	private eFollowerState m_lastState;
	/// <summary>
	/// Time of the last commit.
	/// </summary>
	private float m_lastStateSetAt;

	private RefererBase m_nodeRefer = new RefererBase();
	/// <summary>
	/// Set by TakeCover; chooses which side of the cover UpdateCoverWall places the follower on.
	/// </summary>
	private bool m_goToCover;

	public bool m_show;
	public float m_spawnDelayStart;
	public float m_spawnDelayEnd;
	
	public eFollowerState GetCurrentState()
	{
		return m_currentState;
	}

	private void Start()
	{
		// Strips the marker mesh at runtime.
		Destroy(GetComponent<MeshFilter>());
		Destroy(GetComponent<MeshRenderer>());
	}

	public virtual void Spawn()
	{
		Reset();
	}
	
	public virtual void Reset()
	{		
		if (m_parent == null) {
			SetState(eFollowerState.FS_NONE, true);
			return;
		}
		
		m_enemy = m_parent.GetComponent<EnemyBase>();
		if (!m_enemy) {
			SetState(eFollowerState.FS_NONE, true);
			return;
		}
		
		// Cleared so the check below detects a failed SetRouteNode(0).
		m_nodeRefer.m_node = null;
		SetRouteNode (0);
		if (!m_nodeRefer.m_node) {
			return;
		}
		
		// The follower and the AI both snap to the first node; the state chosen from its mode
		// commits on the next Update.
		transform.position = m_nodeRefer.m_current.transform.position;		
		m_parent.transform.position = m_nodeRefer.m_current.transform.position;
	}
	
	public eMovementMode GetMovementMode()
	{
		// Requires a current node; it is null before a successful SetRouteNode.
		return m_nodeRefer.m_node.GetMovementMode();
	}
	
	private void SetRouteNode(int index)
	{
		// Past the end of the route the state is forced to FS_NONE, which stops movement in
		// Update, while the previous node data stays in m_nodeRefer.
		if (index >= m_listOfNodes.Count) {
			SetState(eFollowerState.FS_NONE, true);
			return;
		}
		
		m_nodeRefer.m_current = m_listOfNodes [index];
		if (!m_nodeRefer.m_current) {
			SetState(eFollowerState.FS_NONE, true);
			return;
		}
		
		m_nodeRefer.m_node = m_nodeRefer.m_current.GetComponent<RouteNode> ();
		if (!m_nodeRefer.m_node) {
			SetState(eFollowerState.FS_NONE, true);
			return;
		}
		
		m_nodeRefer.m_index = index;
		
		// adjust our state based on the type of node the char is running to
		switch (m_nodeRefer.m_node.GetMovementMode())
		{
		// Modes without a case make the follower idle.
		default:							SetState(eFollowerState.FS_IDLE, false); break;
		case eMovementMode.MM_NORMAL:		SetState(eFollowerState.FS_WALK, false); break;
		case eMovementMode.MM_SPEED_OVERRIDE:		SetState(eFollowerState.FS_WALK, false); break;
		case eMovementMode.MM_RUN:			SetState(eFollowerState.FS_RUN, false); break;
		case eMovementMode.MM_CROUCHED:		SetState(eFollowerState.FS_CROUCH_MOVE, false); break;
		case eMovementMode.MM_CROUCH_DOWN:	SetState(eFollowerState.FS_CROUCH_DOWN, false); break;
		case eMovementMode.MM_CROUCH_UP:	SetState(eFollowerState.FS_CROUCH_UP, false); break;
		}
		
		// grab referenced object
		m_nodeRefer.m_lookAt = null;
		m_nodeRefer.m_cover = null;
		// Only direct children with these exact names count; if two match, the last one wins.
		foreach(Transform t in m_nodeRefer.m_current.transform)
		{
			if (t.name == "EnemyRouteLookAt") {
				m_nodeRefer.m_lookAt = t.gameObject;
			}
			
			if (t.name == "EnemyRouteCover") {
				m_nodeRefer.m_cover = t.gameObject;
			}			
		}
	}
	
	public string GetCurrentNodeMoveAnim()
	{
		// MM_SPEED_OVERRIDE and unlisted modes use the walk animation.
		if (GetMovementMode() == eMovementMode.MM_RUN) {
			return EnemyGlobal.gAnimRun;
		}
		else if (GetMovementMode() == eMovementMode.MM_CROUCHED) {
			return EnemyGlobal.gAnimCrouchWalk;
		}
		
		return EnemyGlobal.gAnimWalk;
	}
	
	// up
	public int GetCoverFireCount()
	{
		if (m_nodeRefer.m_cover == null) {
			return 0;
		}
		
		RouteCover cover = m_nodeRefer.m_cover.GetComponent<RouteCover>();
		if (cover == null) {	
			return 0;
		}
		
		return cover.m_bulletsPerBurst;
	}
	
	public int GetFireRepeat()
	{
		// Returns 0 with no cover child, but 1 when the child has no RouteCover.
		if (m_nodeRefer.m_cover == null) {
			return 0;
		}
		
		RouteCover cover = m_nodeRefer.m_cover.GetComponent<RouteCover>();
		if (cover == null) {	
			return 1;
		}
				
		return cover.m_numberOfBursts;
	}
	
	// down
	public bool GetCoverDownFireEnabled()
	{
		if (m_nodeRefer.m_cover == null) {
			return false;
		}
		
		RouteCover cover = m_nodeRefer.m_cover.GetComponent<RouteCover>();
		if (cover == null) {	
			return false;
		}
		
		return cover.m_coverDownFire;
	}
	
	public GameObject GetCoverNode()
	{
		return m_nodeRefer.m_cover;
	}
	
	public GameObject GetCurrentNode()
	{
		return m_nodeRefer.m_current;
	}
	
	private void SetState(eFollowerState state, bool forced=false )
	{
		// A forced change commits at once and skips SetDesiredState, so no EnemyBase transition is
		// requested for it.
		if (forced) {
			m_lastStateSetAt = Time.time;
			m_desiredState = state;
			m_currentState = m_desiredState;
			return;
		}
		
		// cover states
		//
		if (m_currentState == eFollowerState.FS_COVER_LEFT ||
		    m_currentState == eFollowerState.FS_COVER_RIGHT ||
			m_currentState == eFollowerState.FS_COVER_WALK_OUT_LEFT ||
			m_currentState == eFollowerState.FS_COVER_WALK_OUT_RIGHT ||
			m_currentState == eFollowerState.FS_COVER_ROLL_OUT_LEFT ||
			m_currentState == eFollowerState.FS_COVER_ROLL_OUT_RIGHT) {
			// Cover states store the desired state just like the path below; either way it is
			// committed only in Update.
			m_desiredState = state;
			return;
		}
			
		m_desiredState = state;
	}
	
	private void SetDesiredState()
	{
		// Transitions are requested only when the state changes, so a value that is already
		// current, including a forced one, sends nothing.
		if (m_currentState == m_desiredState) {
			return;
		}
		
		m_lastStateSetAt = Time.time;
		m_currentState = m_desiredState;
		
		// States without a case, such as FS_NONE, commit without notifying the enemy.
		switch (m_currentState)
		{
		case eFollowerState.FS_WALK:		if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_WALK); } break;
		case eFollowerState.FS_RUN:			if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_RUN); } break;
		case eFollowerState.FS_CROUCH_MOVE:	if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_CROUCHED_WALK); } break;
		case eFollowerState.FS_CROUCH_UP:	if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_CROUCH_UP); } break;
		case eFollowerState.FS_CROUCH_DOWN:	if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_CROUCH_DOWN); } break;
		case eFollowerState.FS_IDLE:		if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_IDLE); } break;
		case eFollowerState.FS_COVER_LEFT:	if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_COVER_LEFT); } break;
		case eFollowerState.FS_COVER_RIGHT: if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_COVER_RIGHT); } break;
		case eFollowerState.FS_COVER_CROUCHED: if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_COVER); } break;
		case eFollowerState.FS_COVER_WALK_OUT_LEFT: if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_COVER_WALK_OUT_LEFT); } break;
		case eFollowerState.FS_COVER_WALK_OUT_RIGHT: if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_COVER_WALK_OUT_RIGHT); } break;
		case eFollowerState.FS_COVER_ROLL_OUT_LEFT: if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_COVER_ROLL_LEFT); } break;
		case eFollowerState.FS_COVER_ROLL_OUT_RIGHT: if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_COVER_ROLL_RIGHT); } break;
		case eFollowerState.FS_COVER_ROLL_OUT_FORWARD: if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_COVER_ROLL_FORWARD); } break;
		case eFollowerState.FS_COVER_STANDING: if (m_enemy) { m_enemy.RequestNextTransition(eEnemyStates.ES_COVER_STANDING); } break;
		}
	}
	
	private void CheckNextNode()
	{
		// Runs after SetRouteNode and overrides its movement-mode state; cover types not listed
		// leave that state alone.
		if (m_nodeRefer.m_cover) {
			RouteCover cover = m_nodeRefer.m_cover.GetComponent<RouteCover>();
			if (cover) {
				if (cover.GetCoverType() == eCoverType.COVER_WALL_LEFT) {
					SetState(eFollowerState.FS_COVER_LEFT, false);
				}
				else if (cover.GetCoverType() == eCoverType.COVER_WALL_RIGHT) {
					SetState(eFollowerState.FS_COVER_RIGHT, false);
				}
				else if (cover.GetCoverType() == eCoverType.COVER_WALL_CROUCH)  {
					SetState(eFollowerState.FS_COVER_CROUCHED, false);
				}
				else if (cover.GetCoverType() == eCoverType.COVER_WALL_WALK_OUT_LEFT) {
					SetState(eFollowerState.FS_COVER_WALK_OUT_LEFT, false);
				}
				else if (cover.GetCoverType() == eCoverType.COVER_WALL_WALK_OUT_RIGHT) {
					SetState(eFollowerState.FS_COVER_WALK_OUT_RIGHT, false);
				}
				else if (cover.GetCoverType() == eCoverType.COVER_WALL_ROLL_LEFT) {
					SetState(eFollowerState.FS_COVER_ROLL_OUT_LEFT, false);
				}
				else if (cover.GetCoverType() == eCoverType.COVER_WALL_ROLL_RIGHT) {
					SetState(eFollowerState.FS_COVER_ROLL_OUT_RIGHT, false);
				} 
				else if (cover.GetCoverType() == eCoverType.COVER_ROLL_FORWARD) {
					SetState(eFollowerState.FS_COVER_ROLL_OUT_FORWARD, false);
				} 
				else if (cover.GetCoverType() == eCoverType.COVER_STANDING) {
					SetState(eFollowerState.FS_COVER_STANDING, false);
				}
			}
		}
	}
	
	/// <summary>
	/// Steps toward target without overshooting and never advances the route. At speed 2 with a
	/// deltaTime of 0.1, it moves 0.2, or less if the target is closer.
	/// </summary>
	private void UpdateMovementEx(float speed, GameObject target)
	{
		Vector3 delta = target.transform.position - transform.position;
		
		Vector3 direction = delta;
		direction.Normalize();
		
		float length = delta.magnitude;
		float distance = speed * Time.deltaTime;
		
		if (length < distance) {
			distance = length;
		}
		
		transform.position += direction * distance;
	}
	
	public bool MoveToNextNode()
	{
		// On the last node it returns false and changes nothing.
		if (m_nodeRefer.m_index+1 >= m_listOfNodes.Count) {
			return false;
		}
		
		SetRouteNode(m_nodeRefer.m_index+1);

		CheckNextNode();		
		
		return true;
	}
	
	private void UpdateMovement(float speed)
	{
		// A hurting enemy freezes the follower, and the route does not advance.
		if (m_enemy.IsHurting()) {
			return;
		}
		
		Vector3 delta = m_nodeRefer.m_current.transform.position - transform.position;
		
		Vector3 direction = delta;
		direction.Normalize();
		
		float length = delta.magnitude;
		float distance = speed * Time.deltaTime;
		
		// At speed 3 with a deltaTime of 0.02 the step is 0.06. If 0.04 remains, it moves 0.04 and
		// advances to the next node in the same frame; beyond the last node it moves to FS_NONE.
		if (length < distance) {
			distance = length;
			SetRouteNode(m_nodeRefer.m_index+1);

			CheckNextNode();
		}
		
		transform.position += direction * distance;
	}
	
	public bool GetFireWhileMoving()
	{
		return m_nodeRefer.m_node.m_enemyFire;
	}
	
	public float GetFireIntervalStart()
	{
		return m_nodeRefer.m_node.m_enemyFireIntervalStart;
	}
	
	public float GetFireIntervalEnd()
	{
		return m_nodeRefer.m_node.m_enemyFireIntervalEnd;
	}
	
	public Vector3 GetLookAt()
	{
		if (m_nodeRefer.m_lookAt) {
			return m_nodeRefer.m_lookAt.transform.position;
		}
		
		return transform.position;
	}
	
	public float GetCurrentSpeed()
	{
		switch (m_currentState)
		{
			case eFollowerState.FS_NONE: 		return 0.0f;
			case eFollowerState.FS_WALK:		return EnemyGlobal.gEnemyBase_WalkSpeed;
			case eFollowerState.FS_RUN:			return EnemyGlobal.gEnemyBase_RunSpeed;
			case eFollowerState.FS_IDLE: 		return 0.0f;
			case eFollowerState.FS_CROUCH_MOVE:	return EnemyGlobal.gEnemyBase_CrouchSpeed;	
			case eFollowerState.FS_CROUCH_UP:	return EnemyGlobal.gEnemyBase_CrouchSpeed;	
			case eFollowerState.FS_CROUCH_DOWN:	return EnemyGlobal.gEnemyBase_CrouchSpeed;	
			case eFollowerState.FS_COVER_LEFT: 	
			case eFollowerState.FS_COVER_RIGHT: 
			case eFollowerState.FS_COVER_WALK_OUT_LEFT:
			case eFollowerState.FS_COVER_WALK_OUT_RIGHT:
			case eFollowerState.FS_COVER_ROLL_OUT_LEFT:
			case eFollowerState.FS_COVER_ROLL_OUT_RIGHT:
			case eFollowerState.FS_COVER_ROLL_OUT_FORWARD:
			case eFollowerState.FS_COVER_CROUCHED:
			case eFollowerState.FS_COVER_STANDING:
							// Cover states use the current node's movement mode, so a node must be
							// set.
							if (GetMovementMode() == eMovementMode.MM_RUN) {
								return EnemyGlobal.gEnemyBase_RunSpeed;
							}
							else if (GetMovementMode() == eMovementMode.MM_CROUCHED) {
								return EnemyGlobal.gEnemyBase_CrouchSpeed;
							}
							
							return EnemyGlobal.gEnemyBase_WalkSpeed;
		}
		
		// Reached only by states the switch does not list.
		return 0.0f;
	}
	
	private void UpdateCoverWall()
	{
		if (m_nodeRefer.m_cover == null) {
			return;
		}
		
		// project the enemy position onto the wall
		Vector3 dirWall = m_nodeRefer.m_current.transform.position - m_nodeRefer.m_cover.transform.position;
		dirWall.Normalize();
		
		// add our stop distance
		float addDistance = EnemyGlobal.gStopFollowDistance;

		if (m_goToCover) {
			// use wall position
			if (m_nodeRefer.m_cover) {				
				// Placed beyond the cover, away from the node. With the node at (0,0,0), the cover
				// at (0,0,2) and a distance of 1, the position becomes (0,0,3).
				transform.position = m_nodeRefer.m_cover.transform.position - dirWall * addDistance; 
			}
		}
		else {
			// Placed beyond the node, away from the cover. With the same numbers, the position
			// becomes (0,0,-1). The position is set again every frame.
			transform.position = m_nodeRefer.m_current.transform.position + (dirWall * addDistance);
		}
	}
	
	public void TakeCover(bool enable)
	{
		m_goToCover = enable;
	}
	
	// Update is called once per frame
	private void Update ()
	{
		// Moving states step along the route, wall-cover states hold a cover position, and the
		// idle, none, crouched-cover and standing-cover states stay put.
		switch (m_currentState)
		{
			case eFollowerState.FS_NONE: break;
		
			case eFollowerState.FS_WALK:
				// The global offset is added to every movement speed.
				UpdateMovement(GetCurrentSpeed() + EnemyGlobal.gEnemyBase_SpeedOffset);
			break;
			
			case eFollowerState.FS_RUN:
				UpdateMovement(GetCurrentSpeed() + EnemyGlobal.gEnemyBase_SpeedOffset);
			break;
			
			case eFollowerState.FS_IDLE: break;
			
			case eFollowerState.FS_CROUCH_MOVE:
			case eFollowerState.FS_CROUCH_UP:
			case eFollowerState.FS_CROUCH_DOWN:
				UpdateMovement(GetCurrentSpeed() + EnemyGlobal.gEnemyBase_SpeedOffset);		
			break;
			
			case eFollowerState.FS_COVER_LEFT:
			case eFollowerState.FS_COVER_RIGHT: 
			case eFollowerState.FS_COVER_WALK_OUT_LEFT:
			case eFollowerState.FS_COVER_WALK_OUT_RIGHT: 
			case eFollowerState.FS_COVER_ROLL_OUT_LEFT:
			case eFollowerState.FS_COVER_ROLL_OUT_RIGHT:
			case eFollowerState.FS_COVER_ROLL_OUT_FORWARD:
				UpdateCoverWall();
			break;
			
			case eFollowerState.FS_COVER_CROUCHED: break;
			case eFollowerState.FS_COVER_STANDING: break;
		}
		
		// Committed last, so a state chosen by this frame's node arrival is sent to the enemy in
		// the same frame.
		SetDesiredState();
	}
}
