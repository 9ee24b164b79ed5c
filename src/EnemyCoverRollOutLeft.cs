/*
 * Drives an enemy that rolls sideways out of cover while crouched, fires, and rolls back, reusing
 * the walk-out sub-states and Enter. The constructor replaces the walk defaults with roll speed,
 * crouched roll clips and roll cover timings; Enter can still override those with the cover node's
 * ranges. Update rewrites the strafe logic with one offset expression: m_reversed ? -90 : 90 for
 * rolling out, and the opposite for rolling back. A subclass therefore only needs to flip
 * m_reversed. Each Play override gives a firing animation precedence and crossfades over 0.1 s.
 */
using UnityEngine;

public class EnemyCoverRollOutLeft : EnemyCoverWalkOutLeft
{
    public EnemyCoverRollOutLeft(int id, string name, GameObject enemy, GameObject follower) : base(id, name, enemy, follower)
    {
        m_reversed = false;
        m_moveSpeed = EnemyGlobal.gEnemyBase_RollSpeed;
        SetPrimaryAnimation (m_followerComp.GetCurrentNodeMoveAnim ());
        m_subStates = eSubStates.SS_TAKE_COVER;
        SetSecondaryAnimation (EnemyGlobal.gAnimCrouchIdle);
        SetThirdAnimation (EnemyGlobal.gAnimRollCrouchedLeft);
        SetForthAnimaiton (EnemyGlobal.gAnimRollCrouchedRight);
        // The base constructor already created both timers; only their ranges are replaced here.
        m_coverTime.Set (EnemyGlobal.gCoverTimeRollCover.x, EnemyGlobal.gCoverTimeRollCover.y);
        m_coverOutTime.Set (EnemyGlobal.gCoverOutTimeRollCover.x, EnemyGlobal.gCoverOutTimeRollCover.y);
    }

    protected override void PlayPrimaryAnimation()
    {
        if (PlayFireAnimation ())
            return;

        if (m_primaryAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade (m_primaryAnimation, 0.1f);
        }
    }
    protected override void PlaySecondaryAnimation()
    {
        if (PlayFireAnimation ())
            return;
        if (m_secondaryAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade (m_secondaryAnimation, 0.1f);
        }
    }
    
    protected override void PlayForthAnimation()
    {
        if (PlayFireAnimation ())
            return;
        if (m_forthAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade (m_forthAnimation, 0.1f);
        }        
    }
    
    protected override void PlayThirdAnimation()
    {
        if (PlayFireAnimation ())
            return;
        if (m_thirdAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade (m_thirdAnimation, 0.1f);
        }
    }

    public override void Update()
    {
        switch (m_subStates)
        {
            case eSubStates.SS_MOVING_ON:
                break;
            case eSubStates.SS_TAKE_COVER:
                m_targetSpeed = m_followerComp.GetCurrentSpeed ();
                if(FollowFollower (m_targetSpeed,0))
                {
                    StartThinking();
                }
                PlayPrimaryAnimation ();
                break;
            case eSubStates.SS_THINK:
                // Compares the enemy's distances: for example, 3 units from the cover node and 1
                // from the current node takes the timed roll-out branch. The reverse checks the
                // cover count at once, with no wait.
                if((m_enemy.transform.position - m_followerComp.GetCoverNode ().transform.position).magnitude > (m_enemy.transform.position - m_followerComp.GetCurrentNode ().transform.position).magnitude )
                {
                    // Rolling out starts only after m_coverTime elapses, with the health check,
                    // firing and TakeCover(true), and both timers reset.
                    if (m_coverTime.Update ())
                    {
                        UpdateRemoveAtHealth();
                        InitiateFire(false);
                        m_followerComp.TakeCover (true);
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
                // Runs on every SS_THINK frame, after whichever branch was taken.
                m_targetSpeed = EnemyGlobal.gEnemyAnimMoveMinStart;
                PlaySecondaryAnimation ();
                break;
            case eSubStates.SS_STRAFE_LEFT:
            {
                OrientAtCover(0);
                m_targetSpeed = m_moveSpeed;
                // m_reversed picks the sign of the sideways offset. While FollowFollower returns
                // false the roll is still under way, so orientation stays off and the roll clip
                // plays.
                if(FollowFollower (m_targetSpeed,m_reversed ? -90 : 90))
                {
                    // At the end of the roll the enemy idles crouched for m_coverOutTime, with
                    // orientation turned back on.
                    if (m_coverOutTime.Update ())
                    {
                        PlaySecondaryAnimation();
                        EnableOrient(true);
                        // A fire in progress keeps restarting m_waitAfterFire, so the exit waits
                        // that long after the last fire, and not while hurting.
                        if (IsFiring())
                        {
                            UpdateFireAnticipation ();
                            m_waitAfterFire.Reset ();
                        }
                        else if(!IsHurting() && m_waitAfterFire.Update())
                        {
                            // The enemy rolls straight back or leaves cover here, without passing
                            // through SS_THINK.
                            if(!IncreamentCoverCount())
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
                        }
                    }
                    else
                    {
                        PlaySecondaryAnimation ();
                    }
                }
                else
                {
                    EnableOrient(false);
                    PlayThirdAnimation ();
                }
            }
                break;
            case eSubStates.SS_STRAFE_RIGHT:
            {
                OrientAtCover(0);
                m_targetSpeed = m_moveSpeed;
                // Rolling back uses the opposite offset; on arrival StartThinking resets both
                // timers and the cycle repeats.
                if(FollowFollower (m_targetSpeed,m_reversed ? 90 : -90))
                {
                    StartThinking();
                    EnableOrient(true);
                }
                else
                {
                    EnableOrient(false);
                }
                PlayForthAnimation ();
            }
                break;
            default:
                break;
        }
    }
}
