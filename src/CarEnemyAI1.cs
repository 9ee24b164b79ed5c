/*
 * Drives a gunman riding in a car. Each frame it turns toward the object named Player, while a
 * CarEnemyStateManager alternates between cooldown and fire states. In cooldown it crouches. In
 * fire it shoots raycast bullets at a fixed rate, but only after an outside caller has enabled
 * shooting through CanShootNow. Each shot plays a sound, arms a muzzle flash that LateUpdate shows
 * and hides, widens the aim with a random offset, damages the player when the player layer is hit,
 * and launches a pooled tracer coloured by the current weapon. Hurt clips pause firing and
 * crouching, and DieBitch passes death on to an AICar higher in the hierarchy.
 */
using UnityEngine;

//******************************************************************
// Car enemy AI class...
//******************************************************************
public class CarEnemyAI1: MonoBehaviour
{
    /// <summary>
    /// Found by name in Start and dereferenced in every Update, so a scene without an object named
    /// Player fails on the first frame.
    /// </summary>
    private GameObject m_Target = null;
    /// <summary>
    /// Taken from a direct child named Enemy; if several children match, the last one visited by
    /// the loop wins. Every animation call assumes it was found.
    /// </summary>
    private Animation m_AnimationComp = null;
        
    //----------------------------------------------------------------------------------------------
    public float m_FireRate = 10.0f;
        
        
    /// <summary>
    /// Created in Start. Update uses it without a null check, while Reset checks it so Reset can be
    /// called before Start.
    /// </summary>
    private CarEnemyStateManager m_CarEnemyStateManager = null;
    private float m_CoolDownPeriod = 0.0f;
    /// <summary>
    /// Each cooldown frame sets this to -0.5, so after a cooldown the fire state waits about half a
    /// second before shots can start.
    /// </summary>
    private float m_FirePeriod = 0.0f;
    /// <summary>
    /// Seconds accumulated since the last shot, compared with m_FireRate. It is not reset on state
    /// changes, so time left over from one burst counts toward the next shot.
    /// </summary>
    private float m_PreviousShotFired = 0.0f;
    /// <summary>
    /// Copied once by CarEnemyState_CoolDown.Init during Start; changing these later does not alter
    /// the cooldown timer.
    /// </summary>
    public float m_MinCoolDownPeriodRange = 0.0f;
    public float m_MaxCoolDownPeriodRange = 0.0f;
    public float m_FirePeriodRange = 0.0f;
    /// <summary>
    /// Copied once by CarEnemyState_Fire.Init during Start, like the cooldown range.
    /// </summary>
    public float m_MinFirePeriodRange = 0.0f;
    public float m_MaxFirePeriodRange = 0.0f;
        
    //----------------------------------------------------------------------------------------------
    private GameObject m_muzzleFlash = null;
    /// <summary>
    /// Seconds the flash stays visible after a shot. With 0.1 at 60 fps the renderer stays on for
    /// about six or seven LateUpdates.
    /// </summary>
    public float m_muzzleTime = 0.1f;
    private float m_muzzleTimer = 0.0f;
        
    //----------------------------------------------------------------------------------------------
    public Transform m_weaponsModel;
        
    //----------------------------------------------------------------------------------------------
    protected TracerManager m_tracerManager = null;
    /// <summary>
    /// Start sets this through EnableGun, and it is used only to pick the tracer colour.
    /// </summary>
    private eEnemyWeapon m_CurrnetWeapon = eEnemyWeapon.EW_NONE;
    private float m_fireInaccuracy = 0.0f;
    private int tracerCol = 0;
    public int m_DamagePerBullet = 5;
            
    //----------------------------------------------------------------------------------------------
    protected Vector3 m_fireVector = new Vector3();
        
    //----------------------------------------------------------------------------------------------
    public AnimationClip m_FireAnimation = null;
    /// <summary>
    /// Like m_FireAnimation, these clips are used by name without null checks, so each must be
    /// assigned.
    /// </summary>
    public AnimationClip m_IdleAnimation = null;
    public AnimationClip m_HurtAnimation = null;
    public AnimationClip m_CrouchAnimation = null;
    public AnimationClip m_HurtCrouchAnimation = null;

    //----------------------------------------------------------------------------------------------
    private bool m_CanShootNow = false;

