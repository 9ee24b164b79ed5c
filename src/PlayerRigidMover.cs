/*
 * Pushes a rigidbody toward a separate follower object in each physics step, on the horizontal
 * plane only, at a speed chosen from the follower's movement mode. Start reads the speeds from
 * PlayerGlobals, and SecondInit finds the follower and the car-level flag. FixedUpdate does
 * nothing until SecondInit has set m_started and Startup reports loaded. Velocity is corrected
 * through clamped velocity-change forces rather than set directly. Other code can ask whether the
 * player is trying to run, is running, or is crouched in cover, and crouch cover also switches off
 * the upper-body collider.
 */
using UnityEngine;

public class PlayerRigidMover : MonoBehaviour {
	public Transform m_upperBody;
	public Transform m_lowerBody;
    GameObject m_pathFollower = null;
	private RouteFollower m_routeFollower = null;
    private float m_walkSpeed = 1.0f;    
    private float m_runSpeed = 2.0f;
    private float m_crouchSpeed = 0.5f;
	private bool m_crouching = false;
    private bool m_started = false;
	private CapsuleCollider m_capsule;
	public GameObject m_upperCapsule;
	public float m_capsuleStanding = 1.8f;
	public float m_capsuleCrouched = 0.9f;
	private bool m_isCarLevel;
	private bool m_carCover;
	private PlayerData m_PlayerData;
	
    void Start( )
    {
		m_PlayerData = PlayerData.Instance;
		m_walkSpeed = PlayerGlobals.gBodySpeedWalk;
		m_runSpeed = PlayerGlobals.gBodySpeedRun;
		m_crouchSpeed = PlayerGlobals.gBodySpeedCrouched;
		
		m_capsule = GetComponent<CapsuleCollider>();
    }
    
	private void SecondInit()
	{
        Startup startup = GameObject.Find("Startup").GetComponent<Startup>();
		m_isCarLevel = startup.m_IsCarLevel;
		
        m_started = true;
        m_pathFollower = GameObject.Find("PlayerFollower");
		if( m_pathFollower )
		{
			m_routeFollower = m_pathFollower.GetComponent<RouteFollower>();
		}
    }

    /// <summary>
    /// Being in cover overrides every mode with the cover speed. Otherwise crouch, run and any
    /// other mode map to the crouch, run and walk speeds. m_crouching is true only after a crouched
    /// mode.
    /// </summary>
    void GetMotion( out float speed )
    {
        float segT = 0;
        eMovementMode forceMode = m_routeFollower.GetMotionFactors(out segT);

        switch( forceMode )
        {
            case eMovementMode.MM_CROUCHED:
                if (m_PlayerData.IsInCover())
                {
                    speed = PlayerGlobals.gBodySpeedCover;
                }
                else
                {
                    speed = m_crouchSpeed;
                }
				m_crouching = true;
                break;                

            case eMovementMode.MM_RUN:
                if (m_PlayerData.IsInCover())
                {
                    speed = PlayerGlobals.gBodySpeedCover;
                }
                else
                {
                    speed = m_runSpeed;
                }
                m_crouching = false;
                break;

            case eMovementMode.MM_NORMAL:
            default:
                if (m_PlayerData.IsInCover())
                {
                    speed = PlayerGlobals.gBodySpeedCover;
                }
                else
                {
                    speed = m_walkSpeed;
                }
                m_crouching = false;
                break;
        }
    }

    void FixedUpdate( )
    {
        if( !m_started )
        {
            return;
        }		
		
        if( !Startup.g_loaded )
        {
            return;
        }

        if (m_pathFollower == null)
        {
			return;
		}
		
		// Crouching in cover disables the upper capsule's collider, so the upper body stops
		// colliding.
		if( IsCrouchCover() )
		{
			m_upperCapsule.collider.enabled = false;
		} else {
			m_upperCapsule.collider.enabled = true;
		}
		
        Vector3 motion;
        motion = m_pathFollower.transform.position - transform.position;
        motion.y = 0;

        float mag = motion.magnitude;
        float speed;
        GetMotion( out speed );
        
        // Beyond one unit the step is normalized to full speed. Within one unit it scales with
        // distance: at 0.5 units and walk speed 5 the target is 2.5, so the body eases to a stop
        // on the follower.
        if( mag > 1.0f )
        {
            motion.Normalize();
            motion *= speed;            
        }
        else 
        {
            motion *= speed;
        }

		Vector3 vel = new Vector3( motion.x, 0, motion.z );
		Vector3 rig = this.rigidbody.velocity;
		Vector3 diff = vel - rig;
		
		// Each horizontal axis of the correction is capped at 10 per step. With a target x of 6.5
		// and a current x of -5, the change is 10 rather than 11.5. Vertical velocity is left to
		// physics.
		float maxUp = 10.0f;
		
		diff.x = Mathf.Clamp( diff.x, -maxUp, maxUp );
		diff.z = Mathf.Clamp( diff.z, -maxUp, maxUp );
	
		diff.y = 0.0f;
        this.rigidbody.AddForce( diff, ForceMode.VelocityChange );        			
    }
    
    public float GetRunVelocity()
    {
		return 3.0f;
    }
    
    public float GetWalkVelocity()
    {
		return 1.5f;
    }
    
    public bool IsTryingToRun()
    {
        if( !m_routeFollower )
        {
            return false;
        }
        
        float segT = 0;
        eMovementMode forceMode = m_routeFollower.GetMotionFactors(out segT);
        if( forceMode == eMovementMode.MM_RUN )
        {
			return true;
        }
        
        return false;
    }    

    public bool IsRunning()
    {
        if( !m_routeFollower )
        {
            return false;
        }
        
        float segT = 0;
        eMovementMode forceMode = m_routeFollower.GetMotionFactors(out segT);
        
        if( forceMode == eMovementMode.MM_RUN )
        {
			// Running needs run mode and a rigidbody speed above 2.5, which is the fixed 3.0 run
			// velocity minus a 0.5 margin.
			if( GetRigidVelocity() > (GetRunVelocity()-0.5f) )
			return true;
        }
        
        return false;
    }
    
    public void SwitchCarCover()
    {
		m_carCover = !m_carCover;
    }

    public bool IsCrouchCover()
    {
		// On car levels the result is only the toggle flipped by SwitchCarCover. Elsewhere it
		// needs both the follower's crouch-cover state and PlayerData reporting cover.
		if( m_isCarLevel )
		{
			return m_carCover;
		}
		
		if( !m_routeFollower )
        {
            return false;
        }
		
        if( m_routeFollower.GetCurrentState() == ePlayerStates.PCS_COVER_CROUCH && m_PlayerData.IsInCover() )
        {
			return true;
        }
        
        return false;
    }    
	
	public Vector3 GetRigidVelocityVector(){ return this.rigidbody.velocity; }	
	public float GetRigidVelocity(){ return this.rigidbody.velocity.magnitude; }
}
