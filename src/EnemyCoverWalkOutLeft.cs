/*
 * Drives an enemy that walks to a cover node, then repeatedly strafes sideways out of cover to
 * fire and strafes back, choosing in SS_THINK which way to go next. FollowFollower takes the
 * target speed and an angle offset: strafes use plus or minus 90, and m_reversed swaps the signs.
 * SS_THINK picks a direction by comparing the enemy's distance to the cover node with its distance
 * to the current node. Here every strafe ends in StartThinking, which resets both timers.
 * IncreamentCoverCount returning true ends the cycle in SS_MOVING_ON.
 */
using UnityEngine;

public class EnemyCoverWalkOutLeft : EnemyCoverBase
{
    protected enum eSubStates
    {
        SS_TAKE_COVER,
        SS_THINK,
        SS_STRAFE_LEFT,
        SS_STRAFE_RIGHT,
        SS_MOVING_ON,
        SS_COUNT
    }

    /// <summary>
    /// False strafes out with +90 and back with -90; true swaps them.
    /// </summary>
    protected bool m_reversed;
    protected eSubStates m_subStates;
    /// <summary>
    /// Target speed while strafing; subclasses may set a roll speed instead.
    /// </summary>
    protected float m_moveSpeed;

    public EnemyCoverWalkOutLeft(int id, string name, GameObject enemy, GameObject follower) : base(id, name, enemy, follower)
    {
        m_moveSpeed = EnemyGlobal.fEnemyBase_StrafeSpeed;
        m_reversed = false;
        SetPrimaryAnimation (m_followerComp.GetCurrentNodeMoveAnim ());
        m_subStates = eSubStates.SS_TAKE_COVER;
        SetSecondaryAnimation (EnemyGlobal.gAnimIdle);
        SetThirdAnimation (EnemyGlobal.gAnimStrafeLeft);
        SetForthAnimaiton (EnemyGlobal.gAnimStrafeRight);
        m_coverTime = new TimeRange ();
        m_coverOutTime = new TimeRange ();
        m_coverTime.Set (EnemyGlobal.gCoverTimeWalkCover.x, EnemyGlobal.gCoverTimeWalkCover.y);
        m_coverOutTime.Set (EnemyGlobal.gCoverOutTimeWalkCover.x, EnemyGlobal.gCoverOutTimeWalkCover.y);
    }

    protected override void PlayPrimaryAnimation()
    {
        if (PlayFireAnimation ())
            return;

        if (m_primaryAnimation != EnemyGlobal.gAnimNone)
        {
            // The 0.01 s crossfade makes clip changes nearly instant.
            m_enemyBase.m_enemyModel.animation.CrossFade (m_primaryAnimation, 0.01f);
        }
    }
    protected override void PlaySecondaryAnimation()
    {
        if (PlayFireAnimation ())
            return;
        if (m_secondaryAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade (m_secondaryAnimation, 0.01f);
        }
    }

    protected override void PlayForthAnimation()
    {
        if (PlayFireAnimation ())
            return;
        if (m_forthAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade (m_forthAnimation, 0.01f);
        }        
    }

    protected override void PlayThirdAnimation()
    {
        if (PlayFireAnimation ())
            return;
        if (m_thirdAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade (m_thirdAnimation, 0.01f);
        }
    }

    /// <summary>
    /// Used on arrival and after every strafe; sets the state directly and restarts both timers, so
    /// SS_THINK waits a full m_coverTime.
    /// </summary>
    protected void StartThinking()
    {
        m_subStates = eSubStates.SS_THINK ;
        m_coverTime.Reset();
        m_coverOutTime.Reset ();
    }

