/*
 * Moves this object node by node along routes from Paths, one fixed step at a time, and holds it
 * at cover or wait nodes until the counted enemies are gone, then moves on. ThirdInit picks the
 * start route, either the saved checkpoint or the first or inspector route, and places the
 * follower and player on node 0. FixedUpdate runs the update for the current state. SetState only
 * records a desired state, which SetDesiredState applies at the end of the step. SpawnCheck and
 * forced pickups raise m_enemyToKill, and EnemyKilled and PickedForcedPickup lower it.
 */
using UnityEngine;

public class RouteFollower : MonoBehaviour
{
	
	const string ROUTE_NAME       = "Route";
	const string ROUTE_NODE_NAME  = "RouteNode";
	
	public GameObject m_startRoute;
	
	#region movement
	/// <summary>
	/// Defaults only; Start replaces all four speeds with PlayerGlobals values.
	/// </summary>
	float m_speed                 = 6.0f;
	float m_speedRun              = 8.0f;
	float m_speedCrouch           = 4.0f;
	float m_speedCover            = 6.0f;
	#endregion
	
	/// <summary>
	/// FixedUpdate dispatches on m_currentState; m_desiredState is copied into it at the end of
	/// each step; m_lastState is only reset in ThirdInit.
	/// </summary>
	ePlayerStates m_currentState;
	ePlayerStates m_desiredState;
	ePlayerStates m_lastState;
	
	/// <summary>
	/// The route refer holds the current route object; the node refer holds the current target node
	/// and its index in that route's m_listOfNodes.
	/// </summary>
	Referer m_routeRefer          = new Referer();
	Referer m_routeNodeRefer      = new Referer();
	
	public GameObject m_player    = null;
	/// <summary>
	/// Recorded at the start of every FixedUpdate so IsMoving can compare against it.
	/// </summary>
	Vector3 m_lastPosition;
	
	public float m_waitAfterKillingEnemy = 1.0f;
	
	int m_enemyToKill;
	/// <summary>
	/// Seconds left of the pause after a kill; it falls by fixedDeltaTime each step and is clamped
	/// at 0.
	/// </summary>
	float m_lastEnemyKilled;
	
	public bool m_debugInfo       = true;
	public bool m_show        = false;
	
	/// <summary>
	/// The RouteCover child found by CheckCurrentNode; UpdateCoverWall positions relative to it.
	/// </summary>
	Transform m_coverNode;
	
	public Transform hInGameMenuController;
	
	GradeCheck m_GradesCheck;
	MissionObjectives m_MissionObjectives;
	
	/// <summary>
	/// Realtime stamp of the last state change, read by CheckInCover.
	/// </summary>
	float m_lastStateChangedAt = 0;
	
	MouseLook m_mouselookX;
	MouseLook m_mouselookY;
	
	PlayerData m_PlayerData;
	MissionData m_CurrentMission;
	
	
	Paths m_playerPaths;
	
	public bool m_isCoverPresent = false;
	
	private GameObject m_seekingPickup;
	
	public GameObject GetSeekingPickup() {
		return m_seekingPickup;
	}
	
	public ePlayerStates GetCurrentState() {
		return m_currentState;
	}
	
	
	public ePlayerStates GetLastState() {
		return m_lastState;
	}
	
	public ePlayerStates GetDesiredState() {
		return m_desiredState;
	}
	
	/// <summary>
	/// Offset used by UpdateCoverWall to keep the follower 0.1 units from the node or cover point.
	/// </summary>
	public float ClosestDistanceToFollower() {
		
		return 0.1f;
		
	}
	