    //----------------------------------------------------------------------------------------------
    void Start()
    {
        //----------------------------------------------------
        m_Target = GameObject.Find("Player");

        //----------------------------------------------------
        foreach(Transform child in transform)
            if(child.name == "Enemy")
                m_AnimationComp = child.GetComponent<Animation>();

        //----------------------------------------------------
        if (m_fireInaccuracy == 0.0f)
            m_fireInaccuracy = EnemyGlobal.gEnemyBase_FireInaccuracy;

        //----------------------------------------------------
        tracerCol = UnityEngine.Random.Range(0, 3);
        // Requires an object named TracerManager that carries a TracerManager component;
        // FireTracer takes its tracers from it.
        m_tracerManager = GameObject.Find("TracerManager").GetComponent<TracerManager>();
        // m_weaponsModel must be assigned, because EnableGun looks up the muzzle beneath it.
        EnableGun(eEnemyWeapon.EW_VIPER);
        //----------------------------------------------------
        
        m_CarEnemyStateManager = new CarEnemyStateManager();
        // The states' Init copies the min and max fire and cooldown periods from this component,
        // so those values must already be set here.
        m_CarEnemyStateManager.InitCarEnemyStateManager(this); 

        // The enemy starts crouched in cooldown. It reaches fire only when the cooldown timer
        // expires or CanShootNow(true) is called.
        m_CarEnemyStateManager.SetState(eCarEnemyStates.ECS_COOLDOWN);
    }

    //----------------------------------------------------------------------------------------------
    public void Reset()
    {
        // Returning to cooldown re-arms the cooldown timer.
        if (m_CarEnemyStateManager != null)
            m_CarEnemyStateManager.SetState(eCarEnemyStates.ECS_COOLDOWN);
        
        // Clearing the flag means a later CanShootNow(true) counts as a change and forces the fire
        // state again.
        m_CanShootNow = false;
    }

    //----------------------------------------------------------------------------------------------
    public void ResetAim()
    {
        // Called when the fire state is entered. It replaces the accumulated aim offset with one
        // fresh random offset, up to the inaccuracy on each axis, so each burst starts near the
        // player again.
        float _range = EnemyGlobal.gEnemyBase_FireInaccuracy;
        m_fireVector.Set(UnityEngine.Random.Range(-_range, _range), UnityEngine.Random.Range(-_range, _range), UnityEngine.Random.Range(-_range, _range));
    }

    //----------------------------------------------------------------------------------------------
    void Update()
    {
        //----------------------------------------------
        transform.LookAt(m_Target.transform.position); //This rotates the chest, not the gun.

        // Both checks are needed: the flag is set from outside, while the state machine keeps
        // alternating on its own timers even when shooting is disabled.
        if (m_CanShootNow)
        {
            if(m_CarEnemyStateManager.GetCurrentState() == eCarEnemyStates.ECS_FIRE)
            {
                m_FirePeriod += Time.deltaTime;

                if(m_FirePeriod >= 0.0f)
                {
                    //A playing hurt animation interrupts firing
                    if (this.IsHurting() == false)
                    {
                        // Shot timing advances only while no hurt clip plays, so a hit delays the
                        // next shot by the length of the clip.
                        m_PreviousShotFired += Time.deltaTime;

                        // With m_FireRate 10, a shot fires once ten unhurt seconds have
                        // accumulated. At most one shot fires per frame, and any overshoot is
                        // dropped by the reset below.
                        if (m_PreviousShotFired >= m_FireRate )
                        {
                            m_PreviousShotFired = 0.0f;
                            FireEx();
                        }
                    }
                }
            }
        }

        // Transitions happen only in the manager update at the end of this method, so the fire and
        // cooldown branches see the same state within one frame.
        if (m_CarEnemyStateManager.GetCurrentState() == eCarEnemyStates.ECS_COOLDOWN)
        {
            m_FirePeriod = -0.5f;

            if(this.IsHurting() == false)
            {
                // Crossfading every cooldown frame holds the crouch pose. It is skipped while a
                // hurt clip plays so that clip is not blended away.
                PlayCrouchAnimation();
            }
        }

        // Runs last, so a transition made by a state timer takes effect in the next frame's
        // branches.
        m_CarEnemyStateManager.Update();
    }

    //----------------------------------------------------------------------------------------------
    void LateUpdate() 
    {
        // Runs after Update, so a flash armed by a shot in this frame's Update shows in the same
        // frame.
        UpdateMuzzle();
    }

    //----------------------------------------------------------------------------------------------
    protected void DisableAllWeapons()
    {
        if (m_weaponsModel != null)
            m_weaponsModel.gameObject.SetActiveRecursively(false);
    }