    public override void Update()
    {
        switch (m_subStates)
        {
            case eSubStates.SS_MOVING_ON:
                break;
            case eSubStates.SS_TAKE_COVER:
                m_targetSpeed = m_followerComp.GetCurrentSpeed ();
                // Follows at the follower's own speed with no offset until FollowFollower returns
                // true.
                if(FollowFollower (m_targetSpeed,0))
                {
                    StartThinking();
                }
                PlayPrimaryAnimation ();
                break;
            case eSubStates.SS_THINK:
                // Example: 4 units from the cover node and 1 from the current node gives 4 > 1, so
                // the enemy waits m_coverTime and strafes out. Otherwise the cover count is
                // checked at once, and the enemy strafes back or leaves.
                if((m_enemy.transform.position - m_followerComp.GetCoverNode ().transform.position).magnitude > (m_enemy.transform.position - m_followerComp.GetCurrentNode ().transform.position).magnitude )
                {
                    if (m_coverTime.Update ())
                    {
                        UpdateRemoveAtHealth();
                        InitiateFire(false);
                        m_followerComp.TakeCover (true);
                        // Both timers restart so the strafe-out phase times from zero.
                        m_subStates = eSubStates.SS_STRAFE_LEFT;
                        m_coverTime.Reset ();
                        m_coverOutTime.Reset ();
                    }
                }
                else if (!IncreamentCoverCount ())
                {
                    m_followerComp.TakeCover (false);
                    m_subStates = eSubStates.SS_STRAFE_RIGHT;
                    m_coverTime.Reset ();
                    m_coverOutTime.Reset ();        
                }
                else
                {
                    m_subStates = eSubStates.SS_MOVING_ON;
                }
                // Set on every SS_THINK frame, whichever branch was taken.
                m_targetSpeed = EnemyGlobal.gEnemyAnimMoveMinStart;
                PlaySecondaryAnimation ();
                break;
            case eSubStates.SS_STRAFE_LEFT:
            {
                OrientAtCover(0);
                m_targetSpeed = m_moveSpeed;
                if(!m_reversed)
                {
                    // The strafe clip plays until FollowFollower returns true; after that the
                    // enemy idles for m_coverOutTime before considering a return.
                    if(FollowFollower (m_targetSpeed,90))
                    {
                        if (m_coverOutTime.Update ())
                        {
                            // An ongoing fire keeps resetting m_waitAfterFire, so thinking resumes
                            // only once that delay has passed since firing, and not while hurting.
                            if (IsFiring())
                            {
                                UpdateFireAnticipation ();
                                m_waitAfterFire.Reset ();
                            }
                            else if(!IsHurting() && m_waitAfterFire.Update())
                            {
                                StartThinking ();   
                            }
                        }
                        PlaySecondaryAnimation ();
                    }
                    else
                    {
                        PlayThirdAnimation ();
                    }
                }
                else
                {
                    // Same as above, with the offset negated for the reversed variant.
                    if(FollowFollower (m_targetSpeed,-90))
                    {
                        if (m_coverOutTime.Update ())
                        {
                            if (IsFiring())
                            {
                                UpdateFireAnticipation ();
                                m_waitAfterFire.Reset ();
                            }
                            else if(!IsHurting() && m_waitAfterFire.Update())
                            {
                                StartThinking ();   
                            }
                        }
                        PlaySecondaryAnimation ();
                    }
                    else
                    {
                        PlayThirdAnimation ();
                    }
                }
            }
                break;
            case eSubStates.SS_STRAFE_RIGHT:
            {
                OrientAtCover(0);
                m_targetSpeed = m_moveSpeed;
                // Strafes back with the opposite offset and returns to SS_THINK on arrival,
                // playing the fourth clip throughout.
                if(!m_reversed)
                {
                    if(FollowFollower (m_targetSpeed,-90))
                    {
                        StartThinking();
                    }
                }
                else
                {
                    if(FollowFollower (m_targetSpeed,90))
                    {
                        StartThinking();
                    }
                }
                PlayForthAnimation ();
            }
                break;
            default:
                break;
        }
    }

    public override void Enter()
    {
        base.Enter ();
        SetPrimaryAnimation (m_followerComp.GetCurrentNodeMoveAnim ());
        // Starts each entry with TakeCover(false), the same call made when strafing back.
        m_followerComp.TakeCover (false);

        RouteCover cover = m_followerComp.GetCoverNode ().GetComponent<RouteCover> ();

        if (cover == null)
        {
            return;
        }

        // Node ranges apply only when both bounds are non-negative; ScaleCoverTime then adjusts
        // whichever ranges are in effect.
        if (cover.m_coverTime.x >= 0.0f && cover.m_coverTime.y >= 0.0f)
        {
            m_coverTime.Set (cover.m_coverTime.x, cover.m_coverTime.y);
        }

        if (cover.m_coverOutTime.x >= 0.0f && cover.m_coverOutTime.y >= 0.0f)
        {
            m_coverOutTime.Set (cover.m_coverOutTime.x, cover.m_coverOutTime.y);
        }

        ScaleCoverTime ();
    }
}