	/// <summary>
	/// A forced pickup counts as one enemy, because SpawnCheck added one for it.
	/// </summary>
	public void PickedForcedPickup() {
		m_enemyToKill--;
	}
	
	
	/// <summary>
	/// Also starts the post-kill pause, so AreThereEnemyToKill keeps returning true until it runs
	/// out; with a 1.0 wait at a 0.02 step, that is 50 steps.
	/// </summary>
	public void EnemyKilled() {
		m_enemyToKill--;
		m_lastEnemyKilled = GetWaitAfterKilling();
	}
	
	
	/// <summary>
	/// Returns the first child named RouteLookAt of the current node, else this object's position.
	/// The outputs keep their defaults (±60, no forced axis, slerp 0, don't change true) unless
	/// that child has a RouteLookAt component. Only a positive lerp override replaces the 0.
	/// </summary>
	public Vector3 GetLookAt(out float minX, out float maxX, out bool forceYAxis, out float slerpOverride, out bool bDontChangeLookat) {
		
		minX = -60.0f;
		maxX = 60.0f;
		forceYAxis = false;
		bDontChangeLookat = true;
		slerpOverride = 0.0f;
		
		if( m_routeNodeRefer.m_current == null ) {
			return this.transform.position;
		}
		
		foreach( Transform child in m_routeNodeRefer.m_current.transform ) {
			if( child.name == "RouteLookAt" ) {
				RouteLookAt lookat = child.GetComponent<RouteLookAt>();
				if( lookat ) {
					minX = lookat.m_lookAtMinX;
					maxX = lookat.m_lookAtMaxX;
					
					if (lookat.m_lerpOverride > 0.0f) {
						slerpOverride = lookat.m_lerpOverride;
					}
					
					forceYAxis = lookat.m_forceYAxis;
					bDontChangeLookat = lookat.m_dontChangeLookAt;
				}
				
				return child.transform.position;
			}
		}
		
		return this.transform.position;
	}
	
	Referer GetRouteRefer() {
		return m_routeRefer;
	}
	
	Referer GetRouteNodeReferer() {
		return m_routeNodeRefer;
	}
	
	/// <summary>
	/// Needs a current node with a RouteNode component; the node's speed is only used by
	/// MM_SPEED_OVERRIDE in UpdateNone.
	/// </summary>
	public eMovementMode GetMotionFactors(out float speedOverride) {
		
		RouteNode currentRouleNode = m_routeNodeRefer.m_current.GetComponent<RouteNode>();
		speedOverride = currentRouleNode.m_speed;
		return currentRouleNode.m_movementMode;
		
	}
	
	/// <summary>
	/// Returns false and leaves the node refer untouched when there is no route, no Route
	/// component, or the index is outside 0..Count-1.
	/// </summary>
	bool SetCurrentRouteNodeIndex(int index) {
		
		if( m_routeRefer.m_current == null ) {
			return false;
		}
		
		Route currentRoute = m_routeRefer.m_current.GetComponent<Route>();
		if( currentRoute == null ) {
			return false;
		}
		
		if( (index < 0) || (index >= currentRoute.m_listOfNodes.Count) ) {
			return false;
		}
		
		
		m_routeNodeRefer.m_index   = index;
		m_routeNodeRefer.m_current = currentRoute.m_listOfNodes[index];
		
		// In arcade mode, reaching the fifth node from the end refills enemy waves; with 20 nodes
		// this fires at index 15, and a route shorter than 5 nodes never matches.
		if( (Globals.eGameMode == GameMode.ARCADE_MODE) && (index == (currentRoute.m_listOfNodes.Count - 5)) ) {
			currentRoute.FillEnemyWaveData();
		}
			
		return true;
		
	}
	
	#region base functionality
	void Start()
	{
		m_speed       = PlayerGlobals.gFollowerSpeedWalk;
		m_speedRun    = PlayerGlobals.gFollowerSpeedRun;
		m_speedCrouch = PlayerGlobals.gFollowerSpeedCrouched;
		m_speedCover  = PlayerGlobals.gFollowerSpeedCover;
	}
	
	
	/// <summary>
	/// The finds must come before MoveTowardsNextRouteNode, which uses m_mouselookX and, in
	/// tutorial mode, hInGameMenuController.
	/// </summary>
	void ThirdInit() {
		
		m_mouselookX = GameObject.Find("WeaponCameraRoot").GetComponent<MouseLook>();
		m_mouselookY = GameObject.Find("FallAnim").GetComponent<MouseLook>();
		
		m_player = null;	
		
		m_PlayerData =  PlayerData.Instance;
		
		m_lastState    = ePlayerStates.PCS_NONE;
		m_currentState = ePlayerStates.PCS_NONE;
		
		GameObject playerPaths = GameObject.Find("PlayerPaths");
		m_playerPaths = playerPaths.GetComponent<Paths>();
		
		// Takes the mission entry for the current fantasy and mission numbers; the fresh-start
		// branch initialises it.
		m_CurrentMission = m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()].m_MissionData[m_PlayerData.GetMissionNo()];
		
		
		if( !m_show ) {
			MeshRenderer meshRenderer = this.GetComponent<MeshRenderer>();
			meshRenderer.enabled = false;
		}
		
