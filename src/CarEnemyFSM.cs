/*
 * Runs the cooldown and fire cycle for CarEnemyAI1. CarEnemyStateManager keeps one object per
 * state in a dictionary keyed by eCarEnemyStates and uses ECS_COUNT to mean no state. On every
 * switch it calls Leave on the old state and Enter on the new one. Each state copies a min and max
 * time from the AI in Init, arms its TimeRange on Enter, and switches to the other state in Update
 * once the timer reports true, so the two alternate for as long as Update is called. The file also
 * holds a component that keeps facing the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarEnemyFSM
{
	public CarEnemyFSM()
	{
	}

    //----------------------------------------------------------------------------------------------
    private List<CarEnemyState> m_states;
        
    private EnemyState m_nextState;
    private EnemyState m_currentState;
    private EnemyState m_lastState;
    
    //----------------------------------------------------------------------------------------------
    public EnemyState CurrentState { get { return m_currentState; } }
    public EnemyState LastState { get { return m_lastState; } }
}

/// <summary>
/// Turns its own transform toward the object named Player every frame. Update does not check for
/// null, so Start must find that object.
/// </summary>
public class CarEnemyCollider: MonoBehaviour
{
	public CarEnemyCollider()
	{
	}

    private GameObject m_Target = null;
    
    //----------------------------------------------------------------------------------------------
    void Start()
    {
        //----------------------------------------------------
        m_Target = GameObject.Find("Player");
    }

    //----------------------------------------------------------------------------------------------
    void Update()
    {
        //----------------------------------------------
        transform.LookAt(m_Target.transform.position);
    }
}

public class CarEnemyStateManager
{
	public CarEnemyStateManager()
	{
	}

    Dictionary<eCarEnemyStates, CarEnemyState> m_CarEnemyStates = null;
    /// <summary>
    /// This back-reference lets the states read the AI's time ranges and call ResetAim and
    /// PlayIdleAnimation.
    /// </summary>
    public CarEnemyAI1 m_CarEnemyAI = null;
    /// <summary>
    /// ECS_COUNT marks no active state, so the first SetState skips Leave and Update does nothing
    /// until then.
    /// </summary>
    private eCarEnemyStates m_CurrentState = eCarEnemyStates.ECS_COUNT;
    
    //------------------------------------------------------------------------------------------
    public void InitCarEnemyStateManager(CarEnemyAI1 a_CarEnemyAI)
    {
        //------------------------------------------------------
        m_CarEnemyAI = a_CarEnemyAI;
           
        //------------------------------------------------------
        m_CarEnemyStates = new Dictionary<eCarEnemyStates, CarEnemyState>();
        m_CarEnemyStates[eCarEnemyStates.ECS_FIRE] = new CarEnemyState_Fire(this);
        m_CarEnemyStates[eCarEnemyStates.ECS_COOLDOWN] = new CarEnemyState_CoolDown(this);
        // Assumes the two entries above cover every enum value below ECS_COUNT; any other value
        // would throw KeyNotFoundException. Init reads the AI's periods, so they must be set
        // before this call.
        for (int i = 0;i<(int)eCarEnemyStates.ECS_COUNT;++i)
        {
            m_CarEnemyStates[(eCarEnemyStates)i].Init();
        }

    }

    //------------------------------------------------------------------------------------------
    public void SetState(eCarEnemyStates a_CarEnemyState)
    {
        //------------------------------------------------------
        if (m_CurrentState != eCarEnemyStates.ECS_COUNT)
            m_CarEnemyStates[m_CurrentState].Leave();

        //------------------------------------------------------
        m_CurrentState = a_CarEnemyState;
        // Setting the current state again still runs Leave and then Enter, which restarts its
        // timer.
        m_CarEnemyStates[m_CurrentState].Enter();
    }

    //------------------------------------------------------------------------------------------
    public void Update()
    {
        if (m_CurrentState != eCarEnemyStates.ECS_COUNT)
            m_CarEnemyStates[m_CurrentState].Update();
    }

    //------------------------------------------------------------------------------------------
    public eCarEnemyStates GetCurrentState()
    {
        return m_CurrentState;
    }
}

/// <summary>
/// Subclasses set their id, name and timer in Init. SetTime only stores the range, which takes
/// effect at the next Enter.
/// </summary>
public abstract class CarEnemyState
{
    protected TimeRange m_timer = null;
    protected float m_MinTime = 0.0f;
    protected float m_MaxTime = 0.0f;
    protected CarEnemyStateManager m_CarEnemyStateManager = null;
    protected eCarEnemyStates m_stateID = eCarEnemyStates.ECS_COUNT;
    protected string m_stateName = "none";

    //------------------------------------------------------------------------------------------
    public CarEnemyState(CarEnemyStateManager a_CarEnemyStateManager)
    {
        m_CarEnemyStateManager = a_CarEnemyStateManager;
    }

    //------------------------------------------------------------------------------------------
    public virtual void Init()
    {
    }

    //------------------------------------------------------------------------------------------
    public virtual void Enter()
    {
        // Both shown subclasses override Enter without calling base, so this log runs only for a
        // state that does not override it.
        Globals.DEBUG_LOG("WHy m here??");
    }

    //------------------------------------------------------------------------------------------
    public virtual void Leave()
    {
    }

    //------------------------------------------------------------------------------------------
    public virtual void Update()
    {
    }
}

public class CarEnemyState_Fire: CarEnemyState
{
    public CarEnemyState_Fire(CarEnemyStateManager a_CarEnemyStateManager) : base(a_CarEnemyStateManager)
    {
    }

    public override void Init()
    {
        m_stateID = eCarEnemyStates.ECS_FIRE;
        m_stateName = "Car Enemy State Fire";
        m_timer = new TimeRange();
        // Copies the AI's fire period range once, so later changes on the AI do not reach this
        // timer.
        SetTime(m_CarEnemyStateManager.m_CarEnemyAI.m_MinFirePeriodRange, m_CarEnemyStateManager.m_CarEnemyAI.m_MaxFirePeriodRange);
        
    }

    public void SetTime(float a_MinTime, float a_MaxTime)
    {
        m_MinTime = a_MinTime;
        m_MaxTime = a_MaxTime;
    }

    public override void Enter()
    {
        // Re-arms the timer from the stored range on each entry, and ResetAim re-centres the aim
        // for the new burst.
        m_timer.Set(m_MinTime, m_MaxTime);
        m_CarEnemyStateManager.m_CarEnemyAI.ResetAim();
    }

    public override void Leave()
    {
    }

    public override void Update()
    {
        // When the timer reports true the burst ends. SetState calls Leave on this state while its
        // Update is still running, and Leave does nothing here.
        if (m_timer.Update() == true)
        {
            m_CarEnemyStateManager.SetState(eCarEnemyStates.ECS_COOLDOWN);
        }
    }
}

public class CarEnemyState_CoolDown: CarEnemyState
{
    public CarEnemyState_CoolDown(CarEnemyStateManager a_CarEnemyStateManager) : base(a_CarEnemyStateManager)
    {
    }

    public override void Init()
    {
        m_stateID = eCarEnemyStates.ECS_COOLDOWN;
        m_stateName = "Car Enemy State Cool Down";
        m_timer = new TimeRange();
        SetTime(m_CarEnemyStateManager.m_CarEnemyAI.m_MinCoolDownPeriodRange, m_CarEnemyStateManager.m_CarEnemyAI.m_MaxCoolDownPeriodRange);
    }
    
    public void SetTime(float a_MinTime, float a_MaxTime)
    {
        m_MinTime = a_MinTime;
        m_MaxTime = a_MaxTime;
    }

    public override void Enter()
    {
        m_timer.Set(m_MinTime, m_MaxTime);
    }

    public override void Leave()
    {
    }

    public override void Update()
    {
        if (m_timer.Update() == true)
        {
            // Idle is crossfaded before the switch so the enemy rises as firing starts. The switch
            // to fire happens even when CanShootNow is false; the AI then simply does not shoot.
            m_CarEnemyStateManager.m_CarEnemyAI.PlayIdleAnimation();
            m_CarEnemyStateManager.SetState(eCarEnemyStates.ECS_FIRE);
        }
    }
}