    //----------------------------------------------------------------------------------------------
    protected void EnableGun(eEnemyWeapon id)
    {
        // Only records the weapon id and looks up the object named after the weapons model plus
        // Muzzle. The lookup result is dereferenced, so that object must exist.
        m_CurrnetWeapon = id;
        m_muzzleFlash = Utility.FindTransform(m_weaponsModel.gameObject, m_weaponsModel.gameObject.name + "Muzzle", false).gameObject;
    }

    //----------------------------------------------------------------------------------------------
    public void PlayFireSound()
    {
        // Plays at the muzzle position, so EnableGun must have set m_muzzleFlash first.
        EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.EnemyFire, m_muzzleFlash.transform.position, true);
    }

    //----------------------------------------------------------------------------------------------
    public void FireTracer(float lenghtToTraverl, Vector3 direction, Vector3 targetPos)
    {
        if(m_muzzleFlash == null)
        {
            return;
        }
        
        BulletTracer tracerScript = null;
        // The pool returns the object and fills tracerScript through ref. If either is null, no
        // tracer is drawn.
        GameObject tracerObj = m_tracerManager.GetTracer(eTracerType.TT_ENEMY, ref tracerScript);

        if(tracerObj != null && tracerScript != null)
        {
            tracerObj.SetActiveRecursively(true);
            // Normalized here, so callers may pass a direction of any nonzero length.
            direction.Normalize();

            Color _color;
            // For EW_NONE or any other id, the default branch uses the DesertEagle colour.
            switch (m_CurrnetWeapon)
            {
                case eEnemyWeapon.EW_DESERTEAGLE:
                    _color = EnemyWeaponConfig.gTracerColorDesertEagle;
                break;
            
                case eEnemyWeapon.EW_FALCON:
                    _color = EnemyWeaponConfig.gTracerColorFalcon;
                break;

                case eEnemyWeapon.EW_KRISS:
                    _color = EnemyWeaponConfig.gTracerColorKriss;
                break;

                case eEnemyWeapon.EW_RHINO:
                    _color = EnemyWeaponConfig.gTracerColorRhino;
                break;
            
                case eEnemyWeapon.EW_VIPER:
                    _color = EnemyWeaponConfig.gTracerColorViper;
                break;

                default:
                    _color = EnemyWeaponConfig.gTracerColorDesertEagle;
                break;
            }

            // The tracer starts at the muzzle and travels lenghtToTraverl units, which FireEx
            // shortens to the hit point.
            tracerScript.Shoot(GetTracerStartPos(), direction, lenghtToTraverl, m_muzzleFlash.transform.position, _color);
        }
        
    }

    //----------------------------------------------------------------------------------------------
    public Vector3 GetTracerStartPos()
    {
        return m_muzzleFlash.transform.position;
    }

    //----------------------------------------------------------------------------------------------
    void FireEx()
    {
        //----------------------------------------------------
        PlayFireSound();
        // The steps run in order: sound and flash, widen the aim offset, cast the ray, apply
        // damage, draw the tracer, then play the fire clip.
        EnableMuzzle();

        //----------------------------------------------------
        float _range = EnemyGlobal.gEnemyBase_FireInaccuracy;

        // Offsets add up during a burst as a random walk. With inaccuracy 0.5, ResetAim plus three
        // shots allow up to ±2.0 on each axis at the third shot.
        m_fireVector += new Vector3(UnityEngine.Random.Range(-_range, _range), UnityEngine.Random.Range(-_range, _range), UnityEngine.Random.Range(-_range, _range));

        //----------------------------------------------------
        float distToTravel = 100.0f;
        RaycastHit hit = new RaycastHit();
        // Aims at the player raised by the global look-at height, then shifted by the accumulated
        // offset.
        Vector3 target = EnemyGlobal.gPlayer.transform.position + Vector3.up * EnemyGlobal.gEnemyLookatHeight;
        target += m_fireVector;

        // The direction starts at the muzzle, not at the body that LookAt turns, so where the
        // muzzle sits affects accuracy.
        Vector3 direction = target - GetTracerStartPos();
        direction.Normalize();

        // Drawn 200 units long, twice the ray's reach.
        Debug.DrawLine(GetTracerStartPos(), GetTracerStartPos() + (direction * 200.0f)); //Debug where raycasts are

        // The ray reaches 100 units; on a miss the tracer still flies the full 100.
        if (Physics.Raycast(GetTracerStartPos(), direction, out hit, distToTravel) == true)
        {
            // Trims the tracer to whatever was struck, even when it is not the player.
            distToTravel = (hit.point - GetTracerStartPos()).magnitude;
            
            // Only the struck transform's layer is compared, so anything on another layer blocks
            // the damage.
            if (hit.transform.gameObject.layer == EnemyGlobal.gPlayerLayer)
            {
                EnemyGlobal.gPlayerDamage.OnHurt(m_DamagePerBullet, transform.position, "none", eDamageType.DT_BULLET, hit.point);
            }
        }

        //----------------------------------------------------
        FireTracer(distToTravel, direction, target);

        // Play stops other clips in the same layer by default, so each shot replaces the current
        // pose with the fire clip.
        m_AnimationComp.Play(m_FireAnimation.name);
    }

    //----------------------------------------------------------------------------------------------
    public void EnableMuzzle()
    {
        // Restarts the countdown, so a new shot inside the flash window extends it.
        m_muzzleTimer = m_muzzleTime;
    }

    //----------------------------------------------------------------------------------------------
    void UpdateMuzzle()
    {
        // The renderer stays on while the timer is not negative and is switched off once after it
        // drops below zero; the enabled check avoids writing it every frame.
        if(m_muzzleTimer >= 0.0f)
        {
            m_muzzleFlash.renderer.enabled = true;
            
            m_muzzleTimer -= Time.deltaTime;
        }
        else if(m_muzzleFlash.renderer.enabled == true)
        {
            m_muzzleFlash.renderer.enabled = false;
        }
    }

    //----------------------------------------------------------------------------------------------
    //Car Enemy AI Animation States
    //----------------------------------------------------------------------------------------------
    //COP_LAZER
    public virtual void PlayHurtAnimation()
    {
        if (m_AnimationComp == null)
        {
            Globals.DEBUG_LOG("What the fuck");
        }
        
        // During cooldown, when the enemy crouches, the crouched hurt clip is chosen; otherwise
        // the standing one. Rewind before Play restarts a clip that is already playing when
        // another hit lands.
        if (m_CarEnemyStateManager.GetCurrentState() == eCarEnemyStates.ECS_COOLDOWN)
        {
            m_AnimationComp.Rewind(m_HurtCrouchAnimation.name);
            m_AnimationComp.Play(m_HurtCrouchAnimation.name);
        } else {
            m_AnimationComp.Rewind(m_HurtAnimation.name);
            m_AnimationComp.Play(m_HurtAnimation.name);
        }
    }

    //COP_LAZER
    public virtual void PlayIdleAnimation()
    {
        m_AnimationComp.CrossFade( m_IdleAnimation.name );
    }

    //COP_LAZER
    public virtual void PlayCrouchAnimation()
    {
        // 0.4 second blend, called every cooldown frame while no hurt clip plays.
        m_AnimationComp.CrossFade(m_CrouchAnimation.name, 0.4f);
    }

    //----------------------------------------------------------------------------------------------
    //COP_LAZER 
    //This function is called on the last frame of the animation, thus existing the enemy. 
    //Since we are using carenemyai.cs file to control enemy states, we need to act as a insermediate connecting it with AICar.cs
    public void DieBitch()
    {
        // Walks up exactly seven parents. If the hierarchy depth changes, GetComponent reads
        // another object or returns null, and the call below throws.
        AICar AICarScript = transform.parent.parent.parent.parent.parent.parent.parent.GetComponent<AICar>();
                //CarEnemyAI1 is attached to the chest of the enemy. This is the script we needed to get the dead status, parent is Cop chest (or left/right shoulder), then enemystate, then enemy, then blend (or blenders), then PoliceCar2, then AI0(hiddentouchobject)

        AICarScript.DieBitch();
    }

    //----------------------------------------------------------------------------------------------
    public void CanShootNow(bool a_CanShootNow)
    {
        // Acts only on a change. True enters fire at once, cutting a cooldown short and resetting
        // the aim; false only clears the flag, and the state machine keeps cycling.
        if (m_CanShootNow != a_CanShootNow)
        {
            m_CanShootNow = a_CanShootNow;

            if(m_CanShootNow == true)
            {
                m_CarEnemyStateManager.SetState(eCarEnemyStates.ECS_FIRE);
            }
        }
    }
    
    //----------------------------------------------------------------------------------------------
    private bool IsHurting()
    {
        // True while either hurt clip plays; Update uses this to pause shot timing and crouch
        // crossfades.
        if(m_AnimationComp.IsPlaying(m_HurtAnimation.name) == true || m_AnimationComp.IsPlaying(m_HurtCrouchAnimation.name) == true)
            return true;
  
        return false;
    }
}