		if( m_PlayerData.GetPrimaryWeapon() != eWeapons.NONE ) {
			m_PlayerData.IncrementWeaponUsedCount((int)m_PlayerData.GetPrimaryWeapon());
		}
			
		if( m_PlayerData.GetSecondaryWeapon() != eWeapons.NONE ) {
			m_PlayerData.IncrementWeaponUsedCount((int)m_PlayerData.GetSecondaryWeapon());	
		}
			
		Globals.DEBUG_LOG("Last Check Point : " + m_PlayerData.GetLastCheckPoint() );
		m_PlayerData.LoadPlayerArmorData();
		
		
		// Resumes from a save only when no start route is set, finding the route object by the
		// checkpoint name.
		if( m_PlayerData.IsLoadingSavedGame() && (m_startRoute == null) )
        {
            m_PlayerData.LoadPlayerDataOnContinue();
			
            Globals.DEBUG_LOG("LOADING ROUTE FROM SAVED GAME!!!" + m_PlayerData.GetFantasyNo()+ "  "+ m_PlayerData.GetMissionNo() );
            m_routeRefer.m_current = GameObject.Find(m_PlayerData.GetLastCheckPoint());
			
			for( int i=0; i<(int)eFantasy.MAX_FANTASY; i++ ) {
				for( int j=0; j<(int)eMissions.TOTAL_MISSIONS; j++ ) {
						// Each key joins the fantasy and mission indices, so fantasy 1, mission 3
						// reads "MissionElapsedTime1_3"; a missing key reads as 0.
						m_PlayerData.m_FantasyData[i].m_MissionData[j].SetMissionElapsedTime(PlayerPrefs.GetFloat("MissionElapsedTime" + i + "_" + j));
						Globals.DEBUG_LOG("nElapsedTime" + i + "_" + j + "  " + PlayerPrefs.GetFloat("MissionElapsedTime" + i+ "_" + j));
				}
			}
			
			Timer.InitialiseElapseTime(m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()].m_MissionData[m_PlayerData.GetMissionNo()].GetMissionElapsedTime());
	  }
	  else
	  {
		// Fresh start: resets mission variables, gun usage, player health, timer and the global
		// mission counters, then saves prefs.
		m_CurrentMission.InitMissionVariable();
		
		if( m_PlayerData.GetPrimaryWeapon() != eWeapons.NONE ) {
				Weapon.Instance.m_Weapons[(int)m_PlayerData.GetPrimaryWeapon()].SetGunUsed(0);	
		}
			
		if( m_PlayerData.GetSecondaryWeapon() != eWeapons.NONE ) {
				Weapon.Instance.m_Weapons[(int)m_PlayerData.GetSecondaryWeapon()].SetGunUsed(0);
		}
			
		EnemyGlobal.gPlayer.GetComponent<CharDamage>().SetHealth(EnemyGlobal.gPlayer.GetComponent<CharDamage>().GET_MAX_HEALTH());
		Timer.ResetTimer();
		Globals.arcadeModeTimeRemaining = Globals.ARCADE_MODE_INITIAL_TIME;
		Globals.TOTAL_BONUS_TIME = 0;
		Globals.bIsMissionCompleted = false;
		Globals.totalHeadShotCoins = 0;
		Globals.totalBodyShotCoins = 0;
		
		// The inspector start route wins over the first entry of Paths.
		if( m_startRoute == null ) {
			m_routeRefer.m_current = m_playerPaths.m_paths[0];
		} else {
			m_routeRefer.m_current = m_startRoute;
		}
			
		Globals.DEBUG_LOG("LOADING ROUTE FROM START!!! : "+ m_routeRefer.m_current.name );
		
		m_PlayerData.SavePlayerPrefData();
		Weapon.Instance.SaveWeaponPrefData();
	  }
		
		if( m_player == null ) {
			m_player = GameObject.Find("Player");
		}
		
		// find the first node in the animation
		SetCurrentRouteNodeIndex(0);
		Timer.ResumeTimer();
		
		// The follower sits on node 0; the player is raised by half its capsule height, so a
		// height of 2 lifts it by 1.
		this.transform.position = m_routeNodeRefer.m_current.transform.position;
		
		Vector3 playerStartPosition   = this.transform.position;
		playerStartPosition.y += m_player.GetComponent<CapsuleCollider>().height / 2;
		m_player.transform.position   = playerStartPosition;
		
		hInGameMenuController = GameObject.FindGameObjectWithTag("InGameMenu").transform;
		
		m_GradesCheck = GameObject.Find("Objectives_Grades").GetComponent<GradeCheck>();
		m_MissionObjectives = GameObject.Find("Objectives_Grades").GetComponent<MissionObjectives>();
		
		// Advances the target to node 1, or to the next route, and spawns the enemies of that new
		// target node.
		MoveTowardsNextRouteNode();
		Vector3 dummyLootaAt = new Vector3(1,0,0); 
        
		// Defaults to (1,0,0); with several RouteLookAt children, the last one wins.
		foreach( Transform child in m_routeNodeRefer.m_current.transform ) {
			if( child.name == "RouteLookAt" ) {
				dummyLootaAt = child.transform.position;	
			}
		}
		
		
		// Uses the target node set by the advance above, not node 0.
		GameObject.Find("WeaponCameraRoot").GetComponent<MouseLook>().OrientAccordingToNode( m_routeNodeRefer.m_current.transform.position, dummyLootaAt );			
		
		if( m_debugInfo ) {
		}
		
	}
	
	
	/// <summary>
	/// Left-pads to three digits: 7 gives "007", 42 gives "042", and 123 or more gets no padding.
	/// </summary>
	string ConvertToPadedString(int index) {
		
		string sResult = string.Empty;
		int numberOfPads = 2;
		
		if( index > 9 ) {
			numberOfPads--;	
		}
			

		if( index > 99 ) {
			numberOfPads--;	
		}
			
		for( int i=0; i<numberOfPads; i++ ) {
			sResult += "0";
		}
			
		if( m_debugInfo ) {
		}
		
		return sResult + index;
	}
	
	/// <summary>
	/// Records the reached node as last, targets index + 1, falls back to node 0 of the next route,
	/// then spawns enemies at the resulting target.
	/// </summary>
	void MoveTowardsNextRouteNode() {
        
        //--------------TUTORIAL STUFF--------------//
        if(Globals.gTutorialMode)
        {
			// Strips "RouteNode" from the node name, so "RouteNode012" becomes "012".
			hInGameMenuController.GetComponent<InGameMenuController>().setTutorial(m_routeNodeRefer.m_current.name.Replace(ROUTE_NODE_NAME,string.Empty));
        }
        //------------------------------------------//

		m_mouselookX.OrientX();
		
		m_routeNodeRefer.m_last = m_routeNodeRefer.m_current;
		
		// Ensure that we have our next target in the animation
		if( SetCurrentRouteNodeIndex(m_routeNodeRefer.m_index + 1) ) {
		} else {
			// We have reached the end of this one, move on to the next animation
			MoveTowardsNextRoute();
		}
		
		SpawnCheck();
	}
	
	/// <summary>
	/// The route name must end in three digits, or Substring or int.Parse throws before FindNextTo
	/// runs. "Route007" parses to 7 and becomes "Route008".
	/// </summary>
	void MoveTowardsNextRoute() {
		m_routeRefer.m_last = m_routeRefer.m_current;
		
		string sName = m_routeRefer.m_current.name;
		
		string sEnd = sName.Substring( sName.Length-3 );
		
		int iEnd = int.Parse( sEnd );
		iEnd++;
		
		string sNewName = ROUTE_NAME;
		sNewName +=  ConvertToPadedString(iEnd);
		
		if( m_debugInfo ) {
		}
		
		m_routeRefer.m_current = m_playerPaths.FindNextTo(m_routeRefer.m_current);
		
		// When no next route exists, the node refer still holds the old node and the pause menu is
		// shown if one is found.
		if( (!SetCurrentRouteNodeIndex(0)) || (m_routeRefer.m_current == null) ) {
			GameObject mainmenu = GameObject.Find("PauseMenu");
			
			if (mainmenu)
			{
				mainmenu.GetComponent<PauseMenuManager>().ShowPauseMenu();
			}
			
			return;
		}
	}
	
	
	
	/// <summary>
	/// Steps toward the target at the speed of the node's movement mode; walking at 6 with a 0.02
	/// fixed step moves 0.12 per step.
	/// </summary>
	void UpdateNone() {
		
		Transform vTransform = m_routeNodeRefer.m_current.transform;
		
		Vector3 vRouteNodePos = vTransform.position - this.transform.position;
		Vector3 vRouteNode    = vRouteNodePos;
		vRouteNode.Normalize();
		
		float vMagnitude      = vRouteNodePos.magnitude;
		
		float vActualSpeed    = m_speed;
		float vSpeedOverride  = m_speed;
		
		eMovementMode vMode = GetMotionFactors(out vSpeedOverride);
		
		switch( vMode ) {
			case eMovementMode.MM_NORMAL:
			default:
				vActualSpeed = m_speed;
				break;
			
			case eMovementMode.MM_RUN:
				vActualSpeed = m_speedRun;
				break;
			
			case eMovementMode.MM_CROUCHED:
				vActualSpeed = m_speedCrouch;
				break;
				
			case eMovementMode.MM_SPEED_OVERRIDE:
				// The override uses the node's own speed less 0.2, so a node speed of 5 gives 4.8.
				vActualSpeed = vSpeedOverride - 0.2f;
				break;
		}
		
		float vSpeed          = vActualSpeed * Time.fixedDeltaTime;
		
		// When the node is within one step, the step is cut to the exact distance. If
		// CheckCurrentNode does not hold the follower there, the target advances.
		if( vMagnitude < vSpeed ) {
			vSpeed = vMagnitude;
			
			if( !CheckCurrentNode() ) {
				MoveTowardsNextRouteNode();
			}
		}
		
		// The direction was computed toward the reached node, so the follower lands exactly on it
		// even if the target has just changed.
		this.transform.position += vRouteNode * vSpeed;
	}
	
	bool CheckInCover() {
		
		// Requests PCS_NONE once more than 999 real seconds have passed since the last state
		// change.
		if( Time.realtimeSinceStartup - m_lastStateChangedAt > 999 ) {
			SetState(ePlayerStates.PCS_NONE);
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Crouch cover holds the position reached on arrival.
	/// </summary>
	void UpdateCoverCrouch() {
	}
	
	/// <summary>
	/// Out of cover, the follower sits 0.1 behind the node, away from the cover; in cover, 0.1 past
	/// the cover. With the node at (0,0,0) and the cover at (0,0,2), that gives (0,0,-0.1) and
	/// (0,0,2.1).
	/// </summary>
	void UpdateCoverWall() {
		
		Vector3 vCoverNode        = m_coverNode.transform.position - m_routeNodeRefer.m_current.transform.position;
		vCoverNode.Normalize();
		
		Vector3 vPosition         = m_routeNodeRefer.m_current.transform.position - ( vCoverNode * ClosestDistanceToFollower() );
			
		if( m_PlayerData.IsInCover() ) {
			vPosition             = m_coverNode.transform.position + ( vCoverNode * ClosestDistanceToFollower() );
		}
		
		this.transform.position = vPosition;
	}
	
	void UpdateCoverWallRight() {
		UpdateCoverWall();
	}
	
	void UpdateCoverWallLeft() {
		UpdateCoverWall();
	}
	
	/// <summary>
	/// Takes effect only in SetDesiredState at the end of FixedUpdate, so the current step finishes
	/// in the old state.
	/// </summary>
	void SetState(ePlayerStates nextState) {
		m_desiredState = nextState;
	}
	
	RouteCover GetRouteCover() {
		
		foreach( Transform child in m_routeNodeRefer.m_current.transform ) {
			if( child.name == "RouteCover" ) {
				RouteCover cover = child.GetComponent<RouteCover>();
				if( cover != null ) {
					return cover;
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// The first RouteCover child with the component decides; an override of 0 means the default,
	/// so 0 gives 1.0 and 2.5 gives 2.5.
	/// </summary>
	public float GetWaitAfterKilling() {
		
		foreach( Transform child in m_routeNodeRefer.m_current.transform ) {
			if( child.name == "RouteCover" ) {
				RouteCover cover = child.GetComponent<RouteCover>();
				if( cover != null ) {
					if( cover.m_waitAfterKillOverride == 0.0f ) {
						return m_waitAfterKillingEnemy;
					} else {
						return cover.m_waitAfterKillOverride;
					}
				}
			}
		}
		
		return m_waitAfterKillingEnemy;
	}
	
	void SpawnCheck() {
		
		foreach( Transform child in m_routeNodeRefer.m_current.transform ) {
			
			if( child.name == "Enemy" ) {
				// The count rises before the component check, so an Enemy child lacking the
				// component still adds one.
				m_enemyToKill++;
				Enemy enemy = child.gameObject.GetComponent<Enemy>();
				if( !enemy ) {
					Globals.DEBUG_LOG("EnemyComponent not attached to enemy at: " + m_routeNodeRefer.m_current.name );
					
				} else {
					enemy.Spawn();
					m_mouselookX.ResetLook();
				}
			}
		}
		
		if(Globals.gTutorialMode)
        {
			RouteNode currNode = m_routeNodeRefer.m_current.GetComponent<RouteNode>();
			// In the tutorial, a forced pickup is tracked and counted like an enemy until
			// PickedForcedPickup.
			if( currNode.HasForcedPickup() ) {
				m_seekingPickup = currNode.GetForcedPickup();
				m_enemyToKill++;
			}
		}
	}
	
	
	/// <summary>
	/// Latch so the level-end fade and the mission-completed flag are set only once.
	/// </summary>
	private bool m_levelComplete = false;
	
	/// <summary>
	/// Returns true when the follower must stay at the reached node: a RouteCover child sets a
	/// cover state, or the node's wait time is not yet used up.
	/// </summary>
	bool CheckCurrentNode() {
		
		if( m_routeNodeRefer.m_current.GetComponent<RouteNode>().IsLevelEnd() && ( !m_levelComplete ) ) {
			m_levelComplete = true;
			
			//ON COMPLETING A MISSION - THE ORDER SHOULD NOT CHANGE
			Globals.bIsMissionCompleted = true;
			
			// Mission number 10 loads a different fade prefab from the others.
			if( m_PlayerData.GetMissionNo() == 10 ) {
				GameObject.Instantiate( Utility.LoadResource("ScreenFadeInLast",LoadAssetBundles.abResources) );
			} else {
				GameObject.Instantiate( Utility.LoadResource("ScreenFadeIn",LoadAssetBundles.abResources) );
			}
				
		}
		
		foreach( Transform child in m_routeNodeRefer.m_current.transform ) {
			
			if( child.name == "RouteCover" ) {
				if( m_debugInfo ) {
				}
				
				RouteCover cover = child.GetComponent<RouteCover>();
				
				if( cover ) {
					
					m_coverNode = child;
						
					switch( cover.m_coverType ) {
						
						// Unknown cover types fall back to crouch; the walk-out and roll variants
						// share the plain left or right wall state.
						default:
						case eCoverType.COVER_CROUCH:
							SetState( ePlayerStates.PCS_COVER_CROUCH );
							break;
						
						case eCoverType.COVER_WALL_LEFT:
						case eCoverType.COVER_WALL_WALK_OUT_LEFT:
						case eCoverType.COVER_WALL_ROLL_LEFT:
							SetState( ePlayerStates.PCS_COVER_WALL_LEFT );
							break;
						
						case eCoverType.COVER_WALL_RIGHT:
						case eCoverType.COVER_WALL_WALK_OUT_RIGHT:
						case eCoverType.COVER_WALL_ROLL_RIGHT:
							SetState( ePlayerStates.PCS_COVER_WALL_RIGHT );
							break;
					}
					return true;
				}
			}
		}
		
		
		// The wait is consumed on the node component itself, so 0.5 at a 0.02 step holds for 25
		// steps and is not restored.
		if( m_routeNodeRefer.m_current.GetComponent<RouteNode>().m_waitFor > 0.0f ) {
			m_routeNodeRefer.m_current.GetComponent<RouteNode>().m_waitFor -= Time.fixedDeltaTime;
			return true;
		}
		
		
		return false;
	}
	
	public bool IsMoving() {
		
		// Compares with the position recorded at the start of the last FixedUpdate; less than
		// 0.001 counts as still.
		if( (m_lastPosition - this.transform.position).magnitude < 0.001f ) {
			return false;
		}
			
		return true;
	}
	
	/// <summary>
	/// Order per step: load gate, record position, require route and node, poll input, evaluate
	/// enemies once, run the state update, count down the kill pause, apply the desired state.
	/// </summary>
	void FixedUpdate()
	{
		if( !Startup.g_loaded ) {
			return;
		}
		
		m_lastPosition = this.transform.position;
		
		if( ( m_routeNodeRefer.m_current == null ) || ( m_routeRefer.m_current == null ) ) {
			return;
		}
		
		
		// On Android and iPhone, the Cover button is not polled here.
		if( ( Application.platform == RuntimePlatform.Android ) || ( Application.platform == RuntimePlatform.IPhonePlayer ) ) {
			
		} else {
			
			if( Input.GetButtonDown("Cover") ) {
					m_PlayerData.CrouchButton();
			}
		}
			
		bool aAreThereEnemyToKill = AreThereEnemyToKill();
		
		if( !aAreThereEnemyToKill ) {
			if( Globals.eGameMode != GameMode.ARCADE_MODE ) {
				// Outside arcade mode, cover status is cleared while no enemies remain.
				m_PlayerData.SetCoverStatus(false);	
			}
		}
			
		switch( m_currentState ) {
			
			case ePlayerStates.PCS_NONE:
			default:
				UpdateNone();
			
				break;
			
			case ePlayerStates.PCS_COVER_CROUCH:
				UpdateCoverCrouch();
				// With no enemies left, the cover state requests NONE and the target advances to
				// the next node.
				if( !aAreThereEnemyToKill ) {
					SetState( ePlayerStates.PCS_NONE );
					MoveTowardsNextRouteNode();
				}
				
				break;
			
			case ePlayerStates.PCS_COVER_WALL_LEFT:
				UpdateCoverWallLeft();
				if( !aAreThereEnemyToKill ) {
					SetState( ePlayerStates.PCS_NONE );
					MoveTowardsNextRouteNode();
				}
			
				break;
			
			case ePlayerStates.PCS_COVER_WALL_RIGHT:
				UpdateCoverWallRight();
				if( !aAreThereEnemyToKill ) {
					SetState( ePlayerStates.PCS_NONE );
					MoveTowardsNextRouteNode();
				}
			
				break;
		}
		
		m_lastEnemyKilled -= Time.fixedDeltaTime;
		m_lastEnemyKilled = Mathf.Max( 0, m_lastEnemyKilled );
		
		SetDesiredState();
	}
	
	#endregion
	/// <summary>
	/// A positive forceMoveAfter on the current cover counts down. On reaching zero it returns
	/// false once and, outside arcade mode, zeroes the enemy count; later calls skip the countdown.
	/// Otherwise it is true while enemies remain or the kill pause is running.
	/// </summary>
	bool AreThereEnemyToKill() {
		
		RouteCover cover = GetRouteCover();
		
		if( cover ) {
			m_isCoverPresent = true;
			
			if( cover.m_forceMoveAfter > 0.0f ) {
				// Inside FixedUpdate, Time.deltaTime equals the fixed step, so 3 seconds last 150
				// steps at 0.02.
				cover.m_forceMoveAfter -= Time.deltaTime;
				
				if( cover.m_forceMoveAfter <= 0.0f ) {
					if( Globals.eGameMode == GameMode.ARCADE_MODE ) {
						// resetting the count here would interfere with the endless mode enemy kill count
					} else {
						m_enemyToKill = 0;
					}
					return false;
				}
			}
		} else {
			m_isCoverPresent = false;
		}
		
		if( m_enemyToKill > 0 ) {
			return true;
		}
        
        if( m_lastEnemyKilled > 0.0f )
		  return true;
		
		return false;
	}
	
	void SetDesiredState() {
		
		// A change stamps the realtime clock; the switch cases perform no extra work.
		if( m_desiredState != m_currentState ) {
			m_lastStateChangedAt = Time.realtimeSinceStartup;
			m_currentState       = m_desiredState;
			
			switch( m_currentState ) {
				
				case ePlayerStates.PCS_NONE:
				default:
					break;
				
				case ePlayerStates.PCS_COVER_CROUCH:
					break;
				
				case ePlayerStates.PCS_COVER_WALL_LEFT:
					break;
				
				case ePlayerStates.PCS_COVER_WALL_RIGHT:
					break;
			}
		}
	}
	
	public int GetEnemyCount() {
		return m_enemyToKill;
	}
	
	public void OnApplicationQuit() {
		
		Globals.DEBUG_LOG(">>>>>>>>>>>>>>>>>    OnApplicationQuit  <<<<<<<<<<<<<<<<<<< ");
	}
}
